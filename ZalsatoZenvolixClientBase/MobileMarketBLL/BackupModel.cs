/*
 * Runs backup or restore over a set of selected content kinds for one phone on a pool thread,
 * implementing the asynchronous model contract directly rather than through the shared base.
 * Callers add or remove kinds, then call ZalsatoExecuteAsyn. Execute copies the selection, calls
 * the subclass's Run for each kind in order, and counts progress by kinds done. A CommonException
 * from one kind is swallowed so the rest continue, and that kind reports itself. Only a missing
 * phone fails the whole run. The two subclasses differ only in whether Run calls Backup or Reduce
 * and in which enum supplies the four states.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 备份（或还原）一部手机上选中的各类内容：在后台线程逐类执行。一类出错只由它自己的事件报告，
    /// 其余各类照常进行；没有手机时整个执行失败。
    /// </summary>
    /// <typeparam name="TState">状态类型</typeparam>
    public abstract class BackupReduceRunModel<TState> : IZalsatoExecuteAsynModel<TState, bool>, IDisposable
    {
        /// <summary>
        /// The running, success and failure states are fixed at construction and compared with
        /// Equals, so the class works with any state type.
        /// </summary>
        private readonly TState _doing;
        private readonly TState _success;
        private readonly TState _failure;
        /// <summary>
        /// This list's monitor also guards the start check in ZalsatoExecuteAsyn, so selection
        /// changes and starting a run serialize on one lock.
        /// </summary>
        private readonly List<IBackupReduceModel> _listAll = new List<IBackupReduceModel>();
        private TState _modelState;

        /// <summary>
        /// 以初始、执行中、成功、失败四个状态创建
        /// </summary>
        protected BackupReduceRunModel(MMMobileModel mobileModel, TState initial, TState doing, TState success, TState failure)
        {
            // MobileModel may be null here and set later, but it must be non-null when a run
            // starts.
            this.MobileModel = mobileModel;
            _modelState = initial;
            _doing = doing;
            _success = success;
            _failure = failure;
        }

        /// <summary>
        /// 执行的手机
        /// </summary>
        public MMMobileModel MobileModel { get; set; }

        /// <summary>
        /// 选中的各类内容
        /// </summary>
        public List<IBackupReduceModel> ListAll
        {
            get { return _listAll; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public TState ModelState
        {
            get { return _modelState; }
        }

        /// <summary>
        /// 状态改变
        /// </summary>
        public event EventHandler<CommonEventArgs<TState>> ChangeModelState;

        /// <summary>
        /// 执行完成：Result 为 true；没有手机等整个执行失败时带有异常
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ZalsatoExecuteAsynCompleted;

        /// <summary>
        /// 进度（百分比）：做完的类数占选中类数的比例
        /// </summary>
        public int ProgressPercentage { get; private set; }

        /// <summary>
        /// 进度改变
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangeProgressPercentage;

        /// <summary>
        /// 整个执行失败时引发（Result 为异常）；重新执行时以 null 引发
        /// </summary>
        public event EventHandler<CommonEventArgs<CommonException>> ChangeCommonException;

        /// <summary>
        /// 选中一类内容（已选中的不重复加入）
        /// </summary>
        public void AddBackupReduceModel(IBackupReduceModel model)
        {
            lock (_listAll)
            {
                // Null and kinds already selected are ignored, so the list holds each kind at most
                // once.
                if (model != null && !_listAll.Contains(model))
                {
                    _listAll.Add(model);
                }
            }
        }

        /// <summary>
        /// 取消选中一类内容
        /// </summary>
        public void RemoveBackupReduceModel(IBackupReduceModel model)
        {
            lock (_listAll)
            {
                // Removing a kind that is not selected does nothing.
                _listAll.Remove(model);
            }
        }

        /// <summary>
        /// 在后台线程执行；执行中再次调用不做任何事
        /// </summary>
        public void ZalsatoExecuteAsyn()
        {
            lock (_listAll)
            {
                // A second call while a run is under way returns without queuing anything.
                if (Equals(_modelState, _doing))
                {
                    return;
                }
                // ChangeModelState for the running state is raised while the lock is held.
                this.SetState(_doing);
            }
            ThreadPool.QueueUserWorkItem(delegate { this.Execute(); });
        }

        /// <summary>
        /// 对一类内容做这个模型的工作
        /// </summary>
        protected abstract void Run(IBackupReduceModel model, MMMobileModel mobileModel);

        private void Execute()
        {
            CommonException error = null;
            this.SetProgress(0);
            // Tells listeners to clear any error from a previous run.
            this.RaiseCommonException(null);
            try
            {
                // Reading the property once keeps the whole run on one phone, even if MobileModel
                // is changed meanwhile.
                MMMobileModel mobile = this.MobileModel;
                if (mobile == null)
                {
                    throw new CommonException("Backup_NoMobile");
                }
                List<IBackupReduceModel> models;
                lock (_listAll)
                {
                    // Working on a copy lets the selection change during a run without affecting
                    // it. Such changes apply to the next run.
                    models = new List<IBackupReduceModel>(_listAll);
                }
                for (int i = 0; i < models.Count; i++)
                {
                    try
                    {
                        this.Run(models[i], mobile);
                    }
                    catch (CommonException)
                    {
                        // Reported by the model's own completion event.
                    }
                    // Progress is the integer percentage of kinds done; with 3 kinds it goes 33,
                    // 66, 100. An empty selection skips the loop, stays at 0 and ends as success.
                    this.SetProgress((i + 1) * 100 / models.Count);
                }
            }
            catch (CommonException ex)
            {
                error = ex;
            }
            if (error != null)
            {
                this.RaiseCommonException(error);
            }
            // Success only means the run reached the end; individual kinds may still have failed.
            this.SetState(error == null ? _success : _failure);
            EventHandler<CommonEventArgs<bool>> handler = this.ZalsatoExecuteAsynCompleted;
            if (handler != null)
            {
                // Result is false only when the whole run failed, and then the exception travels
                // with it.
                handler(this, new CommonEventArgs<bool>(error == null, error));
            }
        }

        /// <summary>
        /// Unlike the shared base, this raises the event even when the value has not changed.
        /// </summary>
        private void SetProgress(int percentage)
        {
            this.ProgressPercentage = percentage;
            EventHandler<CommonEventArgs<int>> handler = this.ChangeProgressPercentage;
            if (handler != null)
            {
                handler(this, new CommonEventArgs<int>(percentage));
            }
        }

        private void RaiseCommonException(CommonException error)
        {
            EventHandler<CommonEventArgs<CommonException>> handler = this.ChangeCommonException;
            if (handler != null)
            {
                handler(this, new CommonEventArgs<CommonException>(error, error));
            }
        }

        /// <summary>
        /// Also raises the event on every call, without comparing with the current state.
        /// </summary>
        private void SetState(TState state)
        {
            _modelState = state;
            EventHandler<CommonEventArgs<TState>> handler = this.ChangeModelState;
            if (handler != null)
            {
                handler(this, new CommonEventArgs<TState>(state));
            }
        }

        /// <summary>
        /// 不再使用：清空选中的内容，去掉所有订阅
        /// </summary>
        public void Dispose()
        {
            // After this the model forgets its selection. Later state, progress or completion
            // changes reach no subscriber, including those from a run already under way.
            lock (_listAll)
            {
                _listAll.Clear();
            }
            // Assigning null to a field-like event inside its own class drops all its handlers.
            this.ChangeModelState = null;
            this.ZalsatoExecuteAsynCompleted = null;
            this.ChangeProgressPercentage = null;
            this.ChangeCommonException = null;
        }
    }

    /// <summary>
    /// 备份模型的状态
    /// </summary>
    public enum BackupModelState
    {
        /// <summary>等待备份</summary>
        Waitting,
        /// <summary>备份中</summary>
        Doing,
        /// <summary>备份中</summary>
        Runing = Doing,
        /// <summary>备份完成（各类的结果由各自的事件报告）</summary>
        Success,
        /// <summary>备份完成</summary>
        BackupFinish = Success,
        /// <summary>备份失败</summary>
        Failure,
        /// <summary>备份失败</summary>
        BackupFailure = Failure
    }

    /// <summary>
    /// 备份一部手机上选中的各类内容，保存到手机的备份方式所指的位置
    /// </summary>
    public class BackupModel : BackupReduceRunModel<BackupModelState>
    {
        /// <summary>
        /// 手机在执行前设置
        /// </summary>
        public BackupModel()
            : this(null)
        {
        }

        /// <summary>
        /// 备份这部手机
        /// </summary>
        public BackupModel(MMMobileModel mobileModel)
            : base(mobileModel, BackupModelState.Waitting, BackupModelState.Doing, BackupModelState.Success, BackupModelState.Failure)
        {
        }

        /// <summary>
        /// Leaves the actual backup of one kind to that kind's own Backup method.
        /// </summary>
        protected override void Run(IBackupReduceModel model, MMMobileModel mobileModel)
        {
            model.Backup(mobileModel);
        }
    }

    /// <summary>
    /// 还原模型的状态
    /// </summary>
    public enum ReduceModelState
    {
        /// <summary>等待还原</summary>
        Waitting,
        /// <summary>还原中</summary>
        Doing,
        /// <summary>还原中</summary>
        Runing = Doing,
        /// <summary>还原完成（各类的结果由各自的事件报告）</summary>
        Success,
        /// <summary>还原完成</summary>
        ReduceFinish = Success,
        /// <summary>还原失败</summary>
        Failure,
        /// <summary>还原失败</summary>
        ReduceFailure = Failure
    }

    /// <summary>
    /// 把手机的备份方式所指的位置中选中的各类内容还原到一部手机
    /// </summary>
    public class ReduceModel : BackupReduceRunModel<ReduceModelState>
    {
        /// <summary>
        /// 手机在执行前设置
        /// </summary>
        public ReduceModel()
            : this(null)
        {
        }

        /// <summary>
        /// 还原到这部手机
        /// </summary>
        public ReduceModel(MMMobileModel mobileModel)
            : base(mobileModel, ReduceModelState.Waitting, ReduceModelState.Doing, ReduceModelState.Success, ReduceModelState.Failure)
        {
        }

        /// <summary>
        /// Leaves restoring one kind onto the phone to that kind's own Reduce method.
        /// </summary>
        protected override void Run(IBackupReduceModel model, MMMobileModel mobileModel)
        {
            model.Reduce(mobileModel);
        }
    }
}
