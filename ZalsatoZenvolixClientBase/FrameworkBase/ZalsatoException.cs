
namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 异常级别
    /// </summary>
    public enum ZalsatoExceptionLevel
    {
        /// <summary>
        /// 一般
        /// </summary>
        Normal,

        /// <summary>
        /// 不寻常
        /// </summary>
        Unusual,

        /// <summary>
        /// 错误
        /// </summary>
        Error,

        /// <summary>
        /// 静默：只记录，不提示
        /// </summary>
        Sleep
    }

    /// <summary>
    /// 程序异常：来源、异常代码、级别
    /// </summary>
    public class ZalsatoException : System.Exception
    {
        /// <summary>
        /// 创建异常
        /// </summary>
        /// <param name="source">来源</param>
        /// <param name="exceptionCode">异常代码（字符串表中的键）</param>
        /// <param name="level">级别</param>
        public ZalsatoException(string source, string exceptionCode, ZalsatoExceptionLevel level)
            : this(source, exceptionCode, level, null)
        {
        }

        /// <summary>
        /// 创建异常
        /// </summary>
        /// <param name="source">来源</param>
        /// <param name="exceptionCode">异常代码（字符串表中的键）</param>
        /// <param name="level">级别</param>
        /// <param name="innerException">原始异常</param>
        public ZalsatoException(string source, string exceptionCode, ZalsatoExceptionLevel level, System.Exception innerException)
            : base(exceptionCode, innerException)
        {
            this.Source = source;
            this.ExceptionCode = exceptionCode;
            this.ZalsatoExceptionLevel = level;
        }

        /// <summary>
        /// 异常代码
        /// </summary>
        public string ExceptionCode { get; private set; }

        /// <summary>
        /// 级别
        /// </summary>
        public ZalsatoExceptionLevel ZalsatoExceptionLevel { get; private set; }
    }
}
