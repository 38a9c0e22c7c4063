/*
 * Holds a device's phone number and installed-app list. The list object is created once and never
 * replaced, so callers change its contents in place.
 */
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机号码与已安装的应用
    /// </summary>
    public partial class MobileDeviceInfo
    {
        private readonly MyAppInfoList _myAppInfo = new MyAppInfoList();

        /// <summary>
        /// 手机号码（用户填写或报备得到），未知时为空
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// 已安装的应用，读取应用后更新
        /// </summary>
        public MyAppInfoList MyAppInfo
        {
            get { return _myAppInfo; }
        }
    }
}
