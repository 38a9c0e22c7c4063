/*
 * Reads the apps installed on a phone. `MobileAppInfoModel` runs an inner `MyAppInfoModel` inside
 * its own `Execute` and reports success as a bool. `MyAppInfoModel` converts each package the
 * device lists and, on error-free completion, replaces the device info's installed-app list.
 */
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
            // The inner model is created once here and reused on every execution.
            this.MyAppInfoModel = new MyAppInfoModel(mobileModel);
        }

        /// <summary>
        /// 已安装的应用
        /// </summary>
        public MyAppInfoModel MyAppInfoModel { get; private set; }

        protected override bool Execute()
        {
            this.MyAppInfoModel.ZalsatoExecute();
            // Succeeds only if the inner model's state is Completed after the call.
            return this.MyAppInfoModel.ModelState == CommonState.Completed;
        }
    }

    /// <summary>
    /// 读取手机上已安装的应用，读到后更新设备信息中的已安装应用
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
            // Each package the device reports is converted in order; there is no filtering.
            foreach (AndroidPackageInfo package in _mobileModel.AndroidDevice.GetPackages())
            {
                apps.Add(MyAppInfoList.ToAppInfo(package));
            }
            return apps;
        }

        /// <summary>
        /// 读取完成后（状态已为完成）才更新已安装应用，使它引发的搜索能向市场查询新版本
        /// </summary>
        protected override void OnZalsatoExecuteAsynCompleted(CommonEventArgs<List<AppInfo>> e)
        {
            // A failed read leaves the previous list untouched. The base completion runs
            // afterwards, so its listeners see the updated list.
            if (e.Exception == null)
            {
                _mobileModel.MobileDeviceInfo.MyAppInfo.Reset(e.Result);
            }
            base.OnZalsatoExecuteAsynCompleted(e);
        }
    }
}
