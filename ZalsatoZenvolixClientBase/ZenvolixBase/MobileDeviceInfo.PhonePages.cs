using System;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    public partial class MobileDeviceInfo
    {
        private readonly ListManagerModel<AppInfo> _myAppInfo = new ListManagerModel<AppInfo>();

        /// <summary>
        /// 手机号码（用户填写或报备得到）
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// 手机上已安装的应用
        /// </summary>
        public ListManagerModel<AppInfo> MyAppInfo
        {
            get { return _myAppInfo; }
        }

        /// <summary>
        /// 存储空间，未读取时为null
        /// </summary>
        public StorageEntity StorageEntity { get; private set; }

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
            this.StorageEntity = storageEntity;
            if (ChangeStorageEntity != null)
                ChangeStorageEntity(this, new CommonEventArgs<StorageEntity>(storageEntity));
        }

        /// <summary>
        /// 设置读到的电量并引发 ChangeBatteryinfo
        /// </summary>
        public void SetBatteryinfo(int batteryinfo)
        {
            this.Batteryinfo = batteryinfo;
            if (ChangeBatteryinfo != null)
                ChangeBatteryinfo(this, new CommonEventArgs<int>(batteryinfo));
        }
    }
}
