using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 把应用移到另一处存储：在手机内存的移到SD卡，在SD卡的移到手机内存
    /// </summary>
    public class MobileAppMoveModel : MMMobileAsynModel<bool>
    {
        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        public MobileAppMoveModel(MMMobileModel mobileModel, AppInfo appInfo)
            : base(mobileModel)
        {
            this.AppInfo = appInfo;
        }

        /// <summary>
        /// 应用（移动成功后其 isInstalledSD 改变）
        /// </summary>
        public AppInfo AppInfo { get; private set; }

        protected override bool Execute()
        {
            bool toSD = !this.AppInfo.isInstalledSD;
            string output = this.Shell("pm move-package " + this.AppInfo.packageName + " " + (toSD ? "external" : "internal")).Trim();
            if (output != "Success")
            {
                throw new CommonException(output.Contains("INSUFFICIENT_STORAGE") ? "AppMove_InsufficientStorage"
                    : output.Contains("MEDIA_UNAVAILABLE") ? "AppMove_NoSDCard" : "AppMove_Failure");
            }
            this.ProgressPercentage = 100;
            this.AppInfo.isInstalledSD = toSD;
            this.MobileModel.MobileBaseinfoModel.StorageEntityModel.ZalsatoExecuteAsyn();
            return true;
        }
    }

    /// <summary>
    /// 卸载应用
    /// </summary>
    public class AppUninstallModel : MMMobileAsynModel<bool>
    {
        private readonly AppInfo _appInfo;

        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        public AppUninstallModel(MMMobileModel mobileModel, AppInfo appInfo)
            : base(mobileModel)
        {
            _appInfo = appInfo;
        }

        protected override bool Execute()
        {
            this.ShellSuccess("pm uninstall " + _appInfo.packageName, "AppUninstall_Failure");
            this.ProgressPercentage = 100;
            this.MobileModel.MobileBaseinfoModel.StorageEntityModel.ZalsatoExecuteAsyn();
            return true;
        }
    }

    /// <summary>
    /// 升级应用到市场上的新版本：取得新版本的安装包，传到手机并覆盖安装
    /// </summary>
    public class AppUpgradeModel : MMMobileAsynModel<bool>
    {
        private readonly AppInfo _appInfo;

        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        public AppUpgradeModel(MMMobileModel mobileModel, AppInfo appInfo)
            : base(mobileModel)
        {
            _appInfo = appInfo;
        }

        protected override bool Execute()
        {
            UpgradeEntity upgrade = _appInfo.UpgradeEntity;
            if (upgrade == null)
            {
                throw new CommonException("AppUpgrade_NoUpgrade");
            }
            byte[] apk = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().MMGetResourceApk(upgrade.ResourceId, MMApplicationModel.Instance.GetAuthInfo());
            if (apk == null)
            {
                throw new CommonException("AppUpgrade_Failure");
            }
            this.ProgressPercentage = 40;
            string remote = "/data/local/tmp/" + _appInfo.packageName + ".apk";
            this.MobileModel.AndroidDevice.PushFile(apk, remote);
            this.ProgressPercentage = 70;
            try
            {
                this.ShellSuccess("pm install -r " + remote, "AppUpgrade_Failure");
            }
            finally
            {
                this.Shell("rm " + remote);
            }
            _appInfo.versionName = upgrade.Version;
            _appInfo.versionCode = upgrade.VersionCode;
            _appInfo.size = (upgrade.Size / 1024.0 / 1024.0).ToString("0.00");
            _appInfo.UpgradeEntity = null;
            this.ProgressPercentage = 100;
            this.MobileModel.MobileBaseinfoModel.StorageEntityModel.ZalsatoExecuteAsyn();
            return true;
        }
    }

    /// <summary>
    /// 从手机取应用的图标，存为程序数据目录 AppIcon 下的文件
    /// </summary>
    public class AppInfoICOModel : MMMobileAsynModel<bool>
    {
        private readonly AppInfo _appInfo;

        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        public AppInfoICOModel(MMMobileModel mobileModel, AppInfo appInfo)
            : base(mobileModel)
        {
            _appInfo = appInfo;
        }

        /// <summary>
        /// 图标文件（取到之前不存在）
        /// </summary>
        public string ICOFilePath
        {
            get { return Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "AppIcon"), _appInfo.packageName + ".png"); }
        }

        protected override bool Execute()
        {
            byte[] icon;
            try
            {
                icon = this.MobileModel.AndroidDevice.PullFile("/data/icons/" + _appInfo.packageName + ".png");
            }
            catch (IOException ex)
            {
                throw new CommonException("AppIcon_NotFound", ex);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(this.ICOFilePath));
            File.WriteAllBytes(this.ICOFilePath, icon);
            return true;
        }
    }
}
