/*
 * Keeps download tasks in two lists, in progress and completed, and keeps one task per resource by
 * checking both lists before handing out a new DownloadModel. A new task is not listed until it
 * starts: OnDownloadStarting moves it into the in-progress list, taking it out of the completed
 * list if it was there, and OnDownloadEnded drops cancelled tasks and moves completed ones across.
 */
using System.Collections.Generic;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 下载管理：进行中的与已完成的下载；同一资源只有一个下载任务
    /// </summary>
    public class DownloadManagerModel
    {
        /// <summary>
        /// Lock used only for the completed-task move.
        /// </summary>
        private readonly object _completing = new object();

        /// <summary>
        /// 创建空的下载管理
        /// </summary>
        public DownloadManagerModel()
        {
            this.DoingManagerModel = new ManagerModel<IDownloadModel>();
            this.CompletedManagerModel = new ManagerModel<IDownloadModel>();
        }

        /// <summary>
        /// 进行中的下载（含暂停、失败的）
        /// </summary>
        public ManagerModel<IDownloadModel> DoingManagerModel { get; private set; }

        /// <summary>
        /// 已完成的下载
        /// </summary>
        public ManagerModel<IDownloadModel> CompletedManagerModel { get; private set; }

        /// <summary>
        /// 页面请求的下载（优先级 Fash）
        /// </summary>
        public IDownloadModel CreateDownloadModel(IDownloadEntity downloadEntity)
        {
            return this.CreateDownloadModelByPriorityType(downloadEntity, PriorityType.Fash);
        }

        /// <summary>
        /// 资源的下载任务：已有时返回它（优先级更高时提高它的优先级），否则新建；开始执行时才加入进行中的下载
        /// </summary>
        public IDownloadModel CreateDownloadModelByPriorityType(IDownloadEntity downloadEntity, PriorityType priorityType)
        {
            // The new model serves as the search key and is discarded when an existing task is
            // found.
            DownloadModel model = new DownloadModel(downloadEntity, this, priorityType);
            DownloadModel existing = (this.DoingManagerModel.Exists(model) ?? this.CompletedManagerModel.Exists(model)) as DownloadModel;
            if (existing == null)
            {
                return model;
            }
            // Only a smaller value replaces the existing one, so a request never lowers a task's
            // priority.
            if (priorityType < existing.DownloadPriorityType)
            {
                existing.DownloadPriorityType = priorityType;
            }
            return existing;
        }

        /// <summary>
        /// 所有下载：进行中的，然后已完成的
        /// </summary>
        public List<IDownloadModel> GetAllItem()
        {
            List<IDownloadModel> all = this.DoingManagerModel.GetAllItem();
            all.AddRange(this.CompletedManagerModel.GetAllItem());
            return all;
        }

        /// <summary>
        /// 取消并移除进行中的同一资源的下载
        /// </summary>
        public bool RemoveItem(IDownloadModel downloadModel)
        {
            // Only in-progress tasks are removed; a completed task gives false.
            IDownloadModel doing = this.DoingManagerModel.Exists(downloadModel);
            if (doing == null)
            {
                return false;
            }
            // The task is cancelled before it leaves the list.
            doing.Cancel();
            this.DoingManagerModel.RemoveItem(doing);
            return true;
        }

        internal void OnDownloadStarting(DownloadModel model)
        {
            // A completed task that starts again moves back to the in-progress list.
            this.CompletedManagerModel.RemoveItem(model);
            this.DoingManagerModel.AddItem(model);
        }

        internal void OnDownloadEnded(DownloadModel model, CommonState state)
        {
            // Any end state other than Canceled or Completed, such as a failure, leaves the task
            // in progress.
            if (state == CommonState.Canceled)
            {
                this.DoingManagerModel.RemoveItem(model);
            }
            if (state == CommonState.Completed)
            {
                // Downloads complete on their own threads, one at a time: the count that each
                // reports is then still the list's count when the window's handlers run.
                lock (_completing)
                {
                    this.DoingManagerModel.RemoveItem(model);
                    this.CompletedManagerModel.AddItem(model);
                }
            }
        }
    }
}
