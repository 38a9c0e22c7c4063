/*
 * Decides where one content type's backup file is kept, based on the phone's backup type, and
 * copies the file there and back. For returns a local store for BackupType.Local and a cloud store
 * wrapping the phone's MobileCaiyunModel for any other type. The local store keeps files under a
 * folder in the program's current directory, keyed only by file name. The cloud store uploads into
 * a catalog chosen per item and downloads by content ID, looking the ID up by name when the item
 * has none. Both Load methods return the path they were given and throw
 * CommonException("Reduce_NoBackup") when nothing is found.
 */
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup
{
    /// <summary>
    /// 备份文件保存的位置：由手机的备份方式决定
    /// </summary>
    internal abstract class BackupStore
    {
        /// <summary>
        /// 这部手机的备份方式所指的位置
        /// </summary>
        public static BackupStore For(MMMobileModel mobileModel)
        {
            // Every BackupType other than Local goes to the cloud store.
            if (mobileModel.BackupType == BackupType.Local)
            {
                return new LocalBackupStore();
            }
            return new CaiyunBackupStore(mobileModel.MobileCaiyunModel);
        }

        /// <summary>
        /// 保存一类内容的备份文件
        /// </summary>
        public abstract void Save(BackupReduceItemModel item, string file);

        /// <summary>
        /// 把一类内容的备份文件取到 file，返回 file；没有备份时抛出 CommonException("Reduce_NoBackup")
        /// </summary>
        public abstract string Load(BackupReduceItemModel item, string file);
    }

    /// <summary>
    /// 本机：程序数据目录下的 Backuptemp，每类内容一个文件，新的备份替换旧的
    /// </summary>
    internal class LocalBackupStore : BackupStore
    {
        /// <summary>
        /// 本机备份的目录
        /// </summary>
        public static string Folder
        {
            // Rebuilt on every read, so it follows any change to CurrentDirectory.
            get { return Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "Backuptemp"); }
        }

        public override void Save(BackupReduceItemModel item, string file)
        {
            // Does nothing when the folder already exists; it is needed before the first copy.
            Directory.CreateDirectory(Folder);
            // Only the file name is kept, so items whose files share a name share one backup, and
            // overwrite=true replaces the older copy.
            File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)), true);
        }

        public override string Load(BackupReduceItemModel item, string file)
        {
            // Uses the same naming as Save, e.g. a working file "…\tmp\sms.xml" maps to
            // "Backuptemp\sms.xml".
            string backup = Path.Combine(Folder, Path.GetFileName(file));
            if (!File.Exists(backup))
            {
                throw new CommonException("Reduce_NoBackup");
            }
            File.Copy(backup, file, true);
            return file;
        }
    }

    /// <summary>
    /// 彩云：短信和联系人存在手机备份目录中，其他内容存在这次备份的目录（CatalogID）中
    /// </summary>
    internal class CaiyunBackupStore : BackupStore
    {
        private readonly MobileCaiyunModel _caiyun;

        public CaiyunBackupStore(MobileCaiyunModel caiyun)
        {
            _caiyun = caiyun;
        }

        public override void Save(BackupReduceItemModel item, string file)
        {
            _caiyun.Upload(this.Catalog(item), item.ContentName, file);
        }

        public override string Load(BackupReduceItemModel item, string file)
        {
            // A ContentID already on the item skips the lookup by name.
            string contentID = item.ContentID;
            if (string.IsNullOrEmpty(contentID))
            {
                // Searches the same catalog and name that Save uploads with.
                ContentInfoEntity content = _caiyun.FindContent(this.Catalog(item), item.ContentName);
                if (content == null)
                {
                    throw new CommonException("Reduce_NoBackup");
                }
                contentID = content.contentID;
            }
            _caiyun.Download(contentID, file);
            return file;
        }

        private string Catalog(BackupReduceItemModel item)
        {
            // || binds tighter than ?:, so the condition is (KeptInBackCatalog || CatalogID
            // empty). For example, KeptInBackCatalog false and CatalogID "x" gives "x", while an
            // empty CatalogID gives the phone's backup catalog.
            return item.KeptInBackCatalog || string.IsNullOrEmpty(item.CatalogID) ? _caiyun.FindBackCatalogID() : item.CatalogID;
        }
    }
}
