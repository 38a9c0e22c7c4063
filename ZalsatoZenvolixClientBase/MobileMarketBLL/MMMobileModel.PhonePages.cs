/*
 * Gives each phone its page-level sub-models, each created on first access with LazyInitializer
 * and bound to this phone. It also holds a display name and one shared UI model per installed app.
 * MobileName falls back to the device model until a name is set internally, and raises
 * ChangeMobileName when the stored name changes. GetAppInfoUIModel caches one AppInfoUIModel per
 * AppInfo, so every page works on the same object.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    public partial class MMMobileModel
    {
        /// <summary>
        /// Keyed by AppInfo using its own equality; the dictionary also serves as the lock object
        /// for lookup and insert.
        /// </summary>
        private readonly Dictionary<AppInfo, AppInfoUIModel> _appInfoUIModels = new Dictionary<AppInfo, AppInfoUIModel>();
        private string _mobileName;
        private MobileBaseinfoModel _mobileBaseinfoModel;
        private SMSInitModel _smsInitModel;
        private ContactInitModel _contactInitModel;
        private ScanFileModel _scanFileModel;
        private ScreenshotModel _screenshotModel;
        private MemoryCleanModel _memoryCleanModel;
        private MemoryCleanInfoModel _memoryCleanInfoModel;
        private AppMD5Model _appMD5Model;
        private MobileMusicUIManageModel _mobileMusicUI;

        /// <summary>
        /// 手机名（型号），读取基本信息后可能改变
        /// </summary>
        public string MobileName
        {
            // Example: with no name set and device model X1, MobileName reads X1. Setting X1 still
            // raises ChangeMobileName once, because the stored field goes from null to X1.
            get { return _mobileName ?? this.MMMobileDeviceInfo.Model; }
            internal set
            {
                // Setting the value already stored returns early, so the event fires only when the
                // field actually changes. Setting null makes the getter fall back to the device
                // model.
                if (_mobileName == value)
                {
                    return;
                }
                _mobileName = value;
                if (ChangeMobileName != null)
                    ChangeMobileName(this, new CommonEventArgs<string>(value));
            }
        }

        /// <summary>
        /// 手机名改变
        /// </summary>
        public event EventHandler<CommonEventArgs<string>> ChangeMobileName;

        /// <summary>
        /// 连接手机（同 MMobileConnectModel）
        /// </summary>
        public MMobileConnectModel MobileConnectModel
        {
            // Returns the same instance as MMobileConnectModel, which is created in the
            // constructor.
            get { return this.MMobileConnectModel; }
        }

        /// <summary>
        /// 读取基本信息：电量、存储空间、运行内存
        /// </summary>
        public MobileBaseinfoModel MobileBaseinfoModel
        {
            // EnsureInitialized stores one instance per phone even under concurrent first access;
            // each lazy property below uses the same pattern.
            get { return LazyInitializer.EnsureInitialized(ref _mobileBaseinfoModel, () => new MobileBaseinfoModel(this)); }
        }

        /// <summary>
        /// 读取短信数
        /// </summary>
        public SMSInitModel SMSInitModel
        {
            get { return LazyInitializer.EnsureInitialized(ref _smsInitModel, () => new SMSInitModel(this)); }
        }

        /// <summary>
        /// 读取联系人数
        /// </summary>
        public ContactInitModel ContactInitModel
        {
            get { return LazyInitializer.EnsureInitialized(ref _contactInitModel, () => new ContactInitModel(this)); }
        }

        /// <summary>
        /// 检索手机上的图片、音乐、视频和图书
        /// </summary>
        public ScanFileModel ScanFileModel
        {
            get { return LazyInitializer.EnsureInitialized(ref _scanFileModel, () => new ScanFileModel(this)); }
        }

        /// <summary>
        /// 手机截屏
        /// </summary>
        public ScreenshotModel ScreenshotModel
        {
            get { return LazyInitializer.EnsureInitialized(ref _screenshotModel, () => new ScreenshotModel(this)); }
        }

        /// <summary>
        /// 清理运行内存
        /// </summary>
        public MemoryCleanModel MemoryCleanModel
        {
            get { return LazyInitializer.EnsureInitialized(ref _memoryCleanModel, () => new MemoryCleanModel(this)); }
        }

        /// <summary>
        /// 读取运行内存和运行中的应用数
        /// </summary>
        public MemoryCleanInfoModel MemoryCleanInfoModel
        {
            get { return LazyInitializer.EnsureInitialized(ref _memoryCleanInfoModel, () => new MemoryCleanInfoModel(this)); }
        }

        /// <summary>
        /// 扫描可疑应用
        /// </summary>
        public AppMD5Model AppMD5Model
        {
            get { return LazyInitializer.EnsureInitialized(ref _appMD5Model, () => new AppMD5Model(this)); }
        }

        /// <summary>
        /// 手机上的音乐
        /// </summary>
        public MobileMusicUIManageModel MobileMusicUI
        {
            get { return LazyInitializer.EnsureInitialized(ref _mobileMusicUI, () => new MobileMusicUIManageModel(this)); }
        }

        /// <summary>
        /// 是否已向市场查过应用的新版本
        /// </summary>
        internal bool IsUpgradeChecked { get; set; }

        /// <summary>
        /// 手机上一个应用的界面模型（每个应用一个，各页面共用）
        /// </summary>
        public AppInfoUIModel GetAppInfoUIModel(AppInfo appInfo)
        {
            lock (_appInfoUIModels)
            {
                AppInfoUIModel model;
                // Lookup and insert run under one lock, so two pages asking together for the same
                // app get the same model.
                if (!_appInfoUIModels.TryGetValue(appInfo, out model))
                {
                    model = new AppInfoUIModel(this, appInfo);
                    _appInfoUIModels[appInfo] = model;
                }
                return model;
            }
        }
    }
}
