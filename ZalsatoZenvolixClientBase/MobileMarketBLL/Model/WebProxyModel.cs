/*
 * Stores the proxy settings as XML in the config folder with the password encrypted, and sets the
 * default proxy for the program's web requests. In the enum, None and NoProxy share the value 0,
 * so they compare equal. WebProxyModel loads itself, falling back to defaults when nothing is
 * read, and saves itself whole; the other part of the partial class turns it into a proxy object.
 * WebBrowserProxyModel sets the process-wide WebRequest default from a host:port string.
 */
using System.Net;
using System.Xml.Serialization;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 代理类型；数值即代理设置窗口下拉框的序号
    /// </summary>
    public enum WebProxyType
    {
        /// <summary>从未设置，即不使用代理</summary>
        None = 0,
        /// <summary>不使用代理</summary>
        NoProxy = 0,
        /// <summary>HTTP 代理</summary>
        Manual = 1
    }

    /// <summary>
    /// 代理设置，保存在 Config\WebProxy.xml，密码加密保存
    /// </summary>
    [XmlRoot("WebProxy")]
    public partial class WebProxyModel
    {
        public WebProxyModel()
        {
            // Default for settings that were never saved; it counts as no proxy.
            this.WebProxyType = WebProxyType.None;
        }

        /// <summary>代理类型</summary>
        public WebProxyType WebProxyType { get; set; }
        /// <summary>服务器地址</summary>
        public string Server { get; set; }
        /// <summary>端口</summary>
        public string Port { get; set; }
        /// <summary>域</summary>
        public string Domain { get; set; }
        /// <summary>用户名</summary>
        public string UserName { get; set; }

        /// <summary>加密的密码</summary>
        [XmlElement("Password")]
        public string EncryptedPassword { get; set; }

        /// <summary>密码</summary>
        [XmlIgnore]
        public string Password
        {
            // Not serialized; reading decrypts and writing encrypts, and null or empty is stored
            // and returned as an empty string.
            get { return string.IsNullOrEmpty(this.EncryptedPassword) ? string.Empty : CommonUtility.Decrypt(this.EncryptedPassword); }
            set { this.EncryptedPassword = string.IsNullOrEmpty(value) ? string.Empty : CommonUtility.Encrypt(value); }
        }

        /// <summary>
        /// 读取保存的代理设置
        /// </summary>
        public static WebProxyModel Load()
        {
            // A null load result, such as when no file exists yet, gives a new model of type None.
            return XmlFileStore.Load<WebProxyModel>(XmlFileStore.ConfigPath("WebProxy.xml")) ?? new WebProxyModel();
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            XmlFileStore.Save(XmlFileStore.ConfigPath("WebProxy.xml"), this);
        }
    }

    /// <summary>
    /// 程序发出的网络请求所用的代理
    /// </summary>
    public static class WebBrowserProxyModel
    {
        /// <summary>
        /// 设置代理 "服务器:端口"；null 或没有服务器时不用代理
        /// </summary>
        public static void SetProxy(string proxy)
        {
            if (string.IsNullOrEmpty(proxy) || proxy.StartsWith(":"))
            {
                WebRequest.DefaultWebProxy = null;
            }
            else
            {
                WebRequest.DefaultWebProxy = new WebProxy("http://" + proxy);
            }
        }
    }
}
