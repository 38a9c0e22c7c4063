/*
 * Defines a contract for background work and an abstract base that runs a subclass's Execute and
 * reports through events. ZalsatoExecuteAsyn marks the model Executing under a lock and queues
 * ZalsatoExecute on the thread pool. ZalsatoExecute clears the last error, calls Execute, stores
 * Result, reports any error, sets Completed or Faulted, and then raises the completion event. All
 * these events are raised on the thread that runs ZalsatoExecute, so UI handlers must marshal
 * themselves. Property setters raise their change events only when the value actually changes.
 */
using System;
using System.Threading;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 异步执行模型的约定：状态、状态改变事件、异步执行与完成事件
    /// </summary>
    /// <typeparam name="TState">状态类型</typeparam>
    /// <typeparam name="TResult">结果类型</typeparam>
    public interface IZalsatoExecuteAsynModel<TState, TResult>
    {
        /// <summary>
        /// 模型状态
        /// </summary>
        TState ModelState { get; }

        /// <summary>
        /// 状态改变
        /// </summary>
        event EventHandler<CommonEventArgs<TState>> ChangeModelState;

        /// <summary>
        /// 异步执行完成
        /// </summary>
        event EventHandler<CommonEventArgs<TResult>> ZalsatoExecuteAsynCompleted;

        /// <summary>
        /// 在后台线程执行
        /// </summary>
        void ZalsatoExecuteAsyn();

        /// <summary>
        /// 进度（百分比）
        /// </summary>
        int ProgressPercentage { get; }

        /// <summary>
        /// 进度改变
        /// </summary>
        event EventHandler<CommonEventArgs<int>> ChangeProgressPercentage;

        /// <summary>
        /// 出错时引发（Result 为异常）；重新执行时以 null 引发，清除上次的错误
        /// </summary>
        event EventHandler<CommonEventArgs<CommonException>> ChangeCommonException;
    }

    /// <summary>
    /// 异步执行模型：Execute 在后台线程运行，结束后引发 ZalsatoExecuteAsynCompleted
    /// （Result 为结果，Exception 为出错时的异常）。
    /// </summary>
    /// <typeparam name="TResult">结果类型</typeparam>
    public abstract class ZalsatoExecuteAsynModel<TResult> : IZalsatoExecuteAsynModel<CommonState, TResult>
    {
        /// <summary>
        /// Starts at Init, so the first move to Executing always raises ChangeModelState.
        /// </summary>
        private CommonState _modelState = CommonState.Init;

        /// <summary>
        /// 模型状态，改变时引发 ChangeModelState
        /// </summary>
        public CommonState ModelState
        {
            get { return _modelState; }
            protected set
            {
                // Assigning an equal value raises nothing. Setting Executing in ZalsatoExecute
                // after ZalsatoExecuteAsyn already set it therefore produces one event, not two.
                if (_modelState == value)
                {
                    return;
                }
                _modelState = value;
                this.OnChangeModelState(new CommonEventArgs<CommonState>(value));
            }
        }

        /// <summary>
        /// 最近一次执行的结果
        /// </summary>
        public TResult Result { get; protected set; }

        private int _progressPercentage;

        /// <summary>
        /// 进度（百分比），改变时引发 ChangeProgressPercentage
        /// </summary>
        public int ProgressPercentage
        {
            get { return _progressPercentage; }
            protected set
            {
                // The same guard applies here: a run that sets 0, 40, 40, 100 reports three
                // changes.
                if (_progressPercentage == value)
                {
                    return;
                }
                _progressPercentage = value;
                if (ChangeProgressPercentage != null)
                    ChangeProgressPercentage(this, new CommonEventArgs<int>(value));
            }
        }

        /// <summary>
        /// 进度改变
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangeProgressPercentage;

        /// <summary>
        /// 出错时引发（Result 为异常）；重新执行时以 null 引发，清除上次的错误
        /// </summary>
        public event EventHandler<CommonEventArgs<CommonException>> ChangeCommonException;

        /// <summary>
        /// 状态改变
        /// </summary>
        public event EventHandler<CommonEventArgs<CommonState>> ChangeModelState;
        /// <summary>
        /// Subclasses can override this to act on each state change. The base only forwards to
        /// subscribers.
        /// </summary>
        protected virtual void OnChangeModelState(CommonEventArgs<CommonState> e)
        {
            if (ChangeModelState != null)
                ChangeModelState(this, e);
        }

        /// <summary>
        /// 异步执行完成
        /// </summary>
        public event EventHandler<CommonEventArgs<TResult>> ZalsatoExecuteAsynCompleted;

        /// <summary>
        /// 引发完成事件；一个处理者出错只记录日志，不影响其他处理者
        /// </summary>
        protected virtual void OnZalsatoExecuteAsynCompleted(CommonEventArgs<TResult> e)
        {
            // The delegate is copied first, so a handler that unsubscribes during the loop does
            // not affect this pass.
            EventHandler<CommonEventArgs<TResult>> handlers = ZalsatoExecuteAsynCompleted;
            if (handlers == null)
            {
                return;
            }
            // Each handler is invoked separately, so an exception in one is logged and the rest
            // still run.
            foreach (EventHandler<CommonEventArgs<TResult>> handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(this, e);
                }
                catch (Exception ex)
                {
                    ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                }
            }
        }

        /// <summary>
        /// 在后台线程执行，执行中再次调用不做任何事
        /// </summary>
        public virtual void ZalsatoExecuteAsyn()
        {
            // The check and the move to Executing happen together under the lock, so of two
            // concurrent calls only one queues work. ChangeModelState handlers for Executing run
            // while this lock is held.
            lock (this)
            {
                if (this.ModelState == CommonState.Executing)
                {
                    return;
                }
                this.ModelState = CommonState.Executing;
            }
            // Returns at once. The work and every event after it run on a pool thread.
            ThreadPool.QueueUserWorkItem(delegate { this.ZalsatoExecute(); });
        }

        /// <summary>
        /// 在当前线程执行并引发完成事件
        /// </summary>
        public void ZalsatoExecute()
        {
            // Calling this directly bypasses the guard in ZalsatoExecuteAsyn and runs on the
            // caller's thread.
            this.ModelState = CommonState.Executing;
            this.ProgressPercentage = 0;
            // A null argument tells listeners to clear an error shown from a previous run.
            if (ChangeCommonException != null)
                ChangeCommonException(this, new CommonEventArgs<CommonException>(null));
            CommonException error = null;
            TResult result = default(TResult);
            try
            {
                result = this.Execute();
            }
            catch (CommonException ex)
            {
                // A CommonException is passed on unchanged and is not logged.
                error = ex;
            }
            catch (Exception ex)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                // Any other exception is logged, then wrapped with the same message, so listeners
                // only ever see CommonException.
                error = new CommonException(ex.Message, ex);
            }
            // On failure Result becomes default(TResult), replacing the previous run's value.
            this.Result = result;
            if (error != null && ChangeCommonException != null)
                ChangeCommonException(this, new CommonEventArgs<CommonException>(error, error));
            // The state is set before the completion event, so completion handlers already see
            // Completed or Faulted.
            this.ModelState = error == null ? CommonState.Completed : CommonState.Faulted;
            this.OnZalsatoExecuteAsynCompleted(new CommonEventArgs<TResult>(result, error));
        }

        /// <summary>
        /// 模型的工作
        /// </summary>
        protected abstract TResult Execute();
    }
}
