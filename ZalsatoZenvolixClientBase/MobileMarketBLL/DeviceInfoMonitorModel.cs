/*
 * Carries debug-bridge device events into the global mobile manager: a device that appears gets a
 * new MMMobileModel, recorded in AndroidDeviceListModel and added to the manager, and a device
 * that leaves is removed and its socket closed. Init attaches to AndroidManager once. ReConnect
 * replaces each recorded device's model with a fresh one, while DisConnect takes the models out of
 * the manager but keeps them in the list. Unauthorized devices only raise ChangeAddOfflineDevices
 * with one device's info. AndroidDeviceListModel guards its dictionary with a lock and hands out
 * copies.
 */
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
        /// <summary>
        /// Set under the lock in Init; never reset, so later Init calls do nothing.
        /// </summary>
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
            // The lock makes the check and set one step, so two callers cannot both attach the
            // handlers.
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

        /// <summary>
        /// 重新连接调试桥上的手机：以新的手机模型替换各手机的模型
        /// </summary>
        public void ReConnect()
        {
            MobileManagerModel mobileManagerModel = ZenvolixGlobalModel.Instance.MobileManagerModel;
            // GetAll returns a copy, so the Add inside the loop does not change the collection
            // being walked.
            foreach (KeyValuePair<IAndroidDevice, MMMobileModel> item in this.AndroidDevices.GetAll())
            {
                MMMobileModel added = new MMMobileModel(item.Key);
                // Add replaces the entry for the same key, and the old model leaves the manager
                // before the new one joins.
                this.AndroidDevices.Add(item.Key, added);
                mobileManagerModel.RemoveItem(item.Value);
                mobileManagerModel.AddItem(added);
            }
        }

        /// <summary>
        /// 断开调试桥上的手机：从已连接的手机中移除，直到重新连接
        /// </summary>
        public void DisConnect()
        {
            foreach (KeyValuePair<IAndroidDevice, MMMobileModel> item in this.AndroidDevices.GetAll())
            {
                // The entries stay in the list, so ReConnect can later build fresh models for
                // these devices.
                ZenvolixGlobalModel.Instance.MobileManagerModel.RemoveItem(item.Value);
            }
        }

        /// <summary>
        /// 有手机接入，主窗口应到最前
        /// </summary>
        public event EventHandler FormActive;

        private void AndroidManager_AndroidDeviceChanged(object sender, ListElementChangedEventArgs<IAndroidDevice> e)
        {
            MobileManagerModel mobileManagerModel = ZenvolixGlobalModel.Instance.MobileManagerModel;
            if (e.ChangeType == EnumChangeType.Add)
            {
                // 重新开始监视（如切换账号后）时手机再次接入：旧的模型先移除
                foreach (KeyValuePair<IAndroidDevice, MMMobileModel> item in this.AndroidDevices.GetAll())
                {
                    // Matching is by SerialNumber, not by the device key, so an entry under
                    // another device object with the same serial is also dropped; only entries
                    // actually removed from the list are removed from the manager.
                    if (item.Key.SerialNumber == e.Element.SerialNumber && this.AndroidDevices.Remove(item.Key) != null)
                    {
                        mobileManagerModel.RemoveItem(item.Value);
                    }
                }
                MMMobileModel added = new MMMobileModel(e.Element);
                this.AndroidDevices.Add(e.Element, added);
                mobileManagerModel.AddItem(added);
                // Raised after the new model is in the manager.
                if (FormActive != null)
                    FormActive(this, EventArgs.Empty);
                return;
            }
            // Any change type other than Add is handled as a removal; a device not in the list
            // gives null and nothing happens.
            MMMobileModel removed = this.AndroidDevices.Remove(e.Element);
            if (removed != null)
            {
                mobileManagerModel.RemoveItem(removed);
                // The socket is closed only after the model has left the manager.
                removed.SocketModel.Close();
            }
        }

        private void AndroidManager_UnauthorizedDeviceChanged(object sender, ListElementChangedEventArgs<IAndroidDevice> e)
        {
            if (e.ChangeType == EnumChangeType.Add)
            {
                // Removals of unauthorized devices raise nothing.
                this.OnChangeAddOfflineDevices(new CommonEventArgs<List<MobileDeviceInfo>>(new List<MobileDeviceInfo> { new MobileDeviceInfo(e.Element) }));
            }
        }
    }

    /// <summary>
    /// 调试桥上的手机列表，及各手机的模型
    /// </summary>
    public class AndroidDeviceListModel
    {
        private readonly Dictionary<IAndroidDevice, MMMobileModel> _items = new Dictionary<IAndroidDevice, MMMobileModel>();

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

        internal List<KeyValuePair<IAndroidDevice, MMMobileModel>> GetAll()
        {
            lock (_items)
            {
                // The copy is taken under the lock so callers can walk it while the list changes.
                return new List<KeyValuePair<IAndroidDevice, MMMobileModel>>(_items);
            }
        }

        internal void Add(IAndroidDevice device, MMMobileModel mobile)
        {
            lock (_items)
            {
                // The indexer replaces an existing entry instead of failing on a duplicate key.
                _items[device] = mobile;
            }
        }

        /// <summary>
        /// 移除手机，返回其模型；不在列表中时为null
        /// </summary>
        internal MMMobileModel Remove(IAndroidDevice device)
        {
            lock (_items)
            {
                MMMobileModel mobile;
                // Lookup and removal share one lock, so the model returned is the one removed.
                if (!_items.TryGetValue(device, out mobile))
                {
                    return null;
                }
                _items.Remove(device);
                return mobile;
            }
        }
    }
}
