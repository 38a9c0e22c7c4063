/*
 * Operations on one installed app of a connected phone, each run as an asynchronous model whose
 * Execute returns true or throws CommonException with a string-table code. Move, uninstall and
 * upgrade use Android package manager commands through the base class's shell helpers. They change
 * the shared AppInfo only after the command succeeds, then start a storage refresh of the phone
 * without waiting for it. The icon model copies the app's icon file from the phone into the
 * program's AppIcon folder.
 */
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 对手机上一个应用执行的异步模型
    /// </summary>
    public abstract class MMAppAsynModel : MMMobileAsynModel<bool>
    {
        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        protected MMAppAsynModel(MMMobileModel mobileModel, AppInfo appInfo)
            : base(mobileModel)
        {
            // Successful operations change this same AppInfo object, which the caller also holds,
            // in place.
            this.AppInfo = appInfo;
        }

        /// <summary>
        /// 应用（操作成功后随之改变）
        /// </summary>
        public AppInfo AppInfo { get; private set; }
    }

    /// <summary>
    /// 把应用移到另一处存储：在手机内存的移到SD卡，在SD卡的移到手机内存
    /// </summary>
    public class MobileAppMoveModel : MMAppAsynModel
    {
        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        public MobileAppMoveModel(MMMobileModel mobileModel, AppInfo appInfo)
            : base(mobileModel, appInfo)
        {
        }

        protected override bool Execute()
        {
            // The direction comes from the current location: an app on the SD card goes to
            // internal storage, any other app goes to external storage.
            bool toSD = !this.AppInfo.isInstalledSD;
            string output = this.Shell("pm move-package " + this.AppInfo.packageName + " " + (toSD ? "external" : "internal")).Trim();
            // Only the exact trimmed output "Success" counts as success; anything else throws.
            if (output != "Success")
            {
                // The first matching marker picks the code. Output containing both
                // INSUFFICIENT_STORAGE and MEDIA_UNAVAILABLE therefore reports insufficient
                // storage.
                throw new CommonException(output.Contains("INSUFFICIENT_STORAGE") ? "AppMove_InsufficientStorage"
                    : output.Contains("MEDIA_UNAVAILABLE") ? "AppMove_NoSDCard" : "AppMove_Failure");
            }
            this.ProgressPercentage = 100;
            // AppInfo changes only after success, so a failed move leaves it as it was.
            this.AppInfo.isInstalledSD = toSD;
            // The refresh is queued, not awaited, so this Execute returns before the storage
            // figures are updated.
            this.MobileModel.MobileBaseinfoModel.StorageEntityModel.ZalsatoExecuteAsyn();
            return true;
        }
    }

    /// <summary>
    /// 卸载应用
    /// </summary>
    public class AppUninstallModel : MMAppAsynModel
    {
        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        public AppUninstallModel(MMMobileModel mobileModel, AppInfo appInfo)
            : base(mobileModel, appInfo)
        {
        }

        protected override bool Execute()
        {
            this.ShellSuccess("pm uninstall " + this.AppInfo.packageName, "AppUninstall_Failure");
            this.ProgressPercentage = 100;
            this.MobileModel.MobileBaseinfoModel.StorageEntityModel.ZalsatoExecuteAsyn();
            return true;
        }
    }

    /// <summary>
    /// 升级应用到市场上的新版本：取得新版本的安装包，传到手机并覆盖安装
    /// </summary>
    public class AppUpgradeModel : MMAppAsynModel
    {
        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        public AppUpgradeModel(MMMobileModel mobileModel, AppInfo appInfo)
            : base(mobileModel, appInfo)
        {
        }

        protected override bool Execute()
        {
            // Only an app with a pending market version can be upgraded.
            UpgradeEntity upgrade = this.AppInfo.UpgradeEntity;
            if (upgrade == null)
            {
                throw new CommonException("AppUpgrade_NoUpgrade");
            }
            // The whole package is fetched into memory, using the user's auth info, before
            // anything touches the phone.
            byte[] apk = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().MMGetResourceApk(upgrade.ResourceId, MMApplicationModel.Instance.GetAuthInfo());
            if (apk == null)
            {
                throw new CommonException("AppUpgrade_Failure");
            }
            this.ProgressPercentage = 40;
            // The package goes to the phone's temporary directory under the package's name.
            string remote = "/data/local/tmp/" + this.AppInfo.packageName + ".apk";
            string local = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(local, apk);
                this.MobileModel.AndroidDevice.PushFile(local, remote);
            }
            finally
            {
                // The local temp file is deleted whether or not the push succeeded.
                File.Delete(local);
            }
            this.ProgressPercentage = 70;
            try
            {
                // The -r flag reinstalls over the existing app and keeps its data.
                this.ShellSuccess("pm install -r " + remote, "AppUpgrade_Failure");
            }
            finally
            {
                // The pushed package is removed from the phone even when installation fails.
                this.Shell("rm " + remote);
            }
            this.AppInfo.versionName = upgrade.Version;
            this.AppInfo.versionCode = upgrade.VersionCode;
            // The size in bytes becomes megabytes with two decimals, formatted in the current
            // culture. For example, 5,242,880 bytes gives "5.00".
            this.AppInfo.size = (upgrade.Size / 1024.0 / 1024.0).ToString("0.00");
            this.AppInfo.UpgradeEntity = null;
            this.ProgressPercentage = 100;
            this.MobileModel.MobileBaseinfoModel.StorageEntityModel.ZalsatoExecuteAsyn();
            return true;
        }
    }

    /// <summary>
    /// 从手机取应用的图标，存为程序数据目录 AppIcon 下的文件
    /// </summary>
    public class AppInfoICOModel : MMAppAsynModel
    {
        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        public AppInfoICOModel(MMMobileModel mobileModel, AppInfo appInfo)
            : base(mobileModel, appInfo)
        {
        }

        /// <summary>
        /// 图标文件（取到之前不存在）
        /// </summary>
        public string ICOFilePath
        {
            get { return Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "AppIcon"), this.AppInfo.packageName + ".png"); }
        }

        protected override bool Execute()
        {
            // The AppIcon folder is created first so the pull has a destination.
            Directory.CreateDirectory(Path.GetDirectoryName(this.ICOFilePath));
            try
            {
                this.MobileModel.AndroidDevice.PullFile("/data/icons/" + this.AppInfo.packageName + ".png", this.ICOFilePath);
            }
            catch (IOException ex)
            {
                // Only IOException becomes AppIcon_NotFound; other exceptions propagate unchanged.
                throw new CommonException("AppIcon_NotFound", ex);
            }
            return true;
        }
    }
}
