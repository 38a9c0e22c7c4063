namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 彩云的设置
    /// </summary>
    public partial class ConfigData
    {
        /// <summary>
        /// 彩云服务的地址
        /// </summary>
        public string CaiyunUrl { get; set; }

        /// <summary>
        /// 彩云客户端的安装包（市场中的资源编号与包名）
        /// </summary>
        public CaiyunApkConfig CaiyunApkConfig { get; set; }
    }

    /// <summary>
    /// 彩云客户端的安装包
    /// </summary>
    public class CaiyunApkConfig
    {
        /// <summary>
        /// 市场中的资源编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 包名（小写）
        /// </summary>
        public string ApkPackageName { get; set; }
    }
}
