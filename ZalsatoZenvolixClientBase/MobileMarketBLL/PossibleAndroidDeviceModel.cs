/*
 * Singleton that turns the Android manager's USB device changes into two events, one for a device
 * added and one for a device removed. Init must be called before any events arrive: it subscribes
 * to the manager and then reports each device already connected as an addition. The events carry
 * no device details.
 */
using System;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Hardware;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 可能是安卓手机的USB设备：USB上出现或离开一部手机时引发事件
    /// </summary>
    public class PossibleAndroidDeviceModel
    {
        private static readonly PossibleAndroidDeviceModel _instance = new PossibleAndroidDeviceModel();
        /// <summary>
        /// Set once under the lock; later Init calls return at once.
        /// </summary>
        private bool _isInit;

        private PossibleAndroidDeviceModel()
        {
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static PossibleAndroidDeviceModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 出现了可能是安卓手机的设备
        /// </summary>
        public event EventHandler OnAddPossibleAndroidDevice;

        /// <summary>
        /// 可能是安卓手机的设备离开了
        /// </summary>
        public event EventHandler OnRemovePossibleAndroidDevice;

        /// <summary>
        /// 开始监视，已在USB上的设备各引发一次 OnAddPossibleAndroidDevice（只第一次调用有效）
        /// </summary>
        public void Init()
        {
            // The lock makes the check and the set one step, so two threads calling Init together
            // subscribe only once.
            lock (this)
            {
                if (_isInit)
                {
                    return;
                }
                _isInit = true;
            }
            // Subscribing before listing the devices already present means a device plugged in
            // between the two steps is not missed.
            AndroidManager.Instance.UsbDeviceChanged += AndroidManager_UsbDeviceChanged;
            foreach (IUsbDevice device in AndroidManager.Instance.GetUsbDevices())
            {
                this.AndroidManager_UsbDeviceChanged(this, new ListElementChangedEventArgs<IUsbDevice>(EnumChangeType.Add, device));
            }
        }

        private void AndroidManager_UsbDeviceChanged(object sender, ListElementChangedEventArgs<IUsbDevice> e)
        {
            // Add raises the add event; every other change type is treated as a removal.
            EventHandler handler = e.ChangeType == EnumChangeType.Add ? OnAddPossibleAndroidDevice : OnRemovePossibleAndroidDevice;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
