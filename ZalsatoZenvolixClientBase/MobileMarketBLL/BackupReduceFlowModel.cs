/*
 * Holds a backup model and a restore model for a move flow, each bound to the phone it runs on,
 * and passes their state changes on to subclasses. Setting either model property goes through
 * Replace, which unhooks the old model, gives the new one the phone stored by SetMobiles and hooks
 * it. SetMobiles also rebinds any model already set, so phones and models may be supplied in
 * either order. When a model reports Doing, its phone's backup type is switched to Local before
 * the virtual hook runs. ReleaseModels clears both properties so the released models stop calling
 * back.
 */
using System;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 一键搬家的流程（单机与双机）共有的部分：备份模型与还原模型及各自执行的手机；
    /// 一键搬家备份到本机，所以备份、还原开始时把手机的备份方式设为本机
    /// </summary>
    public abstract class BackupReduceFlowModel
    {
        private BackupModel _backupModel;
        private ReduceModel _reduceModel;
        /// <summary>
        /// The phones are kept apart from the models so that a model assigned later still picks
        /// them up in Replace.
        /// </summary>
        private MMMobileModel _backupMobile;
        private MMMobileModel _reduceMobile;

        /// <summary>
        /// 备份模型
        /// </summary>
        public BackupModel BackupModel
        {
            get { return _backupModel; }
            // The handler is the same method each time, so the -= in Replace finds it by delegate
            // equality and unhooks the previous model.
            set { Replace<BackupModel, BackupModelState>(ref _backupModel, value, _backupMobile, BackupModel_ChangeModelState); }
        }

        /// <summary>
        /// 还原模型
        /// </summary>
        public ReduceModel ReduceModel
        {
            get { return _reduceModel; }
            set { Replace<ReduceModel, ReduceModelState>(ref _reduceModel, value, _reduceMobile, ReduceModel_ChangeModelState); }
        }

        /// <summary>
        /// 备份的手机
        /// </summary>
        protected MMMobileModel FlowBackupMobile
        {
            get { return _backupMobile; }
        }

        /// <summary>
        /// 还原到的手机
        /// </summary>
        protected MMMobileModel FlowReduceMobile
        {
            get { return _reduceMobile; }
        }

        /// <summary>
        /// 设置备份的手机与还原到的手机
        /// </summary>
        protected void SetMobiles(MMMobileModel backupMobile, MMMobileModel reduceMobile)
        {
            // The fields are written first, so a model assigned afterwards through a property gets
            // these phones.
            _backupMobile = backupMobile;
            _reduceMobile = reduceMobile;
            if (_backupModel != null)
            {
                _backupModel.MobileModel = backupMobile;
            }
            if (_reduceModel != null)
            {
                _reduceModel.MobileModel = reduceMobile;
            }
        }

        /// <summary>
        /// 备份模型的状态改变了
        /// </summary>
        protected virtual void OnBackupModelState(BackupModelState state)
        {
        }

        /// <summary>
        /// 还原模型的状态改变了
        /// </summary>
        protected virtual void OnReduceModelState(ReduceModelState state)
        {
        }

        /// <summary>
        /// 放开备份模型与还原模型
        /// </summary>
        protected void ReleaseModels()
        {
            // Going through the setters rather than the fields unhooks both handlers, so the
            // released models no longer drive this flow.
            this.BackupModel = null;
            this.ReduceModel = null;
        }

        private static void Replace<TModel, TState>(ref TModel field, TModel value, MMMobileModel mobile, EventHandler<CommonEventArgs<TState>> handler)
            where TModel : BackupReduceRunModel<TState>
        {
            if (field != null)
            {
                // Unhooking before overwriting keeps a replaced model from still reporting states
                // to this flow.
                field.ChangeModelState -= handler;
            }
            field = value;
            if (value != null)
            {
                // The phone may still be null here; the model then gets its phone on the next
                // SetMobiles.
                value.MobileModel = mobile;
                value.ChangeModelState += handler;
            }
        }

        private static void UseLocal(MMMobileModel mobileModel)
        {
            if (mobileModel != null)
            {
                // Only the Doing state leads here; later states leave the backup type as it is.
                mobileModel.BackupType = BackupType.Local;
            }
        }

        private void BackupModel_ChangeModelState(object sender, CommonEventArgs<BackupModelState> e)
        {
            if (e.Result == BackupModelState.Doing)
            {
                // The phone is read from the model that raised the event, not from this flow's
                // fields.
                UseLocal(((BackupModel)sender).MobileModel);
            }
            // The hook runs after the backup type is set, so a subclass already sees the phone set
            // to local.
            this.OnBackupModelState(e.Result);
        }

        private void ReduceModel_ChangeModelState(object sender, CommonEventArgs<ReduceModelState> e)
        {
            if (e.Result == ReduceModelState.Doing)
            {
                UseLocal(((ReduceModel)sender).MobileModel);
            }
            this.OnReduceModelState(e.Result);
        }
    }
}
