using System;
using System.Collections.Generic;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew
{
    /// <summary>
    /// 登陆事件.
    /// </summary>
    public enum LoginUICommandType
    {
        /// <summary>
        /// 选择省份.
        /// </summary>
        SelectProvinceCode = 0,

        /// <summary>
        /// 选择城市.
        /// </summary>
        SelectCityCode,

        /// <summary>
        /// 初始化用户登陆列表.
        /// </summary>
        LoadUsers,

        /// <summary>
        /// 选择用户登陆手机号码.
        /// </summary>
        SelectUser,

        /// <summary>
        /// 删除用户登陆手机号码.
        /// </summary>
        DeleteUser,

        /// <summary>
        /// 更改登陆模式.
        /// </summary>
        ChangeLoginMode,

        /// <summary>
        /// 更改保存密码模式.
        /// </summary>
        ChangeSavePassWord,

        /// <summary>
        /// 更改自动登陆模式.
        /// </summary>
        ChangeAutoLogin,

        /// <summary>
        /// 设置不限速单选框改变时间.
        /// </summary>
        ChangeDownSpeedUp,

        /// <summary>
        /// 登陆.
        /// </summary>
        Login
    }

    /// <summary>
    /// 登陆界面视图基础操作接口.
    /// </summary>
    public interface ILoginView : ISetProxyShown
    {
        /// <summary>
        /// 绑定界面配置信息.
        /// </summary>
        /// <param name="configitem">界面配置信息.</param>
        void SetInifConfig(LoginUIConfigEntity configitem);

        /// <summary>
        /// 绑定界面用户信息列表.
        /// </summary>
        /// <param name="UserList">用户缓存列表.</param>
        /// <param name="currentUser">当前用户信息.</param>
        void SetUserInfo(List<UserCacheEntity> UserList, UserCacheEntity currentUser);

        /// <summary>
        /// 绑定省份信息列表.
        /// </summary>
        /// <param name="ProvinceCodeList">省份信息列表.</param>
        /// <param name="index">初始化选中的省份标识index.</param>
        void SetProvinceData(IList<ProvinceCityCodeEntity> ProvinceCodeList, int index);

        /// <summary>
        /// 绑定城市信息列表.
        /// </summary>
        /// <param name="CityCodeList">城市信息列表.</param>
        /// <param name="index">初始化选中的城市标识index.</param>
        void SetCityData(IList<ProvinceCityCodeEntity> CityCodeList, int index);

        /// <summary>
        /// 设置当前是否为离线登录模式.
        /// </summary>
        /// <param name="isOffLine">是否离线登录.</param>
        void SetLoginType(bool isOffLine);

        /// <summary>
        /// 设置保存密码按钮状态.
        /// </summary>
        /// <param name="isChecked">是否保存密码.</param>
        void SetSavePwdType(bool isChecked);

        /// <summary>
        /// 开始登录.
        /// </summary>
        void BeginLogin();

        /// <summary>
        /// 登录结果处理.
        /// </summary>
        /// <param name="resultType">登录结果类型.</param>
        /// <param name="message">登录信息.</param>
        void LoginResult(LoginResultType resultType, string message);

        /// <summary>
        /// 提示用户错误日志.
        /// </summary>
        /// <param name="errorMessage">错误日志.</param>
        /// <param name="ex">异常信息.</param>
        void ShowErrorMessage(string errorMessage, Exception ex);

        /// <summary>
        /// Raised for every user action on the login screen; the LoginUICommandArgs carry which
        /// LoginUICommandType occurred, so the listener decides what to do and the view only
        /// reports. A new command needs a new LoginUICommandType value, and every handler of this
        /// event must recognise it, or that action will be ignored. The enum's values are implicit
        /// after SelectProvinceCode = 0, so adding a member in the middle shifts the numbers of all
        /// later members; any code that stores or compares these as integers would then read the
        /// wrong command. LoginResultType, by contrast, gives each result an explicit number from 0
        /// to 6, so those values stay fixed when members are added. Since this interface extends
        /// ISetProxyShown, every login view must also implement SetProxyShown, which receives the
        /// proxy type used to tell whether the interface is being started for the first time.
        /// </summary>
        event EventHandler<LoginUICommandArgs> LoginUICommandEvent;
    }

    /// <summary>
    /// 设置代理接口
    /// </summary>
    public interface ISetProxyShown
    {
        /// <summary>
        /// 设置代理Shown 判断是否第一次启动UI 
        /// </summary>
        /// <param name="webProxyType">代理类型.</param>
        void SetProxyShown(WebProxyType webProxyType);
    }

    /// <summary>
    /// 登陆结果类型.
    /// </summary>
    public enum LoginResultType
    {
        /// <summary>
        /// 登陆成功.
        /// </summary>
        Success = 0,

        /// <summary>
        /// 用户名为空错误.
        /// </summary>
        UserIsEmpty = 1,

        /// <summary>
        /// 密码为空错误.
        /// </summary>
        PwdIsEmpty = 2,

        /// <summary>
        /// 密码太弱错误.
        /// </summary>
        PwdIsSimple = 3,

        /// <summary>
        /// 用户名或密码错误.
        /// </summary>
        UserOrPwdError = 4,

        /// <summary>
        /// 代理未填写错误.
        /// </summary>
        WebProxyError = 5,

        /// <summary>
        /// 其他错误.
        /// </summary>
        OtherFail = 6
    }
}
