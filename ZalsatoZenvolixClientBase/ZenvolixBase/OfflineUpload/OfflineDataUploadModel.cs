/*
 * Runs uploads of recorded statistics as tasks in a list. Start ties the task's removal to its
 * completion, adds it, and starts it asynchronously. Dispose asks each listed task to cancel. An
 * upload task walks the sync database's files in name order, sends each file's text in one call,
 * and deletes the file afterwards. It raises the database's start and end events around the whole
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload
{
    /// <summary>
    /// 上传离线数据的任务，在任务列表中显示
    /// </summary>
    public interface IOfflineDataUploadModel : IZalsatoExtensionsAsynModel<CommonState, bool>
    {
    }

    /// <summary>
    /// 上传离线数据的任务列表
    /// </summary>
    public interface IOfflineDataUploadManageModel : IDisposable
    {
        /// <summary>加入了任务</summary>
        event EventHandler<CommonEventArgs<List<IOfflineDataUploadModel>>> ChangeAddItem;
        /// <summary>移除了任务</summary>
        event EventHandler<CommonEventArgs<List<IOfflineDataUploadModel>>> ChangeRemoveItem;
        /// <summary>任务数改变</summary>
        event EventHandler<CommonEventArgs<int>> ChangeItemCount;
    }

    /// <summary>
    /// 上传离线数据的任务列表：任务结束即移除
    /// </summary>
    public class OfflineDataUploadManageModel : ManagerModel<IOfflineDataUploadModel>, IOfflineDataUploadManageModel
    {
        /// <summary>
        /// 加入并开始任务
        /// </summary>
        public void Start(IOfflineDataUploadModel model)
        {
            // The completion handler is attached and the task added before it starts, so even a
            // task that finishes at once is removed from the list.
            model.ZalsatoExecuteAsynCompleted += (sender, e) => this.RemoveItem(model);
            this.AddItem(model);
            model.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// 取消未完成的任务
        /// </summary>
        public void Dispose()
        {
            // Each task still in the list is asked to cancel.
            foreach (IOfflineDataUploadModel model in this.GetAllItem())
            {
                model.Cancel();
            }
        }
    }

    /// <summary>
    /// 把待同步数据库中的统计逐条上传到市场服务，上传成功的删除
    /// </summary>
    public class OfflineDataUploadModel : ZalsatoExtensionsAsynModel, IOfflineDataUploadModel
    {
        private readonly ClientSyncDB _syncDB;

        public OfflineDataUploadModel(ClientSyncDB syncDB)
        {
            _syncDB = syncDB;
        }

        protected override bool Execute()
        {
            // The start event carries success false; only the end event's Success flag has
            // meaning.
            _syncDB.OnSyncServerStatus(new SyncServerStatusEventArgs(true, false));
            bool success = false;
            try
            {
                string[] records = _syncDB.Records();
                for (int i = 0; i < records.Length; i++)
                {
                    // The stop check comes before each upload and never between an upload and its
                    // delete.
                    this.CheckStop();
                    MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().MMUploadStatistics(File.ReadAllText(records[i]), MMApplicationModel.Instance.GetAuthInfo());
                    // A file is deleted only after its upload returns. If an upload throws, the
                    // loop ends and that file and all later ones stay on disk for the next run.
                    File.Delete(records[i]);
                    // Multiplying before dividing keeps integer progress from dropping to zero.
                    // With 4 files, the second gives 2*100/4 = 50. With 3 files, the first gives
                    // 33.
                    this.SetProgress((i + 1) * 100 / records.Length);
                }
                success = true;
            }
            finally
            {
                // Running in finally, the end event fires even when an upload throws; success is
                // then still false.
                _syncDB.OnSyncServerStatus(new SyncServerStatusEventArgs(false, success));
            }
            // The result is true whenever the loop finishes. A failure leaves by exception
            // instead, and listeners learn of it through Success.
            return true;
        }
    }
}
