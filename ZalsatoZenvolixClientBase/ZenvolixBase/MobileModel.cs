using Zalsato.Android;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机模型的基类
    /// </summary>
    public abstract class MobileModel : IMobileModel
    {
        /// <summary>
        /// 以手机设备创建
        /// </summary>
        protected MobileModel(IAndroidDevice androidDevice)
        {
            this.AndroidDevice = androidDevice;
            this.MobileAppInfoModel = new MobileAppInfoModel(this);
        }

        /// <summary>
        /// 手机设备
        /// </summary>
        public IAndroidDevice AndroidDevice { get; private set; }

        /// <summary>
        /// 手机应用信息
        /// </summary>
        public MobileAppInfoModel MobileAppInfoModel { get; private set; }
    }
}
