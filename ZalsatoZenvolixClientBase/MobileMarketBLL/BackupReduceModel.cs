/*
 * Tracks a single-phone move: the current phone from the global mobile manager serves as both the
 * backup and the restore phone, and states of the backup and restore models, together with phone
 * changes, are mapped onto one BackupReduceModelState raised through ChangeModelState. The
 * constructor follows current-phone changes and Dispose stops that, releases the models and drops
 * listeners. While a finished backup waits, a phone change moves the state among BackupWait,
 * ReduceWait, NewMobileConnecting and MobileConnecting instead of back to Clear, so the restore
 * can go on to another phone.
 */
using System;
using System.Threading;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 单机的一键搬家：把当前手机备份到本机，拔下后接入新手机（或取消等待留在这部手机），再还原。
    /// 跟随当前手机与备份、还原模型，把流程报告为 BackupReduceModelState。
    /// </summary>
    public class BackupReduceModel : BackupReduceFlowModel
    {
        /// <summary>
        /// Clear is the state with no phone and no flow under way.
        /// </summary>
        private BackupReduceModelState _modelState = BackupReduceModelState.Clear;

        /// <summary>
        /// 跟随当前手机
        /// </summary>
        public BackupReduceModel()
        {
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += MobileManagerModel_ChangeCurrentMobileModel;
        }

        /// <summary>
        /// 流程中的手机，没有时为null
        /// </summary>
        public MMMobileModel MobileModel
        {
            get { return this.FlowBackupMobile; }
        }

        /// <summary>
        /// 流程状态
        /// </summary>
        public BackupReduceModelState ModelState
        {
            get { return _modelState; }
        }

        /// <summary>
        /// 流程状态改变
        /// </summary>
        public event EventHandler<CommonEventArgs<BackupReduceModelState>> ChangeModelState;

        /// <summary>
        /// 进入某个状态
        /// </summary>
        public void SetModelState(BackupReduceModelState state)
        {
            // The state is stored before the event is raised so handlers reading ModelState see
            // the new value; the delegate is copied so it cannot become null between the check and
            // the call.
            _modelState = state;
            EventHandler<CommonEventArgs<BackupReduceModelState>> handler = this.ChangeModelState;
            if (handler != null)
            {
                handler(this, new CommonEventArgs<BackupReduceModelState>(state));
            }
        }

        /// <summary>
        /// 备份已完成，等待还原到手机
        /// </summary>
        public void SetBackupWait()
        {
            this.SetModelState(BackupReduceModelState.BackupWait);
        }

        /// <summary>
        /// 没有手机时回到初始
        /// </summary>
        public void SetNormal()
        {
            this.SetModelState(BackupReduceModelState.Clear);
        }

        /// <summary>
        /// 不再跟随当前手机
        /// </summary>
        public void Dispose()
        {
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel -= MobileManagerModel_ChangeCurrentMobileModel;
            this.ReleaseModels();
            this.ChangeModelState = null;
        }

        /// <summary>
        /// 一份备份在等待还原时（备份完成到还原之间）
        /// </summary>
        private bool IsBackupWaiting
        {
            get
            {
                // MobileConnecting is not in this set, so a phone change while in that state
                // counts as not waiting.
                return _modelState == BackupReduceModelState.BackupFinish
                    || _modelState == BackupReduceModelState.NewMobileConnecting
                    || _modelState == BackupReduceModelState.BackupWait;
            }
        }

        private void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            // Read before SetMobiles and any SetModelState below, since those change _modelState.
            bool waiting = this.IsBackupWaiting;
            MMMobileModel mobile = e.Result as MMMobileModel;
            // The same phone takes both roles in the single-phone flow.
            this.SetMobiles(mobile, mobile);
            // Example: with BackupWait and the phone unplugged, waiting is true and the state
            // becomes ReduceWait; with BackupFinish or NewMobileConnecting it becomes
            // NewMobileConnecting; from Reducing or Clear it becomes Clear.
            if (mobile == null)
            {
                // The phone chosen for the restore left before it: the page waits for a phone again.
                this.SetModelState(!waiting ? BackupReduceModelState.Clear
                    : _modelState == BackupReduceModelState.BackupWait ? BackupReduceModelState.ReduceWait : BackupReduceModelState.NewMobileConnecting);
                return;
            }
            // A waiting backup resumes at BackupWait on the new phone; otherwise the phone is
            // simply MobileConnected.
            BackupReduceModelState connected = waiting ? BackupReduceModelState.BackupWait : BackupReduceModelState.MobileConnected;
            // An already connected phone sets the state at once and attaches no handler.
            if (mobile.MMobileConnectModel.ModelState == CommonState.Connected)
            {
                this.SetModelState(connected);
                return;
            }
            // The page tells of the connecting on its waiting panel, which it shows only while a
            // finished backup waits for the new phone.
            if (_modelState == BackupReduceModelState.BackupFinish || _modelState == BackupReduceModelState.NewMobileConnecting)
            {
                this.SetModelState(BackupReduceModelState.MobileConnecting);
            }
            // reached is swapped with Interlocked so the event handler and the direct call below
            // together set the state at most once; onConnected starts as null so the lambda can
            // refer to itself to unhook.
            int reached = 0;
            EventHandler<CommonEventArgs<bool>> onConnected = null;
            onConnected = (o, args) =>
            {
                mobile.MMobileConnectModel.ZalsatoExecuteAsynCompleted -= onConnected;
                // The handler unhooks first, then acts only if the phone ended Connected and is
                // still this flow's phone; a failed connection or a phone replaced meanwhile
                // leaves the state unchanged.
                if (mobile.MMobileConnectModel.ModelState == CommonState.Connected && this.MobileModel == mobile && Interlocked.Exchange(ref reached, 1) == 0)
                {
                    this.SetModelState(connected);
                }
            };
            mobile.MMobileConnectModel.ZalsatoExecuteAsynCompleted += onConnected;
            // The connection may have ended before the handler was attached.
            if (mobile.MMobileConnectModel.ModelState == CommonState.Connected)
            {
                // The lambda ignores its arguments, so null is passed; this call also unhooks the
                // handler.
                onConnected(this, null);
            }
        }

        /// <summary>
        /// 备份执行中为 Backuping，完成为 BackupFinish，失败为 BackupFailure
        /// </summary>
        protected override void OnBackupModelState(BackupModelState state)
        {
            // Any other backup state is ignored and the flow state stays as it was.
            switch (state)
            {
                case BackupModelState.Doing:
                    this.SetModelState(BackupReduceModelState.Backuping);
                    break;
                case BackupModelState.Success:
                    this.SetModelState(BackupReduceModelState.BackupFinish);
                    break;
                case BackupModelState.Failure:
                    this.SetModelState(BackupReduceModelState.BackupFailure);
                    break;
            }
        }

        /// <summary>
        /// 还原执行中为 Reducing，完成为 ReduceFinish
        /// </summary>
        protected override void OnReduceModelState(ReduceModelState state)
        {
            // Only Doing and Success are mapped; any other restore state leaves the flow state
            // unchanged.
            switch (state)
            {
                case ReduceModelState.Doing:
                    this.SetModelState(BackupReduceModelState.Reducing);
                    break;
                case ReduceModelState.Success:
                    this.SetModelState(BackupReduceModelState.ReduceFinish);
                    break;
            }
        }
    }
}
