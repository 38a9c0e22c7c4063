/*
 * Base for tasks that run against one phone through its shell. Derived models call Shell for the
 * raw output, or ShellSuccess and ShellQuiet when the exact trimmed output decides success. A
 * mismatch becomes a CommonException carrying the given code, with the output as the inner
 * exception's message.
 */
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 对一部手机执行的异步模型：经手机的 shell 工作
    /// </summary>
    /// <typeparam name="TResult">结果类型</typeparam>
    public abstract class MMMobileAsynModel<TResult> : ZalsatoExecuteAsynModel<TResult>
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        protected MMMobileAsynModel(MMMobileModel mobileModel)
        {
            this.MobileModel = mobileModel;
        }

        /// <summary>
        /// 手机
        /// </summary>
        public MMMobileModel MobileModel { get; private set; }

        /// <summary>
        /// 在手机上执行命令，返回输出
        /// </summary>
        protected string Shell(string command)
        {
            return this.MobileModel.AndroidDevice.ExecuteShellCommand(command);
        }

        /// <summary>
        /// 命令行中的一个参数（可含空格）
        /// </summary>
        protected static string Quote(string argument)
        {
            // Example: Quote(/sdcard/My File.apk) returns the path wrapped in single quotes, so
            // the shell keeps the space inside one argument.
            return "'" + argument + "'";
        }

        /// <summary>
        /// 执行手机的包管理命令，输出不是 Success 时以异常代码失败
        /// </summary>
        protected void ShellSuccess(string command, string exceptionCode)
        {
            this.ShellExpect(command, "Success", exceptionCode);
        }

        /// <summary>
        /// 执行成功时不输出的命令，有输出（错误信息）时以异常代码失败
        /// </summary>
        protected void ShellQuiet(string command, string exceptionCode)
        {
            this.ShellExpect(command, string.Empty, exceptionCode);
        }

        private void ShellExpect(string command, string expected, string exceptionCode)
        {
            // Trim first drops surrounding whitespace and line breaks. The comparison is then
            // exact and case-sensitive, so success in lower case, or Success with a trailing
            // period, counts as failure.
            string output = this.Shell(command).Trim();
            if (output != expected)
            {
                throw new CommonException(exceptionCode, new System.InvalidOperationException(output));
            }
        }
    }
}
