/*
 * Singleton that gives the current phone's apps as UI models, plus two search models, one built
 * with false and one with true. It keeps no list of its own: each call reads the phone selected in
 * the main model at that moment.
 */
using System.Collections.Generic;
using Zalsato.Zenvolix.Client.MobileMarketBLL.SearchModel;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel
{
    /// <summary>
    /// 当前手机的应用管理：已安装应用的搜索、可升级应用的搜索
    /// </summary>
    public class MobileAppManagerModel
    {
        private static readonly MobileAppManagerModel _instance = new MobileAppManagerModel();

        private MobileAppManagerModel()
        {
            this.MyAppSearchModel = new AppSearchModel(false);
            this.UpgradeAppSearchModel = new AppSearchModel(true);
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static MobileAppManagerModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 搜索已安装的应用
        /// </summary>
        public AppSearchModel MyAppSearchModel { get; private set; }

        /// <summary>
        /// 搜索有新版本的应用
        /// </summary>
        public AppSearchModel UpgradeAppSearchModel { get; private set; }

        /// <summary>
        /// 当前手机所有应用的界面模型；没有手机时为空
        /// </summary>
        public List<AppInfoUIModel> GetAllItem()
        {
            MMMobileModel mobile = MMMainModel.Instance.CurrentMobileModel;
            if (mobile == null)
            {
                return new List<AppInfoUIModel>();
            }
            // Maps each installed app of the phone through the phone's GetAppInfoUIModel; with no
            // phone selected the result is a new empty list, never null.
            return mobile.MobileDeviceInfo.MyAppInfo.GetAllItem().ConvertAll(mobile.GetAppInfoUIModel);
        }

        /// <summary>
        /// 当前手机上同一包名的应用的界面模型；没有时为null
        /// </summary>
        public AppInfoUIModel Exists(AppInfoUIModel appInfoUIModel)
        {
            // Matches packageName with ordinal equality and returns the first match; it builds the
            // full list on every call.
            return this.GetAllItem().Find(m => m.AppInfo.packageName == appInfoUIModel.AppInfo.packageName);
        }
    }
}
