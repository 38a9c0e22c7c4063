/*
 * Runs a batch of asynchronous models on a thread-pool thread, either one at a time or all started
 * together, and reports progress through ModelState. Execute sets Executing on the caller's
 * thread. The worker then starts each model through Start and waits on the ManualResetEvent that
 * the model's completion event sets. Once all models have finished, Completed is raised from the
 * worker thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 批量执行异步模型：依次（或同时）执行，全部结束后状态为 Completed
    /// </summary>
    /// <typeparam name="TState">模型状态类型</typeparam>
    /// <typeparam name="TResult">模型结果类型</typeparam>
    public class ExecuteAsynManagerModel<TState, TResult>
    {
        private CommonState _modelState = CommonState.Init;

        /// <summary>
        /// 创建；isParallel 为 false 时一个结束再执行下一个
        /// </summary>
        public ExecuteAsynManagerModel(bool isParallel)
        {
            this.IsParallel = isParallel;
        }

        /// <summary>
        /// 是否同时执行
        /// </summary>
        public bool IsParallel { get; private set; }

        /// <summary>
        /// 批量执行的状态
        /// </summary>
        public CommonState ModelState
        {
            get { return _modelState; }
            private set
            {
                _modelState = value;
                if (ChangeModelState != null)
                    ChangeModelState(this, new CommonEventArgs<CommonState>(value));
            }
        }

        /// <summary>
        /// 状态改变（全部结束时为 Completed，在后台线程引发）
        /// </summary>
        public event EventHandler<CommonEventArgs<CommonState>> ChangeModelState;

        /// <summary>
        /// 在后台执行这些模型
        /// </summary>
        public void Execute(List<IZalsatoExecuteAsynModel<TState, TResult>> models)
        {
            // Copied so that changes to the caller's list after this call do not affect the batch.
            List<IZalsatoExecuteAsynModel<TState, TResult>> list = new List<IZalsatoExecuteAsynModel<TState, TResult>>(models);
            this.ModelState = CommonState.Executing;
            // An empty list still passes through the worker and reports Completed at once.
            ThreadPool.QueueUserWorkItem(delegate
            {
                List<ManualResetEvent> running = new List<ManualResetEvent>();
                foreach (IZalsatoExecuteAsynModel<TState, TResult> model in list)
                {
                    // In sequential mode the next model starts only after this one completes. In
                    // parallel mode all models are started first and waited on after the loop.
                    ManualResetEvent done = Start(model);
                    if (this.IsParallel)
                    {
                        running.Add(done);
                    }
                    else
                    {
                        done.WaitOne();
                    }
                }
                // Completed is set only after every model has raised its completion event; until
                // then the state stays Executing.
                running.ForEach(done => done.WaitOne());
                this.ModelState = CommonState.Completed;
            });
        }

        /// <summary>
        /// 执行一个模型；它结束时返回的事件被置位（已在执行的模型等它这次结束）
        /// </summary>
        private static ManualResetEvent Start(IZalsatoExecuteAsynModel<TState, TResult> model)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            EventHandler<CommonEventArgs<TResult>> completed = null;
            // The handler removes itself before signalling, so a later run of the same model
            // neither sets this event again nor leaves handlers piling up.
            completed = (sender, e) =>
            {
                model.ZalsatoExecuteAsynCompleted -= completed;
                done.Set();
            };
            // Subscribed before ZalsatoExecuteAsyn is called, so a completion raised during that
            // call is not missed.
            model.ZalsatoExecuteAsynCompleted += completed;
            model.ZalsatoExecuteAsyn();
            return done;
        }
    }
}
