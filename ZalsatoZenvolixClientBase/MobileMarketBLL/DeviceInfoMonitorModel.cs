using System;
using System.Collections.Generic;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 数据线连接的手机的监视：手机进入调试桥时加入已连接的手机，离开时移除；拒绝授权的手机
    /// 引发 ChangeAddOfflineDevices
    /// </summary>
    public class DeviceInfoMonitorModel
    {
        private readonly Dictionary<IAndroidDevice, MMMobileModel> _mobiles = new Dictionary<IAndroidDevice, MMMobileModel>();
        private bool _isInit;

        /// <summary>
        /// 以空列表创建
        /// </summary>
        public DeviceInfoMonitorModel()
        {
            this.AndroidDevices = new AndroidDeviceListModel();
        }

        /// <summary>
        /// 调试桥上的手机
        /// </summary>
        public AndroidDeviceListModel AndroidDevices { get; private set; }

        /// <summary>
        /// 有手机未授权（离线）
        /// </summary>
        public event EventHandler<CommonEventArgs<List<MobileDeviceInfo>>> ChangeAddOfflineDevices;
        protected virtual void OnChangeAddOfflineDevices(CommonEventArgs<List<MobileDeviceInfo>> e)
        {
            if (ChangeAddOfflineDevices != null)
                ChangeAddOfflineDevices(this, e);
        }

        /// <summary>
        /// 开始监视（只第一次调用有效）
        /// </summary>
        public void Init()
        {
            lock (this)
            {
                if (_isInit)
                {
                    return;
                }
                _isInit = true;
            }
            AndroidManager.Instance.AndroidDeviceChanged += AndroidManager_AndroidDeviceChanged;
            AndroidManager.Instance.UnauthorizedDeviceChanged += AndroidManager_UnauthorizedDeviceChanged;
        }

        private void AndroidManager_AndroidDeviceChanged(object sender, ListElementChangedEventArgs<IAndroidDevice> e)
        {
            MobileManagerModel mobileManagerModel = ZenvolixGlobalModel.Instance.MobileManagerModel;
            MMMobileModel mobile;
            if (e.ChangeType == EnumChangeType.Add)
            {
                mobile = new MMMobileModel(e.Element);
                lock (_mobiles)
                {
                    _mobiles[e.Element] = mobile;
                }
                this.AndroidDevices.Add(e.Element);
                mobileManagerModel.AddItem(mobile);
                return;
            }
            lock (_mobiles)
            {
                if (!_mobiles.TryGetValue(e.Element, out mobile))
                {
                    return;
                }
                _mobiles.Remove(e.Element);
            }
            this.AndroidDevices.Remove(e.Element);
            mobileManagerModel.RemoveItem(mobile);
            mobile.SocketModel.Close();
        }

        private void AndroidManager_UnauthorizedDeviceChanged(object sender, ListElementChangedEventArgs<IAndroidDevice> e)
        {
            if (e.ChangeType == EnumChangeType.Add)
            {
                this.OnChangeAddOfflineDevices(new CommonEventArgs<List<MobileDeviceInfo>>(new List<MobileDeviceInfo> { new MobileDeviceInfo(e.Element) }));
            }
        }
    }

    /// <summary>
    /// 调试桥上的手机列表
    /// </summary>
    public class AndroidDeviceListModel
    {
        private readonly List<IAndroidDevice> _items = new List<IAndroidDevice>();

        /// <summary>
        /// 手机数
        /// </summary>
        public int ItemCount
        {
            get
            {
                lock (_items)
                {
                    return _items.Count;
                }
            }
        }

        internal void Add(IAndroidDevice device)
        {
            lock (_items)
            {
                _items.Add(device);
            }
        }

        internal void Remove(IAndroidDevice device)
        {
            lock (_items)
            {
                _items.Remove(device);
            }
        }
    }
}
