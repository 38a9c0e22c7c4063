/*
 * Lists a phone's installed apps. Package name alone identifies an app, so installing a new
 * version replaces the old entry.
 */
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机上已安装的应用，以包名区分；读取应用后整体更新，安装时加入
    /// </summary>
    public class MyAppInfoList : ManagerModel<AppInfo>
    {
        /// <summary>
        /// 手机报告的应用转为应用信息
        /// </summary>
        public static AppInfo ToAppInfo(AndroidPackageInfo package)
        {
            // Size is converted from bytes to megabytes as text with two decimals. For example,
            // 5242880 / 1024 / 1024 = 5 gives "5.00".
            return new AppInfo
            {
                packageName = package.PackageName,
                appName = package.AppName,
                versionName = package.VersionName,
                versionCode = package.VersionCode,
                size = (package.Size / 1024.0 / 1024.0).ToString("0.00"),
                isInstalledSD = package.InstalledOnSD
            };
        }

        /// <summary>
        /// 加入安装的应用，替换同一包名的旧版本
        /// </summary>
        public void AddOrReplace(AppInfo app)
        {
            // Removal uses IsSame, so any entry with the same package name is dropped first. A new
            // package name is simply added.
            this.RemoveItem(app);
            this.AddItem(app);
        }

        /// <summary>
        /// Two versions of one app count as the same item here.
        /// </summary>
        protected override bool IsSame(AppInfo item, AppInfo other)
        {
            return item.packageName == other.packageName;
        }
    }
}
