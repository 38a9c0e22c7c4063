using System.Collections.Generic;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 读取手机的应用信息
    /// </summary>
    public class MobileAppInfoModel : ZalsatoExecuteAsynModel<bool>
    {
        public MobileAppInfoModel(MobileModel mobileModel)
        {
            this.MyAppInfoModel = new MyAppInfoModel(mobileModel);
        }

        /// <summary>
        /// 已安装的应用
        /// </summary>
        public MyAppInfoModel MyAppInfoModel { get; private set; }

        protected override bool Execute()
        {
            this.MyAppInfoModel.ZalsatoExecute();
            return this.MyAppInfoModel.ModelState == CommonState.Completed;
        }
    }

    /// <summary>
    /// 读取手机上已安装的应用
    /// </summary>
    public class MyAppInfoModel : ZalsatoExecuteAsynModel<List<AppInfo>>
    {
        private readonly MobileModel _mobileModel;

        public MyAppInfoModel(MobileModel mobileModel)
        {
            _mobileModel = mobileModel;
        }

        protected override List<AppInfo> Execute()
        {
            List<AppInfo> apps = new List<AppInfo>();
            foreach (AndroidPackageInfo package in _mobileModel.AndroidDevice.GetPackages())
            {
                apps.Add(new AppInfo
                {
                    packageName = package.PackageName,
                    appName = package.AppName,
                    versionName = package.VersionName,
                    versionCode = package.VersionCode,
                    size = (package.Size / 1024.0 / 1024.0).ToString("0.00"),
                    isInstalledSD = package.InstalledOnSD
                });
            }
            _mobileModel.MobileDeviceInfo.MyAppInfo.Reset(apps);
            return apps;
        }
    }
}
