/*
 * Connects the main window to its two embedded browsers: the default page's browser and a second
 * one, `webBrowser1`. The `IsClickDefault` flag picks which of the two the size and refresh
 * methods use. Counter changes from the client install model are pushed into the default page's
 * script through `SetDefaultWebDownload`, `SetDefaultWebQuota` and `SetDefaultWebServe`, both when
 * its document loads and when the model raises change events. Page scripts pass JSON strings
 * describing apps; these are parsed into `ResourceIds` and either queued as downloads when
 * `MobileModel` is null or handed to `InstallClass` for the connected phone.
 */
using Zalsato;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketNewUIExe;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;
using Zalsato.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ResourceEntity = Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice.ResourceEntity;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    public partial class MM_MainForm : MainFormBase, ITaskShowMessageView
    {
        private void InfoReset()
        {
            // Puts the connection area back into its not-connected look: the completion flag, the
            // button label and background, the shared connection state and the IMEI picture are
            // all reset together.
            IsConnectionCompleted = false;
            btnMobileConn.BtnText = "手机未连接";
            ConnectInstance.MobileConnState = MobileConnState.NoConnect;
            btnMobileConn.Background = Resources.Png_Btn_Top_Mobile;
            picIMEI.Visible = false;
            picIMEIChild.Image = null;
            // The connection menu flag is cleared only when the mobile manager holds no items at
            // all; if other entries remain, it keeps its current value.
            if (MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.ItemCount == 0)
            {
                cmenuConn.MobileConn = false;
            }
        }

        public void ExportOffPackage(string exportEntity)
        {

        }

        public void SetUserName(string str)
        {
            lblUserName.Text = str;
            // Right-aligns the name 110 pixels in from the form's right edge; for example, a form
            // 1000 wide and a label 80 wide give Left = 810.
            lblUserName.Left = this.Width - 110 - lblUserName.Width;
            // The offline label sits directly left of the name (a 40-wide label would get Left =
            // 770); when not offline its visibility is left as it was, not hidden here.
            if (ZenvolixGlobalModel.Instance.IsOffline)
            {
                lblOffline.Visible = true;
                lblOffline.Left = lblUserName.Left - lblOffline.Width;
            }
        }

        /// <summary>
        /// 获取当前打开页面WebBrowser的height值
        /// </summary>
        public int GetWebHeight()
        {
            // Reads from the default page's browser when the default page is active, otherwise
            // from `webBrowser1`; in both cases 4 is subtracted when the browser reports major
            // version 6, so a height of 500 returns 496.
            if (IsClickDefault)
            {
                if (pageDefault1.WebBrowser.Version.Major == 6)
                {
                    return pageDefault1.WebBrowser.Height - 4;
                }
                else
                {
                    return pageDefault1.WebBrowser.Height;
                }
            }
            else
            {
                if (webBrowser1.Version.Major == 6)
                {
                    return webBrowser1.Height - 4;
                }
                else
                {
                    return webBrowser1.Height;
                }
            }
        }

        /// <summary>
        /// 获取当前打开页面WebBrowser的Width值
        /// </summary>
        public int GetWebWidth()
        {
            // Same choice of browser and the same 4-pixel deduction for major version 6 as
            // `GetWebHeight`, applied to the width.
            if (IsClickDefault)
            {
                if (pageDefault1.WebBrowser.Version.Major == 6)
                {
                    return pageDefault1.WebBrowser.Width - 4;
                }
                else
                {
                    return pageDefault1.WebBrowser.Width;
                }
            }
            else
            {
                if (webBrowser1.Version.Major == 6)
                {
                    return webBrowser1.Width - 4;
                }
                else
                {
                    return webBrowser1.Width;
                }
            }
        }







        /// <summary>
        /// 刷新当前页面的Web 
        /// </summary>
        public void RefreshWeb()
        {
            // Calls the page script function `RefreshWeb` in whichever browser is active; if that
            // browser has no document loaded yet, nothing happens.
            if (!IsClickDefault)
            {
                if (webBrowser1.Document != null)
                {
                    webBrowser1.Document.InvokeScript("RefreshWeb");
                }
            }
            else
            {
                if (pageDefault1.WebBrowser.Document != null)
                {
                    pageDefault1.WebBrowser.Document.InvokeScript("RefreshWeb");
                }
            }
        }


        /// <summary>
        /// 设备报备取到号码将它给值到手机信息里
        /// </summary>
        /// <param name="mobileNumber">手机号码</param>
        public void SetMobielNumber(string mobileNumber)
        {
            // With no current phone model there is nothing to store the number on, so the call
            // does nothing.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                return;
            }

            ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.PhoneNumber = mobileNumber;

            // Once a number has been stored, the hint flag in the config data is turned off.
            MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer = false;
        }

        public void ShowPageDefaultTop(bool falge)
        {
            pageDefault1.ShowPageDefaultTop(falge);
        }

        private void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

            // Once the default page has loaded, all three counters are pushed into its script so
            // it starts with the model's current values instead of waiting for the next change
            // event.
            SetDefaultWebDownload(MMMainModel.Instance.ClientInstallInfoModel.DownloadCount);
            // Integer division by 1024 twice, done on the long value before the cast to int, so
            // 3,000,000 becomes 2929 and then 2; fractions are dropped.
            int quota = (int)(MMMainModel.Instance.ClientInstallInfoModel.QuotaCount / 1024 / 1024);
            SetDefaultWebQuota(quota);
            SetDefaultWebServe(MMMainModel.Instance.ClientInstallInfoModel.UserCount);
        }

        public void SetDefaultWebDownload(int count)
        {
            // The script call runs inside `UIThread`; it is skipped when the form is closing or
            // the default page has no document.
            this.UIThread(() =>
            {
                if (IsClose)
                {
                    return;
                }
                try
                {
                    if (pageDefault1.WebBrowser.Document == null)
                    {
                        return;
                    }
                    pageDefault1.WebBrowser.Document.InvokeScript("SetDefaultWebDownload", new object[] { count });
                }
                catch (Exception ex)
                {
                    // Only this counter logs the exception message, and it rethrows afterwards, so
                    // the caller still sees the failure.
                    ZalsatoGlobalModel.Instance.Logger.WriteDebugLog(ex.Message);
                    throw;
                }
            });
        }

        public void SetDefaultWebQuota(int count)
        {
            // Same guards as the download counter, but with no try/catch, so a script error
            // reaches the caller unlogged.
            this.UIThread(() =>
            {
                if (IsClose)
                {
                    return;
                }
                if (pageDefault1.WebBrowser.Document == null)
                {
                    return;
                }
                pageDefault1.WebBrowser.Document.InvokeScript("SetDefaultWebQuota", new object[] { count });
            });
        }

        public void SetDefaultWebServe(int count)
        {
            this.UIThread(() =>
            {
                if (IsClose)
                {
                    return;
                }
                if (pageDefault1.WebBrowser.Document == null)
                {
                    return;
                }
                pageDefault1.WebBrowser.Document.InvokeScript("SetDefaultWebServe", new object[] { count });
            });
        }

        /// <summary>
        /// The three change handlers below only forward the new value to the matching push method;
        /// the quota handler first scales it the same way `WebBrowser_DocumentCompleted` does.
        /// </summary>
        private void ClientInstallInfoModel_ChangeUserCount(object sender, CommonEventArgs<int> e)
        {
            SetDefaultWebServe(e.Result);
        }

        private void ClientInstallInfoModel_ChangeQuotaCount(object sender, CommonEventArgs<long> e)
        {
            int quota = (int)(e.Result / 1024 / 1024);
            SetDefaultWebQuota(quota);
        }

        private void ClientInstallInfoModel_ChangeDownloadCount(object sender, CommonEventArgs<int> e)
        {
            SetDefaultWebDownload(e.Result);
        }

        private void Goto_ClickGoTo(object sender, CommonEventArgs<string> e)
        {
            // The manager button's click handler is run directly with null event args, then the
            // button is marked selected and the page is sent to the target passed in `e.Result`.
            btnMobileManager_Click(sender, null);
            btnMobileManager.Selected = true;
            pageMobileManager1.Goto(e.Result);
            // Clearing the flag afterwards makes the size and refresh methods target `webBrowser1`
            // from now on.
            IsClickDefault = false;
        }

        private void Instance_ClickMainMenu(object sender, CommonEventArgs<MainFormPageClickGoto.MainMenuEnum> e)
        {
            // Each menu value runs the matching button's click handler and marks that button
            // selected; any value not listed is ignored.
            switch (e.Result)
            {
                case MainFormPageClickGoto.MainMenuEnum.MobileMarket:
                    btnProvincesPrefecture_Click(sender, null);
                    btnProvincesPrefecture.Selected = true;
                    break;
                case MainFormPageClickGoto.MainMenuEnum.MobileManager:
                    btnMobileManager_Click(sender, null);
                    btnMobileManager.Selected = true;
                    break;
                case MainFormPageClickGoto.MainMenuEnum.HotClient:
                    btnHot_Click(sender, null);
                    btnHot.Selected = true;
                    break;
                case MainFormPageClickGoto.MainMenuEnum.MusicRing:
                    btnMusic_Click(sender, null);
                    btnMusic.Selected = true;
                    break;
                default:
                    break;
            }
        }

        public string GetPackageID()
        {
            try
            {
                // Always asks `webBrowser1`, whatever `IsClickDefault` says, and returns an empty
                // string when there is no document, when the script returns null, or when the call
                // throws.
                if (webBrowser1.Document==null)
                {
                    return "";
                }
                object obj = webBrowser1.Document.InvokeScript("getPackageId");
                if (obj!=null)
                {
                    return obj.ToString();
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 批量安装app
        /// </summary>
        /// <param name="resourceIds"></param>
        public void InstallResourceList(string resourceIds)
        {
            List<ResourceIds> listResourceIds = null;
            try
            {
                // The argument is a JSON array of `ResourceIds`; a parse error and an empty or
                // null result each show their own message and stop.
                listResourceIds = JavaScriptConvert.DeserializeObject<List<ResourceIds>>(resourceIds);
            }
            catch
            {
                MMMsg.Show("批量安装的应用参数格式不对");
                return;
            }
            if (listResourceIds == null || listResourceIds.Count <= 0)
            {
                MMMsg.Show("请选择需要下载安装的应用");
                return;
            }
            // The package id is read once and passed to every download or install below.
            string packageId = GetPackageID();
            // With no `MobileModel`, apps are queued for download to this computer; otherwise they
            // go to the install path for the current phone.
            if (MobileModel == null)
            {
                // Counts how many apps already have `<APKDir><ResourceID>.apk` on disk; if all of
                // them do, a message is shown, but the loop below still runs.
                int count = 0;
                foreach (ResourceIds item in listResourceIds)
                {
                    string filePath = ZenvolixGlobalModel.Instance.APKDir + item.ResourceID + ".apk";
                    if (File.Exists(filePath))
                    {
                        count++;
                    }
                }
                if (count == listResourceIds.Count)
                {
                    MMMsg.Show("已下载,请连接手机");
                }

                foreach (ResourceIds item in listResourceIds)
                {

                    // Gets the full download list again for each app and takes the first entry
                    // whose entity is a `ResourceEntity` with the same Id.
                    var list = ZenvolixGlobalModel.Instance.DownloadManagerModel.GetAllItem();
                    IDownloadModel DownloadModel = null;
                    foreach (IDownloadModel entity in list)
                    {
                        ResourceEntity data = entity.DownloadEntity as ResourceEntity;
                        if (data != null && data.Id == item.ResourceID)
                        {
                            DownloadModel = entity;
                            break;
                        }
                    }
                    // A queued entry with Low priority is started again at Senior priority; a new
                    // download also starts when there is no entry, or the entry is Undownload or
                    // Halt. Entries in any other state are left alone.
                    if (DownloadModel != null && DownloadModel.DownloadPriorityType == PriorityType.Low)
                    {
                        DownloadClass download = new DownloadClass(this, item.ResourceID, packageId, PriorityType.Senior);
                        download.Download();
                    }
                    else if (DownloadModel == null || DownloadModel.ModelState == CommonState.Undownload || DownloadModel.ModelState == CommonState.Halt)
                    {
                        DownloadClass download = new DownloadClass(this, item.ResourceID, packageId, PriorityType.Senior);

                        download.Download();
                    }
                }
            }
            else
            {
                foreach (ResourceIds item in listResourceIds)
                {
                    // The predicate is reset to null on every pass, so each delegate captures that
                    // pass's own `ResourceModel`.
                    Predicate<AppInfo> match = null;
                    {
                        // Looks for the app in the current phone's resource list by Id, taking the
                        // first match.
                        var list = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.ResourceManagerModel.GetAllItem();

                        IResourceModel ResourceModel = null;
                        //简单的循环查找是否存在对比相同,技术问题返回为null
                        foreach (IResourceModel entity in list)
                        {
                            if (entity.ResourceEntity.Id == item.ResourceID)
                            {
                                ResourceModel = entity;
                                break;
                            }
                        }
                        // Installs when the phone's resource list has no entry for the app, or the
                        // entry is Undownload or Halt.
                        if (ResourceModel == null || ResourceModel.ModelState == CommonState.Undownload || ResourceModel.ModelState == CommonState.Halt)
                        {
                            InstallClass Install = new InstallClass(this, item.ResourceID, packageId);

                            Install.Install();
                        }
                        else if (ResourceModel != null && ResourceModel.ModelState == CommonState.FinishDownload && !string.IsNullOrEmpty(ResourceModel.ResourceEntity.ApkPackageName))
                        {
                            // For a finished download that has a package name, the phone's
                            // installed app list is searched by package name, and the install runs
                            // only when no app matches; other states are skipped.
                            var MobileMyAppInfo = ((Zalsato.Zenvolix.Client.ZenvolixBase.MobileModel)MMMainModel.Instance.CurrentMobileModel).MobileDeviceInfo.MyAppInfo;
                            if (match == null)
                            {
                                match = delegate (AppInfo item1) { return item1.packageName == ResourceModel.ResourceEntity.ApkPackageName; };
                            }
                            var myApp = MobileMyAppInfo.Find(match);
                            if (myApp == null)
                            {
                                InstallClass Install = new InstallClass(this, item.ResourceID, packageId);

                                Install.Install();
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 得积分或抽奖活动从网页上反馈过来单个应用的下载安装截取html那段
        /// </summary>
        /// <param name="info"></param>
        public void InstallForScoreAndActivity(string info)
        {
            // Passed into every download and install constructor below to mark the request as
            // coming from the score or activity flow.
            bool scoreAndActivity = true;
            // A null or empty string returns silently, with no message, unlike a string that fails
            // to parse.
            if (string.IsNullOrEmpty(info))
            {
                return;
            }
            ResourceIds resourceInfo = null;
            try
            {
                resourceInfo = JavaScriptConvert.DeserializeObject<ResourceIds>(info);
                if (resourceInfo == null || string.IsNullOrEmpty(resourceInfo.ResourceID))
                {
                    MMMsg.Show("安装的应用参数格式不对");
                    return;
                }
            }
            catch
            {
                MMMsg.Show("安装的应用参数格式不对");
                return;
            }
            //记录下单安装
            resourceInfo.InstallType = "1";
            string packageId = GetPackageID();
            if (MobileModel == null)
            {
                // When the APK is already on disk, `ArrowAction` runs, and the method then goes on
                // to check the download list anyway.
                string filePath = ZenvolixGlobalModel.Instance.APKDir + resourceInfo.ResourceID + ".apk";
                FileInfo file = new FileInfo(filePath);
                if (file.Exists)
                {
                    ArrowAction();
                }
                var list = ZenvolixGlobalModel.Instance.DownloadManagerModel.GetAllItem();
                IDownloadModel DownloadModel = null;
                foreach (IDownloadModel entity in list)
                {
                    ResourceEntity data = entity.DownloadEntity as ResourceEntity;
                    if (data != null && data.Id == resourceInfo.ResourceID)
                    {
                        DownloadModel = entity;
                        break;
                    }
                }
                // Each case returns after starting its download, so at most one download starts:
                // first a Low-priority entry raised to Senior, then a missing, Undownload or Halt
                // entry.
                if (DownloadModel != null && DownloadModel.DownloadPriorityType == PriorityType.Low)
                {
                    DownloadClass download = new DownloadClass(this, resourceInfo, scoreAndActivity, packageId, PriorityType.Senior);
                    download.Download();
                    return;
                }

                if (DownloadModel == null || DownloadModel.ModelState == CommonState.Undownload || DownloadModel.ModelState == CommonState.Halt)
                {
                    DownloadClass download = new DownloadClass(this, resourceInfo, scoreAndActivity, packageId, PriorityType.Senior);
                    download.Download();
                    return;
                }
                // Unlike the batch methods, a finished entry whose local file no longer exists is
                // downloaded again.
                if (DownloadModel != null && DownloadModel.ModelState == CommonState.FinishDownload && !File.Exists(DownloadModel.DownloadEntity.LocalFullPath))
                {
                    DownloadClass download = new DownloadClass(this, resourceInfo, scoreAndActivity, packageId, PriorityType.Senior);
                    download.Download();
                    return;
                }
                return;
            }
            {
                Predicate<AppInfo> match1 = null;
                // Any exception in this phone path is caught and discarded, so a failure here
                // shows no message.
                try
                {
                    var list = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.ResourceManagerModel.GetAllItem();

                    IResourceModel ResourceModel = null;
                    //简单的循环查找是否存在对比相同,技术问题返回为null
                    foreach (IResourceModel entity in list)
                    {
                        if (entity.ResourceEntity.Id == resourceInfo.ResourceID)
                        {
                            ResourceModel = entity;
                            break;
                        }
                    }
                    // Same rule as the batch install: a missing, Undownload or Halt entry is
                    // installed, and a finished entry is installed only if its package name is not
                    // in the phone's installed app list.
                    if (ResourceModel == null || ResourceModel.ModelState == CommonState.Undownload || ResourceModel.ModelState == CommonState.Halt)
                    {
                        InstallClass Install = new InstallClass(this, resourceInfo, scoreAndActivity, packageId);

                        Install.Install();
                    }
                    else if (ResourceModel != null && ResourceModel.ModelState == CommonState.FinishDownload && !string.IsNullOrEmpty(ResourceModel.ResourceEntity.ApkPackageName))
                    {
                        var MobileMyAppInfo = ((Zalsato.Zenvolix.Client.ZenvolixBase.MobileModel)MMMainModel.Instance.CurrentMobileModel).MobileDeviceInfo.MyAppInfo;
                        if (match1 == null)
                        {
                            match1 = delegate (AppInfo item) { return item.packageName == ResourceModel.ResourceEntity.ApkPackageName; };
                        }
                        var myApp = MobileMyAppInfo.Find(match1);
                        if (myApp == null)
                        {
                            InstallClass Install = new InstallClass(this, resourceInfo, scoreAndActivity, packageId);

                            Install.Install();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Batch version of the score and activity install: same parsing, messages and branches as
        /// `InstallResourceList`, but each item is tagged `InstallType` "2" and passed to the
        /// constructors that take the score flag.
        /// </summary>
        public void InstallListForScoreAndActivity(string infoList)
        {
            bool scoreAndActivity = true;
            List<ResourceIds> resourceInfoList = null;
            try
            {
                resourceInfoList = JavaScriptConvert.DeserializeObject<List<ResourceIds>>(infoList);
            }
            catch
            {
                MMMsg.Show("批量安装的应用参数格式不对");
                return;
            }
            if (resourceInfoList == null || resourceInfoList.Count <= 0)
            {
                MMMsg.Show("请选择需要下载安装的应用");
                return;
            }
            string packageId = GetPackageID();
            if (MobileModel == null)
            {
                // As in `InstallResourceList`, the "all downloaded" message does not stop the
                // loop; each app still goes through the download checks.
                int count = 0;
                foreach (ResourceIds item in resourceInfoList)
                {
                    string filePath = ZenvolixGlobalModel.Instance.APKDir + item.ResourceID + ".apk";
                    if (File.Exists(filePath))
                    {
                        count++;
                    }
                }
                if (count == resourceInfoList.Count)
                {
                    MMMsg.Show("已下载,请连接手机");
                }

                foreach (ResourceIds item in resourceInfoList)
                {
                    // The tag is set before the lookup, so whichever constructor runs receives the
                    // item already marked as part of a batch.
                    item.InstallType = "2";
                    var list = ZenvolixGlobalModel.Instance.DownloadManagerModel.GetAllItem();
                    IDownloadModel DownloadModel = null;
                    foreach (IDownloadModel entity in list)
                    {
                        ResourceEntity data = entity.DownloadEntity as ResourceEntity;
                        if (data != null && data.Id == item.ResourceID)
                        {
                            DownloadModel = entity;
                            break;
                        }
                    }
                    // Low-priority entries are restarted at Senior priority; new, Undownload or
                    // Halt entries start a download; unlike the single version, there is no
                    // re-download of a finished entry whose file is missing.
                    if (DownloadModel != null && DownloadModel.DownloadPriorityType == PriorityType.Low)
                    {
                        DownloadClass download = new DownloadClass(this, item, scoreAndActivity, packageId, PriorityType.Senior);
                        download.Download();
                    }
                    else if (DownloadModel == null || DownloadModel.ModelState == CommonState.Undownload || DownloadModel.ModelState == CommonState.Halt)
                    {
                        DownloadClass download = new DownloadClass(this, item, scoreAndActivity, packageId, PriorityType.Senior);

                        download.Download();
                    }
                }
            }
            else
            {
                foreach (ResourceIds item in resourceInfoList)
                {

                    // The phone path tags each item the same way before looking it up.
                    item.InstallType = "2";

                    Predicate<AppInfo> match = null;
                    {
                        var list = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.ResourceManagerModel.GetAllItem();
                        IResourceModel ResourceModel = null;

                        //简单的循环查找是否存在对比相同,技术问题返回为null
                        foreach (IResourceModel entity in list)
                        {
                            if (entity.ResourceEntity.Id == item.ResourceID)
                            {
                                ResourceModel = entity;
                                break;
                            }
                        }
                        // A missing, Undownload or Halt entry is installed directly.
                        if (ResourceModel == null || ResourceModel.ModelState == CommonState.Undownload || ResourceModel.ModelState == CommonState.Halt)
                        {
                            InstallClass Install = new InstallClass(this, item, scoreAndActivity, packageId);

                            Install.Install();
                        }
                        else if (ResourceModel != null && ResourceModel.ModelState == CommonState.FinishDownload && !string.IsNullOrEmpty(ResourceModel.ResourceEntity.ApkPackageName))
                        {
                            // A finished entry with a package name is installed only when that
                            // package name is not found in the phone's installed app list.
                            var MobileMyAppInfo = ((Zalsato.Zenvolix.Client.ZenvolixBase.MobileModel)MMMainModel.Instance.CurrentMobileModel).MobileDeviceInfo.MyAppInfo;
                            if (match == null)
                            {
                                match = delegate (AppInfo item1) { return item1.packageName == ResourceModel.ResourceEntity.ApkPackageName; };
                            }
                            var myApp = MobileMyAppInfo.Find(match);
                            if (myApp == null)
                            {
                                InstallClass Install = new InstallClass(this, item, scoreAndActivity, packageId);

                                Install.Install();
                            }
                        }

                    }
                }
            }
        }
    }
}
