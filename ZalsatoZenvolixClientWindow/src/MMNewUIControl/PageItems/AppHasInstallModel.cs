/*
 * Tracks whether one app, identified by package name and version code, is installed on the
 * currently selected phone, and raises ChangeHasInstalled with the result. Init reads the global
 * current phone and subscribes to phone changes. SetMobileModel then either uses the phone's app
 * list at once, if it has loaded, or waits for it to finish loading, and from then on follows its
 * add and remove events. Updates go through SetMobileAppInfo and GetInstallInfo, which compare
 * version codes, and OnChangeHasInstalled stores each result in HasInstallInfo. ClearMobileEvent
 * detaches these subscriptions, and detaches all of them when passed true.
 */
using System;
using System.Collections.Generic;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public class AppHasInstallModel
    {
        protected MobileModel MobileModel { get; set; }

        public bool HasInstall { get; set; }

        /// <summary>
        /// Last result passed to OnChangeHasInstalled; null until the first report.
        /// </summary>
        public HasInstallInfo HasInstallInfo { get; private set; }
        /// <summary>
        /// 包名
        /// </summary>
        public string PackageName { get; private set; }
        /// <summary>
        /// 版本
        /// </summary>
        public int VersionCode { get; private set; }

        string ResourceId { get; set; }

        protected string ResourceName { get; set; }

        /// <summary>
        /// In the shown code this is used only as a prefix in log messages.
        /// </summary>
        public FuncType Flag { get; set; }

        protected string VersionStr { get; set; }

        public AppHasInstallModel(ResourceEntity resourceEntity)
        {
            this.PackageName = resourceEntity.ApkPackageName;
            this.ResourceName = resourceEntity.ResourceName;
            this.VersionCode = resourceEntity.VersionCode;
            this.ResourceId = resourceEntity.Id;
            this.VersionStr = resourceEntity.Version;
        }

        /// <summary>
        /// This source carries only a version string, so VersionCode is derived from it.
        /// </summary>
        public AppHasInstallModel(AnimeEntity resourceEntity)
        {
            this.PackageName = resourceEntity.PackageName;
            this.ResourceName = resourceEntity.FileName;
            var vstr = 0;
            // vstr starts at 0 and is passed by ref to ToolModel.OutPutStr with the version
            // string; whatever value it is left holding becomes VersionCode.
            ToolModel.OutPutStr(ref vstr, resourceEntity.Version);
            this.VersionCode = vstr;
            this.ResourceId = resourceEntity.ResourceID;
            this.VersionStr = resourceEntity.Version;
        }

        /// <summary>
        /// Must be called before any status is reported; the constructors subscribe to nothing.
        /// </summary>
        public void Init()
        {
            this.MobileModel = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel as MobileModel;
            // Removing before adding keeps exactly one subscription even if Init is called several
            // times, since removing an absent handler does nothing.
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel -= MobileManagerModel_ChangeCurrentMobileModel;
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += MobileManagerModel_ChangeCurrentMobileModel;
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel != null)
            {
                SetMobileModel(ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel);
            }
        }

        void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            this.SetMobileModel(e.Result);
        }

        private void SetMobileModel(IMobileModel result)
        {
            // Only the load-completed handler is detached from the previous phone here; the add
            // and remove subscriptions are dropped only by ClearMobileEvent(true), and only for
            // the phone current at that call.
            this.ClearMobileEvent(false);
            this.MobileModel = result as MobileModel;
            if (this.MobileModel != null)
            {
                this.MobileModel.MobileAppInfoModel.ZalsatoExecuteAsynCompleted -= MobileAppInfoModel_ZalsatoExecuteAsynCompleted;
                this.MobileModel.MobileAppInfoModel.ZalsatoExecuteAsynCompleted += MobileAppInfoModel_ZalsatoExecuteAsynCompleted;
                // If the app list is already loaded, status is computed now and change tracking
                // starts; otherwise the load-completed handler below does the same work later.
                if (this.MobileModel.MobileAppInfoModel.ModelState == CommonState.Success)
                {
                    this.SetMobileAppInfo();
                    this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeAddItem -= MyAppInfo_ChangeAddItem;
                    this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeAddItem += MyAppInfo_ChangeAddItem;
                    this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeRemoveItem -= MyAppInfo_ChangeRemoveItem;
                    this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeRemoveItem += MyAppInfo_ChangeRemoveItem;
                }
            }
            else
            {
                // With no phone selected, listeners are told the app is not installed; the log
                // records whether anyone is listening.
                this.OnChangeHasInstalled(new CommonEventArgs<HasInstallInfo>(new HasInstallInfo { HasInstall = false,ShouldUpdate = false }));
                ToolModel.WriteLog(null, this.Flag +@".SetMobileModel_All,ChangeHasInstallEvent:{0}", this.ChangeHasInstalled==null?"null" : "not null");
            }
        }

        void MyAppInfo_ChangeRemoveItem(object sender, CommonEventArgs<List<AppInfo>> e)
        {
            if (string.IsNullOrEmpty(this.PackageName))
                return;
            // Only the first item of the removed list is compared, with an exact, case-sensitive
            // match on the package name.
            if (e.Result != null && e.Result.Count > 0)
                if (PackageName.Equals(e.Result[0].packageName))
                {
                    this.OnChangeHasInstalled(new CommonEventArgs<HasInstallInfo>(new HasInstallInfo { HasInstall = false, ShouldUpdate = false }));
                    ToolModel.WriteLog(null, this.Flag+@".HasRemovedApp:{0},ChangeHasInstallEvent:{1}", e.Result[0].appName, this.ChangeHasInstalled == null ? "null" : "not null");
                }
        }

        void MyAppInfo_ChangeAddItem(object sender, CommonEventArgs<List<AppInfo>> e)
        {
            if (e.Result != null && e.Result.Count > 0)
                if (!string.IsNullOrEmpty(this.PackageName))
                {
                    if (!string.IsNullOrEmpty(e.Result[0].packageName))
                    {
                        // Instead of simply reporting installed, the full list is re-read so the
                        // version flags are computed as well.
                        if (e.Result[0].packageName.Equals(this.PackageName))
                        {
                            this.SetMobileAppInfo();
                            ToolModel.WriteLog(null, this.Flag + @".AddNewApp:{0},ChangeHasInstallEvent:{1}", e.Result[0].appName, this.ChangeHasInstalled == null ? "null" : "not null");
                        }
                    }
                    else
                        ToolModel.WriteLog(null, this.Flag + @".AddNewApp:{0}:包名意外空值", e.Result[0].appName);
                }
        }

        /// <summary>
        /// False is used when switching phones and detaches only the load-completed handler. True
        /// is a full teardown: it also stops following phone changes and app-list edits, and clears
        /// every ChangeHasInstalled subscriber.
        /// </summary>
        public void ClearMobileEvent(bool clearAll)
        {
            if (this.MobileModel != null)
            {
                this.MobileModel.MobileAppInfoModel.ZalsatoExecuteAsynCompleted -= MobileAppInfoModel_ZalsatoExecuteAsynCompleted;
            }
            if (clearAll)
            {
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel -= MobileManagerModel_ChangeCurrentMobileModel;
                if (this.MobileModel != null)
                {
                    this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeRemoveItem -= MyAppInfo_ChangeRemoveItem;
                    this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeAddItem -= MyAppInfo_ChangeAddItem;
                }
                this.ChangeHasInstalled = null;
            }
        }

        /// <summary>
        /// The event's own result is ignored; status is recomputed from the list and change
        /// tracking is (re)attached once.
        /// </summary>
        void MobileAppInfoModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.SetMobileAppInfo();
            this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeAddItem -= MyAppInfo_ChangeAddItem;
            this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeAddItem += MyAppInfo_ChangeAddItem;
            this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeRemoveItem -= MyAppInfo_ChangeRemoveItem;
            this.MobileModel.MobileDeviceInfo.MyAppInfo.ChangeRemoveItem += MyAppInfo_ChangeRemoveItem;
        }

        void SetMobileAppInfo()
        {
            if (this.MobileModel == null)
                return;
            var appInfos = this.MobileModel.MobileDeviceInfo.MyAppInfo.GetAllItem();
            // A null list is reported as not installed, with all flags false.
            if (appInfos == null)
            {
                this.OnChangeHasInstalled(new CommonEventArgs<HasInstallInfo>(new HasInstallInfo { HasInstall = false, ShouldUpdate = false }));
                return;
            }
            var info = GetInstallInfo(appInfos);
            this.OnChangeHasInstalled(new CommonEventArgs<HasInstallInfo>(info));
        }

        HasInstallInfo GetInstallInfo(List<AppInfo> appInfos)
        {
            // Without a package name no match is possible, so a default result with all flags
            // false is returned.
            if (string.IsNullOrEmpty(PackageName))
                return new HasInstallInfo();
            // Takes the first entry whose non-empty package name equals this one exactly; -1 means
            // not installed.
            var index = appInfos.FindIndex(o => !string.IsNullOrEmpty(o.packageName) && o.packageName.Equals(this.PackageName));
            var has = index != -1;
            bool needUpdate = false;
            bool lowVer = false;
            bool equVer = false;
            if (has)
            {
                var clientvcode = 0;
                var backvcode = 0;
                // Both codes start at 0 and are run through ToolModel.OutPutStr, so the comparison
                // uses whatever values it leaves.
                ToolModel.OutPutStr(ref clientvcode, this.VersionCode);
                ToolModel.OutPutStr(ref backvcode, appInfos[index].versionCode);
                // Example: client 12 and phone 10 give needUpdate true; client 9 and phone 10 give
                // lowVer true; 10 and 10 give equVer. When the app is installed exactly one of the
                // three is true, and when it is not, all three stay false.
                needUpdate = clientvcode > backvcode;
                lowVer = clientvcode < backvcode;
                equVer = clientvcode == backvcode;
                if(needUpdate)
                    ToolModel.WriteLog(null, @"应用[{0}/{1}]，客户端VersionCode[{2}]/手机内VersionCode[{3}]，该应用可被更新。", this.ResourceName, this.VersionStr, clientvcode, backvcode);
                if(lowVer)
                    ToolModel.WriteLog(null, @"应用[{0}/{1}]，客户端VersionCode[{2}]低于手机内VersionCode[{3}]", this.ResourceName, this.VersionStr, clientvcode, backvcode);
                if(equVer)
                    ToolModel.WriteLog(null, @"应用[{0}/{1}]，客户端VersionCode[{2}]/手机内VersionCode[{3}]，该应用已安装。", this.ResourceName, this.VersionStr, clientvcode, backvcode);
            }
            return new HasInstallInfo { HasInstall = has, ShouldUpdate = needUpdate, LowVersion = lowVer, IsEquals = equVer };
        }

        public event EventHandler<CommonEventArgs<HasInstallInfo>> ChangeHasInstalled;

        /// <summary>
        /// The result is stored before listeners run, so they and later readers of HasInstallInfo
        /// see the same value; copying the handler to a local keeps it from turning null between
        /// the check and the call.
        /// </summary>
        protected virtual void OnChangeHasInstalled(CommonEventArgs<HasInstallInfo> e)
        {
            if (e != null)
                this.HasInstallInfo = e.Result;
            var handler = this.ChangeHasInstalled;
            if (handler != null)
                handler(this, e);
        }
    }

    /// <summary>
    /// Every flag defaults to false.
    /// </summary>
    public class HasInstallInfo
    {
        public bool HasInstall { get; set; }

        public bool ShouldUpdate { get; set; }

        public bool LowVersion { get; set; }

        public bool IsEquals { get; set; }
    }
}
