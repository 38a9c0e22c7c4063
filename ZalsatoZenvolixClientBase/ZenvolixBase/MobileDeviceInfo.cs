/*
 * Describes one connected phone by model, brand, IMEI and battery, all read from an
 * IAndroidDevice. A wireless connection arrives as a socket and is wrapped in an
 * AgentAndroidDevice, so both constructors end up with the same kind of device. Load fills every
 * property from a single GetDeviceInfo call. It raises ChangeIMEI only when the IMEI differs from
 * the one held before.
 */
using System;
using System.Net.Sockets;
using Zalsato.Android;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机的设备信息：型号、品牌、IMEI、电量
    /// </summary>
    public partial class MobileDeviceInfo
    {
        /// <summary>
        /// 读取数据线连接的手机
        /// </summary>
        public MobileDeviceInfo(IAndroidDevice androidDevice)
        {
            this.AndroidDevice = androidDevice;
        }

        /// <summary>
        /// 读取经手机助手的连接（无线连接）到达的手机
        /// </summary>
        public MobileDeviceInfo(Socket socket)
            : this(new AgentAndroidDevice(socket))
        {
        }

        /// <summary>
        /// 手机设备
        /// </summary>
        public IAndroidDevice AndroidDevice { get; private set; }

        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; private set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; private set; }

        /// <summary>
        /// IMEI，读不到时为空
        /// </summary>
        public string IMEI { get; private set; }

        /// <summary>
        /// IMEI 改变（读取设备信息时）
        /// </summary>
        public event EventHandler<CommonEventArgs<string>> ChangeIMEI;

        /// <summary>
        /// 电量（百分比）
        /// </summary>
        public int Batteryinfo { get; private set; }

        /// <summary>
        /// 从手机读取信息
        /// </summary>
        public void Load()
        {
            AndroidDeviceInfo info = this.AndroidDevice.GetDeviceInfo();
            this.Model = info.Model;
            this.Brand = info.Brand;
            // The comparison is made before the assignment. On the first Load, IMEI is still null,
            // so a non-null IMEI counts as a change and a null one does not.
            bool imeiChanged = this.IMEI != info.IMEI;
            this.IMEI = info.IMEI;
            this.Batteryinfo = info.Battery;
            // The event is raised only after every property has been set, so handlers see the
            // complete new values.
            if (imeiChanged && ChangeIMEI != null)
            {
                ChangeIMEI(this, new CommonEventArgs<string>(info.IMEI));
            }
        }
    }
}
