using System;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 单机的一键搬家：把当前手机备份到本机，拔下后接入新手机（或取消等待留在这部手机），再还原。
    /// 跟随当前手机与备份、还原模型，把流程报告为 BackupReduceModelState。
    /// </summary>
    public class BackupReduceModel
    {
        private BackupModel _backupModel;
        private ReduceModel _reduceModel;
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
        public MMMobileModel MobileModel { get; private set; }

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
        /// 备份模型：执行中为 Backuping，完成为 BackupFinish，失败为 BackupFailure
        /// </summary>
        public BackupModel BackupModel
        {
            get { return _backupModel; }
            set
            {
                if (_backupModel != null)
                {
                    _backupModel.ChangeModelState -= BackupModel_ChangeModelState;
                }
                _backupModel = value;
                if (value != null)
                {
                    value.MobileModel = this.MobileModel;
                    value.ChangeModelState += BackupModel_ChangeModelState;
                }
            }
        }

        /// <summary>
        /// 还原模型：执行中为 Reducing，完成为 ReduceFinish
        /// </summary>
        public ReduceModel ReduceModel
        {
            get { return _reduceModel; }
            set
            {
                if (_reduceModel != null)
                {
                    _reduceModel.ChangeModelState -= ReduceModel_ChangeModelState;
                }
                _reduceModel = value;
                if (value != null)
                {
                    value.MobileModel = this.MobileModel;
                    value.ChangeModelState += ReduceModel_ChangeModelState;
                }
            }
        }

        /// <summary>
        /// 进入某个状态
        /// </summary>
        public void SetModelState(BackupReduceModelState state)
        {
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
            this.BackupModel = null;
            this.ReduceModel = null;
            this.ChangeModelState = null;
        }

        /// <summary>
        /// 一份备份在等待还原时（备份完成到还原之间）
        /// </summary>
        private bool IsBackupWaiting
        {
            get
            {
                return _modelState == BackupReduceModelState.BackupFinish
                    || _modelState == BackupReduceModelState.NewMobileConnecting
                    || _modelState == BackupReduceModelState.BackupWait;
            }
        }

        private void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            bool waiting = this.IsBackupWaiting;
            MMMobileModel mobile = e.Result as MMMobileModel;
            this.MobileModel = mobile;
            if (_backupModel != null)
            {
                _backupModel.MobileModel = mobile;
            }
            if (_reduceModel != null)
            {
                _reduceModel.MobileModel = mobile;
            }
            if (mobile == null)
            {
                this.SetModelState(waiting ? BackupReduceModelState.NewMobileConnecting : BackupReduceModelState.Clear);
                return;
            }
            BackupReduceModelState connected = waiting ? BackupReduceModelState.BackupWait : BackupReduceModelState.MobileConnected;
            if (mobile.MMobileConnectModel.ModelState == CommonState.Connected)
            {
                this.SetModelState(connected);
                return;
            }
            this.SetModelState(BackupReduceModelState.MobileConnecting);
            EventHandler<CommonEventArgs<bool>> onConnected = null;
            onConnected = (o, args) =>
            {
                mobile.MMobileConnectModel.ZalsatoExecuteAsynCompleted -= onConnected;
                if (args.Exception == null && this.MobileModel == mobile)
                {
                    this.SetModelState(connected);
                }
            };
            mobile.MMobileConnectModel.ZalsatoExecuteAsynCompleted += onConnected;
        }

        /// <summary>
        /// 一键搬家备份到本机：在备份、还原开始时设置手机的备份方式
        /// </summary>
        internal static void UseLocal(MMMobileModel mobileModel)
        {
            if (mobileModel != null)
            {
                mobileModel.BackupType = BackupType.Local;
            }
        }

        private void BackupModel_ChangeModelState(object sender, CommonEventArgs<BackupModelState> e)
        {
            switch (e.Result)
            {
                case BackupModelState.Doing:
                    UseLocal(_backupModel.MobileModel);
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

        private void ReduceModel_ChangeModelState(object sender, CommonEventArgs<ReduceModelState> e)
        {
            switch (e.Result)
            {
                case ReduceModelState.Doing:
                    UseLocal(_reduceModel.MobileModel);
                    this.SetModelState(BackupReduceModelState.Reducing);
                    break;
                case ReduceModelState.Success:
                    this.SetModelState(BackupReduceModelState.ReduceFinish);
                    break;
            }
        }
    }
}
