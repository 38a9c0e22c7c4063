/*
 * Keeps the list of users who have logged in on this computer and stores it as XML in the config
 * folder. UserCacheEntity exposes the password in plain text through Password, while only
 * EncryptedPassword reaches the file, written under the element name Password. UserCacheModel is a
 * singleton. Load replaces its list from the file; Update and Remove change the list and then
 * rewrite the whole file. Users are matched by name without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 在本机登录过的用户；密码只在记住密码时加密保存
    /// </summary>
    public class UserCacheEntity
    {
        /// <summary>用户名</summary>
        public string UserName { get; set; }

        /// <summary>加密的密码</summary>
        [XmlElement("Password")]
        public string EncryptedPassword { get; set; }

        /// <summary>密码</summary>
        [XmlIgnore]
        public string Password
        {
            // Not serialized; reading decrypts and writing encrypts on each access, and null or
            // empty becomes an empty string in both directions.
            get { return string.IsNullOrEmpty(this.EncryptedPassword) ? string.Empty : CommonUtility.Decrypt(this.EncryptedPassword); }
            set { this.EncryptedPassword = string.IsNullOrEmpty(value) ? string.Empty : CommonUtility.Encrypt(value); }
        }

        /// <summary>是否记住密码</summary>
        public bool IsSavePwd { get; set; }
        /// <summary>能否离线登录</summary>
        public bool IsOffline { get; set; }
        /// <summary>最后登录时间</summary>
        public DateTime LastLoginTime { get; set; }
        /// <summary>省</summary>
        public ProvinceCityCodeEntity Province { get; set; }
        /// <summary>市</summary>
        public ProvinceCityCodeEntity City { get; set; }
        /// <summary>用户标识</summary>
        public string UserId { get; set; }
        /// <summary>角色</summary>
        public string RoleName { get; set; }
    }

    /// <summary>
    /// 在本机登录过的用户，保存在 Config\UserCache.xml
    /// </summary>
    public class UserCacheModel
    {
        private static readonly UserCacheModel _instance = new UserCacheModel();

        private UserCacheModel()
        {
            this.UserCacheEntities = new List<UserCacheEntity>();
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static UserCacheModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 用户列表
        /// </summary>
        public List<UserCacheEntity> UserCacheEntities { get; private set; }

        /// <summary>
        /// 读取保存的用户
        /// </summary>
        public void Load()
        {
            // Replaces the list object, so references taken from UserCacheEntities before Load
            // still point to the old list; a null load result gives an empty list.
            this.UserCacheEntities = XmlFileStore.Load<List<UserCacheEntity>>(XmlFileStore.ConfigPath("UserCache.xml")) ?? new List<UserCacheEntity>();
        }

        /// <summary>
        /// 按用户名找用户
        /// </summary>
        public UserCacheEntity Find(string userName)
        {
            // Comparison is ordinal and case-insensitive, so Alice and ALICE are the same user;
            // returns the first match or null.
            return this.UserCacheEntities.Find(a => string.Equals(a.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 加入或替换同名用户并保存
        /// </summary>
        public void Update(UserCacheEntity user)
        {
            // Replacing removes the old entry and appends the new one, so the user most recently
            // passed to Update is always last.
            UserCacheEntity old = this.Find(user.UserName);
            if (old != null)
            {
                this.UserCacheEntities.Remove(old);
            }
            this.UserCacheEntities.Add(user);
            this.Save();
        }

        /// <summary>
        /// 删除用户并保存
        /// </summary>
        public void Remove(UserCacheEntity user)
        {
            // Removes by reference, since UserCacheEntity does not override Equals; the file is
            // rewritten even when nothing was removed.
            this.UserCacheEntities.Remove(user);
            this.Save();
        }

        private void Save()
        {
            // Writes the whole list on every change.
            XmlFileStore.Save(XmlFileStore.ConfigPath("UserCache.xml"), this.UserCacheEntities);
        }
    }
}
