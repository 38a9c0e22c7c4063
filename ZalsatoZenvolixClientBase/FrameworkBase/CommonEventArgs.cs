using System;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 通用事件参数：结果与异常
    /// </summary>
    /// <typeparam name="T">结果类型</typeparam>
    public class CommonEventArgs<T> : EventArgs
    {
        /// <summary>
        /// 以结果创建
        /// </summary>
        public CommonEventArgs(T result)
        {
            this.Result = result;
        }

        /// <summary>
        /// 以结果和异常创建
        /// </summary>
        public CommonEventArgs(T result, CommonException exception)
        {
            this.Result = result;
            this.Exception = exception;
        }

        /// <summary>
        /// 结果
        /// </summary>
        public T Result { get; set; }

        /// <summary>
        /// 异常，无异常时为null
        /// </summary>
        public CommonException Exception { get; set; }
    }
}
