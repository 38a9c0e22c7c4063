using Zalsato.Android;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup
{
    /// <summary>
    /// 备份或还原中的一个文件及其结果
    /// </summary>
    public class ReduceFileModel
    {
        /// <summary>手机上的路径</summary>
        public string Path { get; set; }

        /// <summary>大小（字节）</summary>
        public long Size { get; set; }

        /// <summary>Success 或 Error</summary>
        public CommonState ModelState { get; set; }
    }

    /// <summary>
    /// 备份或还原中的一个应用及其结果
    /// </summary>
    public class ReduceAppModel
    {
        /// <summary>应用</summary>
        public AndroidPackageInfo Package { get; set; }

        /// <summary>Success 或 Error</summary>
        public CommonState ModelState { get; set; }
    }
}
