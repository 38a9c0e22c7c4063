using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机号码、存储卡与已安装的应用
    /// </summary>
    public partial class MobileDeviceInfo
    {
        private readonly MyAppInfoList _myAppInfo = new MyAppInfoList();

        /// <summary>
        /// 手机号码，未知时为空
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// 存储卡的情况，每次读取时向手机询问
        /// </summary>
        public StorageEntity StorageEntity
        {
            get { return StorageEntity.FromDevice(this.AndroidDevice.GetDeviceInfo()); }
        }

        /// <summary>
        /// 已安装的应用，读取应用后更新
        /// </summary>
        public MyAppInfoList MyAppInfo
        {
            get { return _myAppInfo; }
        }
    }
}
