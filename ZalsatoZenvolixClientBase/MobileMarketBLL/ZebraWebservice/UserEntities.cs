using System;
using System.Collections.Generic;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice
{
    /// <summary>
    /// 已登录的用户
    /// </summary>
    public interface IUserEntity
    {
        /// <summary>用户标识</summary>
        string Id { get; }
        /// <summary>用户名</summary>
        string UserName { get; }
        /// <summary>密码</summary>
        string Password { get; }
    }

    /// <summary>
    /// 已登录的用户
    /// </summary>
    public class UserEntity : IUserEntity
    {
        /// <summary>用户标识</summary>
        public string Id { get; set; }
        /// <summary>用户名</summary>
        public string UserName { get; set; }
        /// <summary>密码</summary>
        public string Password { get; set; }
    }

    /// <summary>
    /// 登录结果：状态、提示、用户的角色与渠道地区
    /// </summary>
    public class UserInfoChannelEntity
    {
        /// <summary>"0" 成功，"1" 用户名或密码错误，"2" 密码过于简单</summary>
        public string Status { get; set; }
        /// <summary>登录提示</summary>
        public string LoginMsg { get; set; }
        /// <summary>用户标识</summary>
        public string UserId { get; set; }
        /// <summary>角色</summary>
        public string RoleName { get; set; }
        /// <summary>省代码</summary>
        public string ProvinceCode { get; set; }
        /// <summary>省名</summary>
        public string ProvinceName { get; set; }
        /// <summary>市代码</summary>
        public string CityCode { get; set; }
        /// <summary>市名</summary>
        public string CityName { get; set; }
        /// <summary>渠道类型</summary>
        public string ChannelType { get; set; }
        /// <summary>渠道地区</summary>
        public string ChannelArea { get; set; }
    }

    /// <summary>
    /// 发送短信验证码的结果："0" 已发送，"1" 失败
    /// </summary>
    public class SMSCodeEntity
    {
        /// <summary>状态</summary>
        public string status { get; set; }
        /// <summary>提示</summary>
        public string message { get; set; }
    }

    /// <summary>
    /// 以短信验证码重设密码的结果："0" 成功，"1" 账号不存在，"2" 验证码错误
    /// </summary>
    public class MMUpdateUserPassVCodeEntity
    {
        /// <summary>状态</summary>
        public string status { get; set; }
        /// <summary>提示</summary>
        public string message { get; set; }
    }

    /// <summary>
    /// 登录界面的用户
    /// </summary>
    public class UserUIEntity
    {
        /// <summary>缓存的用户</summary>
        public UserCacheEntity Useritem { get; set; }
        /// <summary>是否记住密码</summary>
        public bool IsSavePwd { get; set; }
    }

    /// <summary>
    /// 登录界面的数据
    /// </summary>
    public class LoginUIEntity : IDisposable
    {
        /// <summary>用户列表</summary>
        public List<UserUIEntity> UserList { get; set; }
        /// <summary>当前用户</summary>
        public UserUIEntity CurrentUser { get; set; }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            this.UserList = null;
            this.CurrentUser = null;
        }
    }
}
