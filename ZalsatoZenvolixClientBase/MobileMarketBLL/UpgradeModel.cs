/*
 * Asks the market service for a client version newer than the current one. When one exists, it
 * downloads the package as a zip, extracts it into Upgrade under the version name, and records
 * that folder in UpgradeFilePath. Whether the user was already told about that version is carried
 * over from Config\Upgrade.xml, and SetPerformOverStatus writes it back. One shared instance is
 * exposed through Instance.
 */
using System.IO;
using System.IO.Compression;
using System.Net;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 客户端升级：向市场服务查询新版本；有新版本时下载升级包并解压到数据目录的 Upgrade\版本 下，
    /// 完成后 UpgradeConfigEntity 为新版本（没有时为 null），UpgradeFilePath 为解压的目录
    /// </summary>
    public class UpgradeModel : ZalsatoExecuteAsynModel<bool>
    {
        private static readonly UpgradeModel _instance = new UpgradeModel();

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static UpgradeModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 新版本，没有时为 null
        /// </summary>
        public UpgradeConfigEntity UpgradeConfigEntity { get; private set; }

        /// <summary>
        /// 解压后的升级包目录
        /// </summary>
        public string UpgradeFilePath { get; private set; }

        /// <summary>
        /// 记下本机已提示过这个版本（Config\Upgrade.xml）
        /// </summary>
        public void SetPerformOverStatus()
        {
            // Needs a finished Execute that found a version, since UpgradeConfigEntity is null
            // otherwise.
            this.UpgradeConfigEntity.IsPerformOver = true;
            XmlFileStore.Save(XmlFileStore.ConfigPath("Upgrade.xml"), this.UpgradeConfigEntity);
        }

        protected override bool Execute()
        {
            UpgradeConfigEntity entity = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetUpgradeConfig(ZenvolixGlobalModel.Instance.CurrentVersion, MMApplicationModel.Instance.GetAuthInfo());
            // A null reply means no newer version: UpgradeConfigEntity becomes null and
            // UpgradeFilePath keeps its earlier value.
            if (entity != null)
            {
                UpgradeConfigEntity shown = XmlFileStore.Load<UpgradeConfigEntity>(XmlFileStore.ConfigPath("Upgrade.xml"));
                // The saved flag applies only to the same version, so a newer release is offered
                // again even if an older one was marked.
                entity.IsPerformOver = shown != null && shown.Version == entity.Version && shown.IsPerformOver;
                this.UpgradeFilePath = Download(entity);
            }
            this.UpgradeConfigEntity = entity;
            return true;
        }

        private static string Download(UpgradeConfigEntity entity)
        {
            string folder = Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "Upgrade"), entity.Version);
            // The archive sits beside its target folder under the same name plus ".zip"; creating
            // the archive's parent also creates the Upgrade folder.
            string zipPath = folder + ".zip";
            Directory.CreateDirectory(Path.GetDirectoryName(zipPath));
            using (WebClient client = new WebClient())
            {
                client.Proxy = MMApplicationModel.Instance.WebProxyModel.CreateInstance();
                client.DownloadFile(entity.DownloadUrl, zipPath);
            }
            if (Directory.Exists(folder))
            {
                // ExtractToDirectory fails when a file it would write already exists, so a folder
                // left by an earlier run is removed first.
                Directory.Delete(folder, true);
            }
            ZipFile.ExtractToDirectory(zipPath, folder);
            return folder;
        }
    }
}
