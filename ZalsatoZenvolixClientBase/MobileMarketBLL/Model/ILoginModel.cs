/*
 * Declares the login and auto-login contracts and implements auto-login by handing a remembered
 * user to the shared MMLoginModel. AutoLoginModel keeps no login state of its own: IsAutoLogin
 * lives in the saved login info, and the outcome arrives through the login model's events.
 */
using System;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 登录
    /// </summary>
    public interface ILoginModel
    {
        /// <summary>用户名</summary>
        string UserName { get; set; }
        /// <summary>密码</summary>
        string Password { get; set; }
        /// <summary>是否记住密码</summary>
        bool IsSave { get; set; }
        /// <summary>登录的用户</summary>
        IUserEntity UserEntity { get; }
        /// <summary>状态改变</summary>
        event EventHandler<CommonEventArgs<CommonState>> ChangeModelState;
        /// <summary>登录完成</summary>
        event EventHandler<CommonEventArgs<IUserEntity>> ZalsatoExecuteAsynCompleted;
    }

    /// <summary>
    /// 自动登录
    /// </summary>
    public interface IAutoLoginModel
    {
        /// <summary>是否自动登录</summary>
        bool IsAutoLogin { get; set; }
        /// <summary>自动登录的用户</summary>
        UserCacheEntity UserCache { get; set; }
        /// <summary>以该用户登录</summary>
        void ZalsatoExecuteAsyn();
        /// <summary>保存是否允许自动登录</summary>
        void SaveAllowAutoLoginValue(bool value);
    }

    /// <summary>
    /// 自动登录：以记住的用户和密码经登录模型在线登录，结果由登录模型的完成事件报告
    /// </summary>
    public class AutoLoginModel : IAutoLoginModel
    {
        /// <summary>
        /// 是否自动登录，保存在登录信息中
        /// </summary>
        public bool IsAutoLogin
        {
            get { return ZenvolixGlobalModel.Instance.ConfigData.UserLoginInfo.IsAutoLogin; }
            // Writes the flag and saves the login info at once, so each assignment is persisted
            // immediately.
            set
            {
                ZenvolixGlobalModel.Instance.ConfigData.UserLoginInfo.IsAutoLogin = value;
                ZenvolixGlobalModel.Instance.ConfigData.UserLoginInfo.Save();
            }
        }

        /// <summary>
        /// 自动登录的用户
        /// </summary>
        public UserCacheEntity UserCache { get; set; }

        /// <summary>
        /// 保存是否允许自动登录（切换账号时关闭）
        /// </summary>
        public void SaveAllowAutoLoginValue(bool value)
        {
            this.IsAutoLogin = value;
        }

        /// <summary>
        /// 以该用户登录
        /// </summary>
        public void ZalsatoExecuteAsyn()
        {
            // UserCache must be set before this call; its user name, password, province and city
            // are passed on.
            MMLoginModel loginModel = ZenvolixGlobalModel.Instance.LoginModel;
            // Clears the offline flag before the login starts.
            ZenvolixGlobalModel.Instance.IsOffline = false;
            loginModel.SetLoginData(UserCache.UserName, UserCache.Password, UserCache.Province, UserCache.City, true, true, "1");
            // The outcome is reported through the login model's events, not by this method.
            loginModel.ZalsatoExecuteAsyn();
        }
    }
}
