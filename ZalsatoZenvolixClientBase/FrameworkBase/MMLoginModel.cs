/*
 * Logs a user in as a background model run. SetLoginData must be called first to fill in the
 * credentials and area. Execute picks offline login when the global model is offline, otherwise
 * online login through the market web service. A successful online login stores the user in
 * UserCacheModel marked for offline use, and offline login accepts only users found there. Both
 * paths set UserEntity and UserInfoChannelEntity and signal failure by throwing CommonException
 * with a code.
 */
using System;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 市场客户端的登录：在线经服务验证用户，离线以本机登录过的用户登录；成功后更新用户缓存
    /// </summary>
    public class MMLoginModel : ZalsatoExecuteAsynModel<IUserEntity>, ILoginModel
    {
        /// <summary>用户名</summary>
        public string UserName { get; set; }
        /// <summary>密码</summary>
        public string Password { get; set; }
        /// <summary>是否记住密码</summary>
        public bool IsSave { get; set; }
        /// <summary>是否自动登录</summary>
        public bool IsAutoLogin { get; private set; }
        /// <summary>登录的省</summary>
        public ProvinceCityCodeEntity Province { get; private set; }
        /// <summary>登录的市</summary>
        public ProvinceCityCodeEntity City { get; private set; }
        /// <summary>下载加速："1" 开，"0" 关</summary>
        public string SpeedFlag { get; private set; }
        /// <summary>登录的用户</summary>
        public IUserEntity UserEntity { get; private set; }
        /// <summary>登录结果：角色与渠道地区</summary>
        public UserInfoChannelEntity UserInfoChannelEntity { get; private set; }

        /// <summary>
        /// 设置登录数据
        /// </summary>
        public void SetLoginData(string userName, string password, ProvinceCityCodeEntity province, ProvinceCityCodeEntity city, bool isSavePwd, bool isAutoLogin, string speedFlag)
        {
            this.UserName = userName;
            // The password is trimmed and null becomes empty; the user name is stored as given.
            this.Password = string.IsNullOrEmpty(password) ? string.Empty : password.Trim();
            this.Province = province;
            this.City = city;
            this.IsSave = isSavePwd;
            this.IsAutoLogin = isAutoLogin;
            this.SpeedFlag = speedFlag;
        }

        protected override IUserEntity Execute()
        {
            // Cleared first so a failed attempt does not leave an earlier attempt's result behind.
            this.UserInfoChannelEntity = null;
            return ZenvolixGlobalModel.Instance.IsOffline ? this.OfflineLogin() : this.OnlineLogin();
        }

        private IUserEntity OnlineLogin()
        {
            // The password is sent encrypted with CommonUtility.Encrypt. A missing province or
            // city is sent as a null code.
            UserInfoChannelEntity result = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().MMUserLogin(
                this.UserName, CommonUtility.Encrypt(this.Password), AreaCode(this.Province), AreaCode(this.City), MMApplicationModel.Instance.GetAuthInfo());
            // Status "2" throws before UserInfoChannelEntity is set, so it stays null. Any other
            // status except "0" keeps the result for the caller and then throws Login_Fail.
            if (result.Status == "2")
            {
                throw new CommonException("SimplePassword");
            }
            this.UserInfoChannelEntity = result;
            if (result.Status != "0")
            {
                throw new CommonException("Login_Fail");
            }
            // The password is cached only when IsSave is true; otherwise an empty string is
            // stored. IsOffline true marks this user as allowed to log in offline later.
            UserCacheModel.Instance.Update(new UserCacheEntity
            {
                UserName = this.UserName,
                Password = this.IsSave ? this.Password : string.Empty,
                IsSavePwd = this.IsSave,
                IsOffline = true,
                LastLoginTime = DateTime.Now,
                Province = this.Province,
                City = this.City,
                UserId = result.UserId,
                RoleName = result.RoleName
            });
            this.UserEntity = new UserEntity { Id = result.UserId, UserName = this.UserName, Password = this.Password };
            return this.UserEntity;
        }

        private IUserEntity OfflineLogin()
        {
            UserCacheEntity user = UserCacheModel.Instance.Find(this.UserName);
            // Fails when the user was never cached or is not marked for offline use.
            if (user == null || !user.IsOffline)
            {
                throw new CommonException("Login_Offline_NoUser");
            }
            if (!string.IsNullOrEmpty(this.Password) && !string.IsNullOrEmpty(user.Password) && user.Password != this.Password)
            {
                throw new CommonException("Login_Offline_PwdError");
            }
            user.LastLoginTime = DateTime.Now;
            UserCacheModel.Instance.Update(user);
            // Builds a status "0" result from the cached user. Area codes and names come from the
            // cached province and city, and are null where those are missing.
            this.UserInfoChannelEntity = new UserInfoChannelEntity
            {
                Status = "0",
                UserId = user.UserId,
                RoleName = user.RoleName,
                ProvinceCode = AreaCode(user.Province),
                ProvinceName = user.Province == null ? null : user.Province.Name,
                CityCode = AreaCode(user.City),
                CityName = user.City == null ? null : user.City.Name
            };
            // The returned entity carries the cached password, not the one just entered.
            this.UserEntity = new UserEntity { Id = user.UserId, UserName = user.UserName, Password = user.Password };
            return this.UserEntity;
        }

        /// <summary>
        /// A null area maps to a null code, so callers need not check for a missing province or
        /// city.
        /// </summary>
        private static string AreaCode(ProvinceCityCodeEntity area)
        {
            return area == null ? null : area.Code;
        }
    }
}
