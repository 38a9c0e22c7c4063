
/*
 * Exception identified by a string code, which also serves as its Message. An optional inner
 * exception is kept both as InnerException and in the Exception property.
 */
namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 通用异常：以异常代码表示，代码为字符串表中的键
    /// </summary>
    public class CommonException : System.Exception
    {
        /// <summary>
        /// 以异常代码创建
        /// </summary>
        public CommonException(string exceptionCode)
            : this(exceptionCode, null)
        {
        }

        /// <summary>
        /// 以异常代码和原始异常创建
        /// </summary>
        public CommonException(string exceptionCode, System.Exception exception)
            : base(exceptionCode, exception)
        {
            // These are settable copies. Changing them later does not change Message or
            // InnerException, which the base constructor already fixed.
            this.ExceptionCode = exceptionCode;
            this.Exception = exception;
        }

        /// <summary>
        /// 异常代码
        /// </summary>
        public string ExceptionCode { get; set; }

        /// <summary>
        /// 原始异常
        /// </summary>
        public System.Exception Exception { get; set; }
    }
}
