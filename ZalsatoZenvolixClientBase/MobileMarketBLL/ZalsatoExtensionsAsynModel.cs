/*
 * Runs a subclass's `Execute` as a task that can be paused, resumed and cancelled, reporting
 * progress and raising a change event for each capability flag. `Begin` claims the task under a
 * lock by resetting `_idle` and clearing the stop request. `Run` then calls `Execute` on a pool
 * thread or on the caller's thread. `Execute` must call `CheckStop` now and then; it throws once
 * `Pause` or `Cancel` has stored a request. `Run` maps the outcome to Completed, Fail or the
 * requested stop, and `End` publishes result, flags and state, signals `_idle`, and raises
 * completion except after a pause.
 */
using System;
using System.Threading;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 可暂停、继续、取消并报告进度的异步任务（下载、安装、推送）
    /// </summary>
    /// <typeparam name="TState">状态类型</typeparam>
    /// <typeparam name="TResult">结果类型</typeparam>
    public interface IZalsatoExtensionsAsynModel<TState, TResult> : IZalsatoExecuteAsynModel<TState, TResult>, IDisposable
    {
        /// <summary>
        /// 进度（百分比）
        /// </summary>
        int ProgressPercentage { get; }

        /// <summary>
        /// 能否取消
        /// </summary>
        bool CanCancel { get; }

        /// <summary>
        /// 能否继续（暂停后）
        /// </summary>
        bool CanContinue { get; }

        /// <summary>
        /// 能否重新执行（失败后）
        /// </summary>
        bool CanExecute { get; }

        /// <summary>
        /// 能否暂停
        /// </summary>
        bool CanPause { get; }

        /// <summary>
        /// 最近一次执行的异常，没有时为null
        /// </summary>
        CommonException CommonException { get; }

        /// <summary>
        /// 进度改变
        /// </summary>
        event EventHandler<CommonEventArgs<int>> ChangeProgressPercentage;

        /// <summary>
        /// CanCancel 改变
        /// </summary>
        event EventHandler<CommonEventArgs<bool>> ChangeCanCancel;

        /// <summary>
        /// CanContinue 改变
        /// </summary>
        event EventHandler<CommonEventArgs<bool>> ChangeCanContinue;

        /// <summary>
        /// CanExecute 改变
        /// </summary>
        event EventHandler<CommonEventArgs<bool>> ChangeCanExecute;

        /// <summary>
        /// CanPause 改变
        /// </summary>
        event EventHandler<CommonEventArgs<bool>> ChangeCanPause;

        /// <summary>
        /// 取消
        /// </summary>
        void Cancel();

        /// <summary>
        /// 暂停
        /// </summary>
        void Pause();

        /// <summary>
        /// 继续暂停的任务
        /// </summary>
        void Continue();
    }

    /// <summary>
    /// 任务的基类：Execute 在后台线程运行，其间调用 CheckStop 响应暂停与取消。
    /// 结束状态为 Completed、Fail、Pause 或 Canceled；暂停不引发完成事件。
    /// </summary>
    public abstract class ZalsatoExtensionsAsynModel : ZalsatoExecuteAsynModel<bool>, IZalsatoExtensionsAsynModel<CommonState, bool>
    {
        /// <summary>
        /// Signaled means idle and unsignaled means a run is in progress, from `Begin`'s `Reset` to
        /// `End`'s `Set`. It starts signaled, so a new task is idle, and `ExecuteAndWait` blocks on
        /// it.
        /// </summary>
        private readonly ManualResetEvent _idle = new ManualResetEvent(true);
        /// <summary>
        /// Init means no request. `Pause` and `Cancel` set it while busy, `CheckStop` reads it on
        /// the worker thread, and `Run` uses it as the end state.
        /// </summary>
        private CommonState _stopRequest = CommonState.Init;
        private int _progressPercentage;
        /// <summary>
        /// Starts true, so before the first run `CanCancel` reports true while the other three
        /// flags report false.
        /// </summary>
        private bool _canCancel = true;
        private bool _canContinue;
        private bool _canExecute;
        private bool _canPause;

        /// <summary>
        /// 执行中能否暂停
        /// </summary>
        protected virtual bool SupportsPause
        {
            // With the default false, `Pause` is ignored and `CanPause` stays false during
            // execution. A subclass returns true to let pause requests take effect.
            get { return false; }
        }

        /// <summary>
        /// 正在执行
        /// </summary>
        public bool IsBusy
        {
            // `WaitOne(0)` tests the event without blocking.
            get { return !_idle.WaitOne(0); }
        }

        public int ProgressPercentage
        {
            get { return _progressPercentage; }
        }

        public CommonException CommonException { get; private set; }

        public bool CanCancel
        {
            get { return _canCancel; }
        }

        public bool CanContinue
        {
            get { return _canContinue; }
        }

        public bool CanExecute
        {
            get { return _canExecute; }
        }

        public bool CanPause
        {
            get { return _canPause; }
        }

        /// <summary>
        /// 在后台线程执行；正在执行时不做任何事
        /// </summary>
        public override void ZalsatoExecuteAsyn()
        {
            // `Begin` tests and claims the task in one locked step, so of two concurrent calls
            // only one queues a run; the other returns without doing anything.
            if (this.Begin())
            {
                // `Begin` has already run `OnStarting` and set the state to Executing on the
                // caller's thread, so that state is visible before this method returns.
                ThreadPool.QueueUserWorkItem(delegate { this.Run(); });
            }
        }

        /// <summary>
        /// 在当前线程执行；别处正在执行时等它结束
        /// </summary>
        public void ExecuteAndWait()
        {
            if (this.Begin())
            {
                this.Run();
            }
            else
            {
                // Another run holds the task, so this waits for it to end and does not start a
                // second run.
                _idle.WaitOne();
            }
        }

        /// <summary>
        /// 执行中请求取消；未执行时直接结束为 Canceled
        /// </summary>
        public virtual void Cancel()
        {
            // Shares the lock with `Begin` and `Pause`, so the busy test and the stored request
            // are consistent with a run starting concurrently.
            lock (this)
            {
                if (this.IsBusy)
                {
                    // This is only a request: the run ends at the next `CheckStop`. If `Execute`
                    // returns without reaching another `CheckStop`, the run still ends Completed.
                    _stopRequest = CommonState.Canceled;
                    return;
                }
            }
            // When not busy, the task ends as Canceled on the caller's thread with result false
            // and raises completion. Skipping an already Canceled task keeps repeated `Cancel` or
            // `Dispose` calls from raising completion again.
            if (this.ModelState != CommonState.Canceled)
            {
                this.End(CommonState.Canceled, false, null);
            }
        }

        /// <summary>
        /// 执行中且可暂停时请求暂停
        /// </summary>
        public void Pause()
        {
            lock (this)
            {
                // Ignored when idle or when `SupportsPause` is false.
                if (this.IsBusy && this.SupportsPause)
                {
                    _stopRequest = CommonState.Pause;
                }
            }
        }

        /// <summary>
        /// 暂停的任务重新开始
        /// </summary>
        public void Continue()
        {
            // Only a Paused task restarts. `Execute` runs again from its beginning, so picking up
            // where it stopped is left to the subclass.
            if (this.ModelState == CommonState.Pause)
            {
                this.ZalsatoExecuteAsyn();
            }
        }

        /// <summary>
        /// 执行中的任务被取消
        /// </summary>
        public virtual void Dispose()
        {
            // A running task gets a cancel request; an idle one ends as Canceled at once, as in
            // `Cancel`.
            this.Cancel();
        }

        /// <summary>
        /// 有暂停或取消的请求时结束 Execute
        /// </summary>
        protected void CheckStop()
        {
            // The thrown exception unwinds `Execute` and is caught in `Run`, which turns the
            // stored request into the end state.
            if (_stopRequest != CommonState.Init)
            {
                throw new ModelStoppedException();
            }
        }

        /// <summary>
        /// 报告进度
        /// </summary>
        protected void SetProgress(int percentage)
        {
            // An unchanged value raises no event. The range is not checked, and handlers run on
            // the calling thread, which is the worker thread during `Execute`.
            if (_progressPercentage != percentage)
            {
                _progressPercentage = percentage;
                this.Raise(ChangeProgressPercentage, percentage);
            }
        }

        /// <summary>
        /// 开始执行之前调用（在调用者的线程上）
        /// </summary>
        protected virtual void OnStarting()
        {
        }

        /// <summary>
        /// 结束之后、状态改变之前调用
        /// </summary>
        protected virtual void OnEnded(CommonState state)
        {
        }

        /// <summary>
        /// Returns false when a run is already in progress; otherwise it prepares state for a new
        /// run and returns true.
        /// </summary>
        private bool Begin()
        {
            lock (this)
            {
                if (this.IsBusy)
                {
                    return false;
                }
                // Resetting inside the same lock as the busy test makes claiming the task atomic.
                _idle.Reset();
                // Clears a request left by the previous run, such as the pause that ended it.
                _stopRequest = CommonState.Init;
            }
            this.CommonException = null;
            this.OnStarting();
            // During a run cancelling is allowed, continuing and re-executing are not, and pausing
            // depends on `SupportsPause`.
            this.SetFlags(true, false, false, this.SupportsPause);
            this.ModelState = CommonState.Executing;
            return true;
        }

        private void Run()
        {
            CommonState end = CommonState.Completed;
            CommonException error = null;
            bool result = false;
            try
            {
                result = this.Execute();
            }
            catch (ModelStoppedException)
            {
                // The end state is the requested stop, Pause or Canceled.
                end = _stopRequest;
            }
            catch (CommonException ex)
            {
                error = ex;
                end = CommonState.Fail;
            }
            catch (Exception ex)
            {
                // Any other exception is logged and wrapped with the same message, so
                // `CommonException` always holds the failure.
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                error = new CommonException(ex.Message, ex);
                end = CommonState.Fail;
            }
            // Only a completed run is forced to 100%; for example, an `Execute` that last reported
            // 80 raises one more progress event, with 100.
            if (end == CommonState.Completed)
            {
                this.SetProgress(100);
            }
            // `result` stays false unless `Execute` returned normally.
            this.End(end, result, error);
        }

        private void End(CommonState end, bool result, CommonException error)
        {
            // Order matters: result, error and flags are set first, then `OnEnded`, then the
            // state. `_idle` is signaled before completion handlers run, so they may start a new
            // run, and waiting `ExecuteAndWait` callers wake.
            this.Result = result;
            this.CommonException = error;
            // Pause allows cancel and continue, Fail allows cancel and re-execute, and Completed
            // or Canceled allows nothing. `CanPause` is false after every run.
            this.SetFlags(end == CommonState.Pause || end == CommonState.Fail, end == CommonState.Pause, end == CommonState.Fail, false);
            this.OnEnded(end);
            this.ModelState = end;
            _idle.Set();
            // A paused run raises no completion; it stays in the Pause state until `Continue`
            // restarts it.
            if (end != CommonState.Pause)
            {
                this.OnZalsatoExecuteAsynCompleted(new CommonEventArgs<bool>(result, error));
            }
        }

        /// <summary>
        /// Each flag raises its event only when its value changes.
        /// </summary>
        private void SetFlags(bool canCancel, bool canContinue, bool canExecute, bool canPause)
        {
            this.SetFlag(ref _canCancel, canCancel, ChangeCanCancel);
            this.SetFlag(ref _canContinue, canContinue, ChangeCanContinue);
            this.SetFlag(ref _canExecute, canExecute, ChangeCanExecute);
            this.SetFlag(ref _canPause, canPause, ChangeCanPause);
        }

        private void SetFlag(ref bool flag, bool value, EventHandler<CommonEventArgs<bool>> handler)
        {
            if (flag != value)
            {
                flag = value;
                this.Raise(handler, value);
            }
        }

        /// <summary>
        /// Handlers are invoked synchronously on the current thread, with this model as sender.
        /// </summary>
        private void Raise<T>(EventHandler<CommonEventArgs<T>> handler, T value)
        {
            if (handler != null)
            {
                handler(this, new CommonEventArgs<T>(value));
            }
        }

        public event EventHandler<CommonEventArgs<int>> ChangeProgressPercentage;

        public event EventHandler<CommonEventArgs<bool>> ChangeCanCancel;

        public event EventHandler<CommonEventArgs<bool>> ChangeCanContinue;

        public event EventHandler<CommonEventArgs<bool>> ChangeCanExecute;

        public event EventHandler<CommonEventArgs<bool>> ChangeCanPause;

        /// <summary>
        /// 结束 Execute 的暂停或取消请求
        /// </summary>
        private class ModelStoppedException : Exception
        {
        }
    }
}
