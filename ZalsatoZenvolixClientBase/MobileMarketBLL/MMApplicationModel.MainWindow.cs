using System;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 主窗口关闭后的去向（切换账号、升级）与页面地址的签名
    /// </summary>
    public partial class MMApplicationModel
    {
        /// <summary>
        /// 切换账号：主窗口关闭后重新显示登录窗口
        /// </summary>
        public bool IsReStart { get; set; }

        /// <summary>
        /// 升级：主窗口关闭后启动升级程序
        /// </summary>
        public bool IsUpgrade { get; set; }

        /// <summary>
        /// 升级包的目录
        /// </summary>
        public string UpgradeExe { get; set; }

        /// <summary>
        /// 页面地址签名的密钥
        /// </summary>
        public string InnerUrlKey
        {
            get { return this.ConfigData.InnerUrlKey; }
        }

        /// <summary>
        /// 页面地址签名的时间戳：当前时间，yyyyMMddHHmmss
        /// </summary>
        public string GetvalidateTime()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }
    }
}
