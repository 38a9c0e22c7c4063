/*
 * Provides the download manager, which is assigned from outside, and the path of the
 * downloaded-APK folder under the program's current directory.
 */
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 下载管理与下载目录
    /// </summary>
    public partial class ZenvolixGlobalModel
    {
        /// <summary>
        /// 下载管理，程序启动时创建
        /// </summary>
        public DownloadManagerModel DownloadManagerModel { get; set; }

        /// <summary>
        /// 下载的应用所在的目录（以分隔符结尾），文件名为资源编号加 .apk
        /// </summary>
        public string APKDir
        {
            // The trailing separator lets callers append a file name directly, for example the
            // folder followed by a resource number plus ".apk".
            get { return Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "APK") + Path.DirectorySeparatorChar; }
        }
    }
}
