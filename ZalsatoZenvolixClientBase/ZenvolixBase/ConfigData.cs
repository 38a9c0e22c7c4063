using System.Xml.Serialization;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 程序设置，读自 Config\ConfigData.xml
    /// </summary>
    [XmlRoot("ConfigData")]
    public partial class ConfigData
    {
        /// <summary>
        /// 程序版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 服务地址
        /// </summary>
        public string ServiceBaseUrl { get; set; }

        /// <summary>
        /// Web 服务的相对地址
        /// </summary>
        public string WsUrl { get; set; }

        /// <summary>
        /// 本机的地址
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// 手机替身：虚拟手机所在的目录（空为默认的 stubs\phones）
        /// </summary>
        public string PhonesFolder { get; set; }

        /// <summary>
        /// 手机替身：占用调试桥的程序的进程名（空为没有）
        /// </summary>
        public string AdbConflictProcessName { get; set; }

        /// <summary>
        /// 登录信息，读写 Config\UserLoginInfo.xml
        /// </summary>
        [XmlIgnore]
        public UserLoginInfo UserLoginInfo { get; set; }

        /// <summary>
        /// 读取设置
        /// </summary>
        public static ConfigData Load()
        {
            return Load<ConfigData>();
        }

        /// <summary>
        /// 以设置类型 T 读取设置
        /// </summary>
        public static T Load<T>() where T : ConfigData, new()
        {
            T configData = XmlFileStore.Load<T>(XmlFileStore.ConfigPath("ConfigData.xml")) ?? new T();
            configData.UserLoginInfo = XmlFileStore.Load<UserLoginInfo>(XmlFileStore.ConfigPath("UserLoginInfo.xml")) ?? new UserLoginInfo();
            return configData;
        }
    }

    /// <summary>
    /// 上次登录的信息，保存在 Config\UserLoginInfo.xml，密码加密保存
    /// </summary>
    [XmlRoot("UserLoginInfo")]
    public class UserLoginInfo
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 加密的密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 是否记住密码
        /// </summary>
        public bool IsSave { get; set; }

        /// <summary>
        /// 是否自动登录
        /// </summary>
        public bool IsAutoLogin { get; set; }

        /// <summary>
        /// 保存用户名
        /// </summary>
        public void SetOriginName(string name)
        {
            this.Name = name;
            this.Save();
        }

        /// <summary>
        /// 加密保存密码
        /// </summary>
        public void SetOriginPassword(string password)
        {
            this.Password = string.IsNullOrEmpty(password) ? string.Empty : CommonUtility.Encrypt(password);
            this.Save();
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            XmlFileStore.Save(XmlFileStore.ConfigPath("UserLoginInfo.xml"), this);
        }
    }
}
