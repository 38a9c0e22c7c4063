/*
 * Gives a phone model access to the phone's personal data by casting its device to
 * IAndroidPhoneData. Each subclass supplies the device info.
 */
using Zalsato.Android;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机的设备信息与个人数据（联系人、短信、文件）
    /// </summary>
    public abstract partial class MobileModel
    {
        /// <summary>
        /// 设备信息
        /// </summary>
        public abstract MobileDeviceInfo MobileDeviceInfo { get; }

        /// <summary>
        /// 手机的个人数据；手机不提供时抛出 CommonException("Backup_MobileNotSupported")
        /// </summary>
        public IAndroidPhoneData PhoneData
        {
            get
            {
                // The cast is checked on every get. A device without the interface throws
                // CommonException with the key "Backup_MobileNotSupported" each time PhoneData is
                // read.
                IAndroidPhoneData data = this.AndroidDevice as IAndroidPhoneData;
                if (data == null)
                {
                    throw new CommonException("Backup_MobileNotSupported");
                }
                return data;
            }
        }
    }
}
