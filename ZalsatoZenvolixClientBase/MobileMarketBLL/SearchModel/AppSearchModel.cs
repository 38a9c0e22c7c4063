/*
 * Searches the current phone's installed apps by name or package, 30 per page by default, and can
 * keep only apps that have a newer market version. Each search re-reads the current phone, moves
 * the app-count subscription to it through Watch, and in upgrade mode asks the market for upgrades
 * once per phone. A change of current phone, or of that phone's app count, repeats the last search
 * with the same parameters.
 */
using System.Collections.Generic;
using System.Linq;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.SearchModel
{
    /// <summary>
    /// 搜索当前手机的应用（按应用名或包名；没有手机时为空）；可只搜有新版本的应用（第一次搜索时向市场查询新版本）。
    /// 当前手机改变或其应用增减时重复上次的搜索
    /// </summary>
    public class AppSearchModel : SearchPageModel<AppInfoUIModel>
    {
        /// <summary>
        /// The phone whose app list currently has MyAppInfo_ChangeItemCount attached; null when
        /// none is.
        /// </summary>
        private MMMobileModel _watched;

        /// <summary>
        /// 创建；upgradeOnly 为 true 时只搜有新版本的应用
        /// </summary>
        public AppSearchModel(bool upgradeOnly)
            : base(30)
        {
            this.UpgradeOnly = upgradeOnly;
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += this.MobileManagerModel_ChangeCurrentMobileModel;
        }

        /// <summary>
        /// 是否只搜有新版本的应用
        /// </summary>
        public bool UpgradeOnly { get; private set; }

        protected override List<AppInfoUIModel> Search(string key)
        {
            MMMobileModel mobile = MMMainModel.Instance.CurrentMobileModel;
            this.Watch(mobile);
            if (mobile == null)
            {
                return new List<AppInfoUIModel>();
            }
            List<AppInfo> apps = mobile.MobileDeviceInfo.MyAppInfo.GetAllItem();
            if (this.UpgradeOnly)
            {
                // CheckUpgrade sets each AppInfo's UpgradeEntity in place, and the filter below
                // relies on it.
                CheckUpgrade(mobile, apps);
            }
            // An app passes when the key matches its name or its package and, in upgrade mode, it
            // has an UpgradeEntity; results are ordered by appName and converted through the
            // phone.
            return apps.Where(a => (!this.UpgradeOnly || a.UpgradeEntity != null) && (Matches(a.appName, key) || Matches(a.packageName, key)))
                .OrderBy(a => a.appName).Select(mobile.GetAppInfoUIModel).ToList();
        }

        /// <summary>
        /// 读取了手机的应用后，第一次时向市场查询它们的新版本（离线时不查）
        /// </summary>
        private static void CheckUpgrade(MMMobileModel mobile, List<AppInfo> apps)
        {
            // Skipping while the app list is still loading leaves IsUpgradeChecked false, so a
            // later search, such as the one raised by ChangeItemCount, tries the query again.
            if (mobile.IsUpgradeChecked || MMApplicationModel.Instance.IsOffline || mobile.MobileAppInfoModel.MyAppInfoModel.ModelState != CommonState.Completed)
            {
                return;
            }
            // Both arrays are built from the same list in the same order, so index i in each
            // refers to the same app.
            UpgradeEntity[] upgrades = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().MMGetAppUpgrade(
                apps.Select(a => a.packageName).ToArray(), apps.Select(a => a.versionCode).ToArray(), MMApplicationModel.Instance.GetAuthInfo());
            foreach (AppInfo app in apps)
            {
                // Apps with no entry in the reply get null and drop out of upgrade-only results.
                app.UpgradeEntity = upgrades.FirstOrDefault(u => u.PackageName == app.packageName);
            }
            mobile.IsUpgradeChecked = true;
        }

        /// <summary>
        /// 改为关注这部手机的应用增减
        /// </summary>
        private void Watch(MMMobileModel mobile)
        {
            lock (this)
            {
                // Repeated searches on the same phone keep one subscription instead of stacking
                // handlers.
                if (_watched == mobile)
                {
                    return;
                }
                if (_watched != null)
                {
                    // Detaching from the previous phone stops its app changes from triggering
                    // searches once it is no longer current.
                    _watched.MobileDeviceInfo.MyAppInfo.ChangeItemCount -= this.MyAppInfo_ChangeItemCount;
                }
                _watched = mobile;
                if (mobile != null)
                {
                    mobile.MobileDeviceInfo.MyAppInfo.ChangeItemCount += this.MyAppInfo_ChangeItemCount;
                }
            }
        }

        private void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            this.ZalsatoExecuteAsyn();
        }

        private void MyAppInfo_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            this.ZalsatoExecuteAsyn();
        }
    }
}
