/*
 * Runs one backup or restore of one content type in a fixed order. It raises Doing and zero
 * progress, creates a unique temporary folder, has the subclass write or read the backup file, and
 * hands the file to BackupStore for this phone. It then raises 100, deletes the folder, raises
 * Success or Error and the completed event, and rethrows any error. A backup writes the file
 * locally before saving it, while a restore first loads it and reads from the path Load returns.
 * Subclass progress goes straight to the matching percentage event.
 */
using System;
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup
{
    /// <summary>
    /// 一类手机内容的备份与还原：备份时把手机上的内容写成一个备份文件，交给手机的备份方式所指的
    /// 位置（彩云或本机）保存；还原时取回备份文件，写回手机。进度与结果以事件报告。
    /// </summary>
    public abstract class BackupReduceItemModel : IBackupReduceModel
    {
        /// <summary>
        /// 这一类内容
        /// </summary>
        protected BackupReduceItemModel(CaiyunFileType fileType)
        {
            this.FileType = fileType;
        }

        /// <summary>
        /// 内容的种类
        /// </summary>
        public CaiyunFileType FileType { get; private set; }

        /// <summary>
        /// 备份文件名
        /// </summary>
        public string ContentName
        {
            get { return CaiyunCommonMethod.GetContentName(this.FileType); }
        }

        /// <summary>
        /// 彩云中存放备份文件的目录；短信和联系人总在手机备份目录中
        /// </summary>
        public string CatalogID { get; set; }

        /// <summary>
        /// 要还原的彩云文件，空时按文件名查找
        /// </summary>
        public string ContentID { get; set; }

        /// <summary>
        /// 最近一次备份或还原成功的项数（短信条数、联系人数、应用数或文件数）
        /// </summary>
        public int SuccessCount { get; protected set; }

        /// <summary>
        /// 最近一次备份或还原失败的项数
        /// </summary>
        public int FailureCount { get; protected set; }

        /// <summary>
        /// 是否总保存在手机备份目录中（而不是这次备份的目录）：短信和联系人
        /// </summary>
        public bool KeptInBackCatalog
        {
            get { return this.FileType == CaiyunFileType.SMS || this.FileType == CaiyunFileType.Contact; }
        }

        /// <summary>
        /// 备份文件的扩展名
        /// </summary>
        protected virtual string Extension
        {
            get { return ".xml"; }
        }

        /// <summary>备份状态改变</summary>
        public event EventHandler<CommonEventArgs<CommonState>> ChangeBackupState;
        /// <summary>备份进度（百分比）</summary>
        public event EventHandler<CommonEventArgs<int>> ChangeBackupPercentage;
        /// <summary>还原状态改变</summary>
        public event EventHandler<CommonEventArgs<CommonState>> ChangeReduceState;
        /// <summary>还原进度（百分比）</summary>
        public event EventHandler<CommonEventArgs<int>> ChangeReducePercentage;
        /// <summary>备份结束，出错时带有异常</summary>
        public event EventHandler<CommonEventArgs<bool>> BackupCompleted;
        /// <summary>还原结束，出错时带有异常</summary>
        public event EventHandler<CommonEventArgs<bool>> ReduceCompleted;

        public void Backup(IMobileModel mobileModel)
        {
            this.Run(mobileModel, true);
        }

        public void Reduce(IMobileModel mobileModel)
        {
            this.Run(mobileModel, false);
        }

        /// <summary>
        /// 把手机上的内容写入备份文件，以 progress 报告百分比
        /// </summary>
        protected abstract void WriteBackup(MMMobileModel mobileModel, string file, Action<int> progress);

        /// <summary>
        /// 把备份文件中的内容写回手机，以 progress 报告百分比
        /// </summary>
        protected abstract void ReadBackup(MMMobileModel mobileModel, string file, Action<int> progress);

        private void Run(IMobileModel mobileModel, bool backup)
        {
            // The backup or restore handlers are picked once per run. Handlers subscribed after
            // this point are not called during the run.
            EventHandler<CommonEventArgs<CommonState>> state = backup ? this.ChangeBackupState : this.ChangeReduceState;
            EventHandler<CommonEventArgs<int>> percentage = backup ? this.ChangeBackupPercentage : this.ChangeReducePercentage;
            Action<int> progress = value => Raise(percentage, value);
            Raise(state, CommonState.Doing);
            // Counts are zeroed first, so a failed run reports zero unless the subclass set the
            // counts before it failed.
            this.SuccessCount = 0;
            this.FailureCount = 0;
            progress(0);
            // A new GUID folder for each run keeps the files of separate runs apart, and the
            // folder is deleted recursively in finally whatever the outcome.
            string folder = Path.Combine(Path.GetTempPath(), "zvx-backup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            CommonException error = null;
            try
            {
                // Only MMMobileModel phones are supported. Any other IMobileModel fails as
                // Backup_NoMobile through the same error path.
                MMMobileModel mobile = mobileModel as MMMobileModel;
                if (mobile == null)
                {
                    throw new CommonException("Backup_NoMobile");
                }
                BackupStore store = BackupStore.For(mobile);
                if (backup)
                {
                    // The file name is this type's content name plus the extension, which is .xml
                    // unless a subclass overrides it.
                    string file = Path.Combine(folder, this.ContentName + this.Extension);
                    this.WriteBackup(mobile, file, progress);
                    store.Save(this, file);
                }
                else
                {
                    // Load receives the path to fill and returns the path to read, and ReadBackup
                    // uses that returned path as given.
                    this.ReadBackup(mobile, store.Load(this, Path.Combine(folder, this.ContentName + this.Extension)), progress);
                }
                progress(100);
            }
            catch (Exception ex)
            {
                // A CommonException passes through unchanged. Anything else is wrapped as
                // Backup_Failure or Reduce_Failure, with the original exception kept inside.
                error = ex as CommonException ?? new CommonException(backup ? "Backup_Failure" : "Reduce_Failure", ex);
            }
            finally
            {
                // If Delete throws, that exception leaves Run at once, and neither the state event
                // nor the completed event is raised.
                Directory.Delete(folder, true);
            }
            // The events fire before the rethrow, so listeners see Error and the exception even
            // when the caller also catches it.
            Raise(state, error == null ? CommonState.Success : CommonState.Error);
            EventHandler<CommonEventArgs<bool>> completed = backup ? this.BackupCompleted : this.ReduceCompleted;
            if (completed != null)
            {
                completed(this, new CommonEventArgs<bool>(error == null, error));
            }
            if (error != null)
            {
                throw error;
            }
        }

        private void Raise<T>(EventHandler<CommonEventArgs<T>> handler, T value)
        {
            if (handler != null)
            {
                handler(this, new CommonEventArgs<T>(value));
            }
        }
    }
}
