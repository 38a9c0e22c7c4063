/*
 * Keeps the last storage reading and battery level handed in from outside, and raises an event for
 * each setting. While no storage reading has been set, the storage getter asks the device instead.
 */
using System;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    public partial class MobileDeviceInfo
    {
        private StorageEntity _storageEntity;

        /// <summary>
        /// 存储空间：最近一次读取（SetStorageEntity）的结果；还未读取时向手机询问
        /// </summary>
        public StorageEntity StorageEntity
        {
            // Until SetStorageEntity runs, each get makes a new device call and keeps nothing.
            // Passing null to SetStorageEntity returns the getter to this device query.
            get { return _storageEntity ?? StorageEntity.FromDeviceInfo(this.AndroidDevice.GetDeviceInfo()); }
            private set { _storageEntity = value; }
        }

        /// <summary>
        /// 存储空间改变
        /// </summary>
        public event EventHandler<CommonEventArgs<StorageEntity>> ChangeStorageEntity;

        /// <summary>
        /// 读到了电量
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangeBatteryinfo;

        /// <summary>
        /// 设置存储空间并引发 ChangeStorageEntity
        /// </summary>
        public void SetStorageEntity(StorageEntity storageEntity)
        {
            // The value is stored before the event is raised, so handlers that read StorageEntity
            // see the new value. The event fires even when the value is the same as before.
            this.StorageEntity = storageEntity;
            if (ChangeStorageEntity != null)
                ChangeStorageEntity(this, new CommonEventArgs<StorageEntity>(storageEntity));
        }

        /// <summary>
        /// 设置读到的电量并引发 ChangeBatteryinfo
        /// </summary>
        public void SetBatteryinfo(int batteryinfo)
        {
            // As with storage, the value is stored before the event. Unlike the IMEI in Load, no
            // check is made for a changed value.
            this.Batteryinfo = batteryinfo;
            if (ChangeBatteryinfo != null)
                ChangeBatteryinfo(this, new CommonEventArgs<int>(batteryinfo));
        }
    }
}
