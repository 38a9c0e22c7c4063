using System;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew
{
    /// <summary>
    /// 登录界面的命令及其参数.
    /// </summary>
    public class LoginUICommandArgs : EventArgs
    {
        /// <summary>
        /// 创建命令.
        /// </summary>
        /// <param name="uiCommandType">命令类型.</param>
        /// <param name="commandArgs">参数.</param>
        public LoginUICommandArgs(LoginUICommandType uiCommandType, params object[] commandArgs)
        {
            this.UICommandType = uiCommandType;
            this.CommandArgs = commandArgs ?? new object[0];
        }

        /// <summary>
        /// 命令类型.
        /// </summary>
        public LoginUICommandType UICommandType { get; private set; }

        /// <summary>
        /// 参数.
        /// </summary>
        public object[] CommandArgs { get; private set; }

        /// <summary>
        /// 参数个数.
        /// </summary>
        public int ArgsCount
        {
            get { return this.CommandArgs.Length; }
        }
    }
}
