/*
 * Builds the proxy object for downloads from the saved proxy settings.
 */
using System.Net;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 下载图片与文件时所用的代理
    /// </summary>
    public partial class WebProxyModel
    {
        /// <summary>
        /// 设置了 HTTP 代理时返回它（带用户名与密码，本机地址不经代理），否则为null
        /// </summary>
        public IWebProxy CreateInstance()
        {
            if (this.WebProxyType != WebProxyType.Manual || string.IsNullOrEmpty(this.Server))
            {
                return null;
            }
            WebProxy proxy = new WebProxy("http://" + this.Server + ":" + this.Port) { BypassProxyOnLocal = true };
            if (!string.IsNullOrEmpty(this.UserName))
            {
                proxy.Credentials = new NetworkCredential(this.UserName, this.Password, this.Domain);
            }
            return proxy;
        }
    }
}
