/*
 * Keeps a phone task in the phone's two lists. Starting or calling Queue sets the state to
 * Waiting, takes the task out of the completed list and adds it to the doing list. When a task
 * ends as Completed it moves to the completed list, and when it ends as Canceled it only leaves
 * the doing list. Any other end state, such as an error, leaves the task in the doing list.
 */
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 手机上的任务（安装、推送）：开始时进入手机的进行中任务，完成后移到已完成任务，取消时移除
    /// </summary>
    public abstract class MobileTaskModel : ZalsatoExtensionsAsynModel
    {
        /// <summary>
        /// 在这部手机上的任务
        /// </summary>
        protected MobileTaskModel(MobileModel mobileModel)
        {
            this.MobileModel = mobileModel;
        }

        /// <summary>
        /// 任务所在的手机
        /// </summary>
        public MobileModel MobileModel { get; private set; }

        /// <summary>
        /// 任务在等待（如等待下载）时先进入进行中的任务，状态为等待（不再是上次执行的取消）
        /// </summary>
        public void Queue()
        {
            this.ModelState = CommonState.Waiting;
            // The completed list is cleared first, so a rerun of a finished task shows only in the
            // doing list.
            this.MobileModel.CompletedManagerModel.RemoveItem(this);
            this.MobileModel.DoingManagerModel.AddItem(this);
        }

        protected override void OnStarting()
        {
            this.Queue();
        }

        protected override void OnEnded(CommonState state)
        {
            if (state == CommonState.Completed || state == CommonState.Canceled)
            {
                this.MobileModel.DoingManagerModel.RemoveItem(this);
            }
            if (state == CommonState.Completed)
            {
                this.MobileModel.CompletedManagerModel.AddItem(this);
            }
        }
    }
}
