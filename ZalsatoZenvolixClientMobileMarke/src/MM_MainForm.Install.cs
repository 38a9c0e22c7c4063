/*
 * Handles install requests from the embedded web page (a JSON ResourceIds object, a JSON array of
 * them, or a bare resource id) and decides for each resource whether to download or install it.
 * When MobileModel is null, no phone is treated as connected, so the code only checks the global
 * download list and starts a Fash-priority DownloadClass for entries that are missing, idle,
 * failed or queued with List priority. When a device is present, it checks that device's resource
 * list instead and starts an InstallClass unless the resource is already installed on the phone.
 * State changes from the download and install models come back through the two handlers, which
 * move to the UI thread and push a status text into the page through SetResourceState. Collect
 * checks one resource through CollectAppClass and opens a labelling dialog. When the collection
 * add completes, it queues List-priority downloads that the download handler deliberately does not
 * report to the page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Json;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    public partial class MM_MainForm : MainFormBase, ITaskShowMessageView
    {
        /// <summary>
        /// 积分墙一键安装
        /// </summary>
        public void InstallForScore(string info)
        {
            // A null or empty payload is ignored without any message, unlike a malformed one,
            // which shows the format error below.
            if (string.IsNullOrEmpty(info))
            {
                return;
            }
            this.ClearExceptionCode();
            ResourceIds ri = null;
            try
            {
                // The payload must be a JSON object for one ResourceIds; a parse exception and a
                // result lacking ResourceID end the same way, with the format message and no
                // download or install.
                ri = JavaScriptConvert.DeserializeObject<ResourceIds>(info);
                if (ri == null || string.IsNullOrEmpty(ri.ResourceID))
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
            // The single-install path tags the request with "1", while InstallListForScore tags
            // each item with "2".
            ri.InstallType = "1";
            DownloadClass dc = null;
            InstallClass ic = null;
            // The package ID is read once and handed to whichever DownloadClass or InstallClass is
            // created below.
            string Pid = GetPackageID();
            #region 下载
            // Without a connected device this block only downloads and every branch returns, so
            // the install section below runs only when MobileModel is set.
            if (MobileModel == null)
            {
                // The path is APKDir concatenated directly with the id and ".apk", so APKDir must
                // end with a separator; for example, id "123" gives APKDir + "123.apk".
                string exeFileName = ZenvolixGlobalModel.Instance.APKDir + ri.ResourceID + ".apk";
                FileInfo fileInfo = new FileInfo(exeFileName);
                if (fileInfo.Exists)
                {
                    // ArrowAction runs when the APK is already on disk, but execution still
                    // continues into the download-list checks.
                    ArrowAction();
                }

                IDownloadModel downloadModel = null;
                // A linear scan keeps the first entry whose entity is a ResourceEntity with the
                // same id; entries of other entity types fail the as cast and are skipped.
                foreach (IDownloadModel item in ZenvolixGlobalModel.Instance.DownloadManagerModel.GetAllItem())
                {
                    ResourceEntity re = item.DownloadEntity as ResourceEntity;
                    if (re != null && re.Id == ri.ResourceID)
                    {
                        downloadModel = item;
                        break;
                    }
                }
                // An entry queued with List priority (as the collection path queues them) is
                // started again as a new Fash-priority download, so a request from the page
                // promotes it.
                if (downloadModel != null && downloadModel.DownloadPriorityType == PriorityType.List)
                {
                    dc = new DownloadClass(this, ri, Pid, PriorityType.Fash);
                    dc.Download();
                    return;
                }
                else if ((downloadModel == null || downloadModel.ModelState == CommonState.NoAction || downloadModel.ModelState == CommonState.Fail))
                {
                    dc = new DownloadClass(this, ri, Pid, PriorityType.Fash);
                    dc.Download();
                    return;
                }
                else if (downloadModel != null && downloadModel.ModelState == CommonState.Completed && !File.Exists(downloadModel.DownloadEntity.LocalFullPath))
                {
                    dc = new DownloadClass(this, ri, Pid, PriorityType.Fash);
                    dc.Download();
                    return;
                }
                // Every other case (processing, canceled, or completed with the file present)
                // leaves the download list unchanged.
                return;
            }
            #endregion
            // The empty catch swallows any exception from the lookup or the install start, so the
            // page receives no status for such a failure.
            try
            {
                IResourceModel ResourceModel = null;
                // The lookup uses the resources of the currently connected device, not the global
                // download list used above.
                foreach (IResourceModel item in ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.ResourceManagerModel.GetAllItem())
                {
                    if (item.ResourceEntity.Id == ri.ResourceID)
                    {
                        ResourceModel = item;
                        break;
                    }
                }
                // A missing, idle or failed resource entry starts an install.
                if (ResourceModel == null || ResourceModel.ModelState == CommonState.NoAction || ResourceModel.ModelState == CommonState.Fail)
                {
                    ic = new InstallClass(this, ri, Pid);
                    ic.Install();
                }
                else if (ResourceModel != null && ResourceModel.ModelState == CommonState.Completed && !string.IsNullOrEmpty(ResourceModel.ResourceEntity.ApkPackageName))
                {
                    // The cast to the concrete MobileModel reaches MobileDeviceInfo; List.Find
                    // returns null when no installed app has the package name, which triggers the
                    // reinstall.
                    AppInfo appInfo = ((Zalsato.Zenvolix.Client.ZenvolixBase.MobileModel)MMMainModel.Instance.CurrentMobileModel).MobileDeviceInfo.MyAppInfo.Find(item =>
                    {
                        return item.packageName == ResourceModel.ResourceEntity.ApkPackageName;
                    });
                    if (appInfo == null)
                    {
                        ic = new InstallClass(this, ri, Pid);
                        ic.Install();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 积分墙一键安装
        /// </summary>
        public void InstallListForScore(string infoList)
        {
            // There is no empty-string guard here; the payload is handed straight to the
            // deserializer and anything it rejects shows the batch format message.
            this.ClearExceptionCode();
            List<ResourceIds> rList = null;
            try
            {
                // The payload is expected to be a JSON array of ResourceIds objects.
                rList = JavaScriptConvert.DeserializeObject<List<ResourceIds>>(infoList);
            }
            catch
            {
                MMMsg.Show("批量安装的应用参数格式不对");
                return;
            }
            // A null result or an empty array asks the user to pick apps and stops.
            if (rList == null || rList.Count < 1)
            {
                MMMsg.Show("请选择需要下载安装的应用");
                return;
            }
            DownloadClass dc;
            InstallClass ic;
            string Pid = GetPackageID();
            #region 下载
            if (MobileModel == null)
            {
                // This counts how many requested APKs already exist locally. When all of them do,
                // the user is told to connect the phone, but the loop below still runs for every
                // item.
                int count1 = 0;
                foreach (ResourceIds s in rList)
                {
                    string exeFileName = ZenvolixGlobalModel.Instance.APKDir + s.ResourceID + ".apk";
                    if (File.Exists(exeFileName))
                    {
                        count1++;
                    }
                }
                if (count1 == rList.Count)
                {
                    MMMsg.Show("已下载,请连接手机");
                }
                foreach (var item in rList)
                {
                    // Each batch item is tagged "2" before its download decision, in contrast to
                    // "1" on the single path.
                    item.InstallType = "2";
                    IDownloadModel downloadModel = null;
                    foreach (IDownloadModel downItem in ZenvolixGlobalModel.Instance.DownloadManagerModel.GetAllItem())
                    {
                        ResourceEntity re = downItem.DownloadEntity as ResourceEntity;
                        if (re != null && re.Id == item.ResourceID)
                        {
                            downloadModel = downItem;
                            break;
                        }
                    }
                    // The rules match InstallForScore except that there is no third branch, so a
                    // completed entry whose local file was deleted is not downloaded again here.
                    if (downloadModel != null && downloadModel.DownloadPriorityType == PriorityType.List)
                    {
                        dc = new DownloadClass(this, item, Pid, PriorityType.Fash);
                        dc.Download();
                    }
                    else if ((downloadModel == null || downloadModel.ModelState == CommonState.NoAction || downloadModel.ModelState == CommonState.Fail))
                    {
                        dc = new DownloadClass(this, item, Pid, PriorityType.Fash);
                        dc.Download();
                    }
                }
                // The batch always stops after the download pass when no device is connected.
                return;
            }
            #endregion
            // With a device, each item goes through the same install decision as InstallForScore
            // but without a try/catch, so an exception here abandons the remaining items and
            // propagates to the caller.
            foreach (ResourceIds item in rList)
            {
                item.InstallType = "2";
                IResourceModel ResourceModel = null;
                foreach (IResourceModel re in ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.ResourceManagerModel.GetAllItem())
                {
                    if (re.ResourceEntity.Id == item.ResourceID)
                    {
                        ResourceModel = re;
                        break;
                    }
                }
                if (ResourceModel == null || ResourceModel.ModelState == CommonState.NoAction || ResourceModel.ModelState == CommonState.Fail)
                {
                    ic = new InstallClass(this, item, Pid);
                    ic.Install();
                }
                else if (ResourceModel != null && ResourceModel.ModelState == CommonState.Completed && !string.IsNullOrEmpty(ResourceModel.ResourceEntity.ApkPackageName))
                {
                    AppInfo appInfo = ((Zalsato.Zenvolix.Client.ZenvolixBase.MobileModel)MMMainModel.Instance.CurrentMobileModel).MobileDeviceInfo.MyAppInfo.Find(i =>
                    {
                        return i.packageName == ResourceModel.ResourceEntity.ApkPackageName;
                    });
                    if (appInfo == null)
                    {
                        ic = new InstallClass(this, item, Pid);
                        ic.Install();
                    }
                }
            }
        }
        /// <summary>
        /// This takes a bare id rather than JSON, sets no InstallType and uses the id-based
        /// DownloadClass and InstallClass constructors; otherwise its download and install rules
        /// match InstallForScore, including the swallowed install errors.
        /// </summary>
        public void Install(string resourceID)
        {
            this.ClearExceptionCode();
            string Pid = GetPackageID();
            #region 下载
            if (MobileModel == null)
            {
                // The file-name rule is the same as in InstallForScore: APKDir + id + ".apk".
                string exeFileName = ZenvolixGlobalModel.Instance.APKDir + resourceID + ".apk";
                FileInfo fileInfo = new FileInfo(exeFileName);
                if (fileInfo.Exists)
                {
                    ArrowAction();
                }
                IDownloadModel downloadModel = null;
                foreach (IDownloadModel item in ZenvolixGlobalModel.Instance.DownloadManagerModel.GetAllItem())
                {
                    ResourceEntity re = item.DownloadEntity as ResourceEntity;
                    if (re != null && re.Id == resourceID)
                    {
                        downloadModel = item;
                        break;
                    }
                }
                DownloadClass dc;
                if (downloadModel != null && downloadModel.DownloadPriorityType == PriorityType.List)
                {
                    dc = new DownloadClass(this, resourceID, Pid, PriorityType.Fash);
                    dc.Download();
                    return;
                }
                else if ((downloadModel == null || downloadModel.ModelState == CommonState.NoAction || downloadModel.ModelState == CommonState.Fail))
                {
                    dc = new DownloadClass(this, resourceID, Pid, PriorityType.Fash);
                    dc.Download();
                    return;
                }
                else if (downloadModel != null && downloadModel.ModelState == CommonState.Completed && !File.Exists(downloadModel.DownloadEntity.LocalFullPath))
                {
                    dc = new DownloadClass(this, resourceID, Pid, PriorityType.Fash);
                    dc.Download();
                    return;
                }
                // Processing, canceled, or completed entries whose file is present start nothing.
                return;
            }
            #endregion
            InstallClass ic;
            try
            {
                IResourceModel ResourceModel = null;
                foreach (IResourceModel item in ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.ResourceManagerModel.GetAllItem())
                {
                    if (item.ResourceEntity.Id == resourceID)
                    {
                        ResourceModel = item;
                        break;
                    }
                }
                // The install decision is the same as in the other two entry points, applied to
                // the single id.
                if (ResourceModel == null || ResourceModel.ModelState == CommonState.NoAction || ResourceModel.ModelState == CommonState.Fail)
                {
                    ic = new InstallClass(this, resourceID, Pid);
                    ic.Install();
                }
                else if (ResourceModel != null && ResourceModel.ModelState == CommonState.Completed && !string.IsNullOrEmpty(ResourceModel.ResourceEntity.ApkPackageName))
                {
                    AppInfo appInfo = ((Zalsato.Zenvolix.Client.ZenvolixBase.MobileModel)MMMainModel.Instance.CurrentMobileModel).MobileDeviceInfo.MyAppInfo.Find(item =>
                    {
                        return item.packageName == ResourceModel.ResourceEntity.ApkPackageName;
                    });
                    if (appInfo == null)
                    {
                        ic = new InstallClass(this, resourceID, Pid);
                        ic.Install();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 切换资源状态至网站
        /// </summary>
        public void SetResourceState(string resourceID, string strState)
        {
            // The call is marshalled to the UI thread because the browser control must be touched
            // there; the handlers below already run inside UIThread and call it again.
            this.UIThread(delegate
            {
                // Updates arriving after the form has closed are dropped.
                if (this.IsClose)
                {
                    return;
                }
                // If the page has not loaded a document yet, the status update is lost rather than
                // queued.
                if (webBrowser1.Document != null)
                {
                    // The page must define a SetState(resourceId, stateText) script function; the
                    // two strings are passed positionally.
                    webBrowser1.Document.InvokeScript("SetState", new string[] { resourceID, strState });
                }
            });
        }

        /// <summary>
        /// This maps install-model state changes to page status texts: completed, installing,
        /// failed and canceled. Any other state, such as NoAction, sends nothing.
        /// </summary>
        internal void ResourceInstallModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(delegate
            {
                if (this.IsClose)
                {
                    return;
                }
                // The sender is expected to be an MMResourceInstallModel, since its
                // ResourceEntity.Id identifies the row to update on the page.
                MMResourceInstallModel riModel = (sender as MMResourceInstallModel);
                switch (e.Result)
                {
                    case CommonState.Completed:
                        SetResourceState(riModel.ResourceEntity.Id, "安装完成");
                        break;
                    case CommonState.Processing:
                        SetResourceState(riModel.ResourceEntity.Id, "正在安装");
                        break;
                    case CommonState.Fail:
                        SetResourceState(riModel.ResourceEntity.Id, "安装失败");
                        break;
                    case CommonState.Canceled:
                        SetResourceState(riModel.ResourceEntity.Id, "已取消");
                        break;
                }
            });
        }

        /// <summary>
        /// This maps download-model state changes to page status texts, including NoAction as
        /// waiting. Every update is skipped for List-priority downloads, so downloads queued from
        /// the collection flow stay invisible on the page until promoted to Fash.
        /// </summary>
        internal void DownloadModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(delegate
            {
                if (this.IsClose)
                {
                    return;
                }
                IDownloadModel dwModel = (sender as IDownloadModel);
                // The sender's DownloadEntity must be a ResourceEntity, because its Id is the key
                // the page uses.
                ResourceEntity re = dwModel.DownloadEntity as ResourceEntity;
                switch (e.Result)
                {
                    case CommonState.Completed:
                        if (dwModel.DownloadPriorityType != PriorityType.List)
                        {
                            SetResourceState(re.Id, "下载完成");
                        }
                        break;
                    case CommonState.Processing:
                        if (dwModel.DownloadPriorityType != PriorityType.List)
                        {
                            SetResourceState(re.Id, "正在下载");
                        }
                        break;
                    case CommonState.Fail:
                        if (dwModel.DownloadPriorityType != PriorityType.List)
                        {
                            SetResourceState(re.Id, "下载失败");
                        }
                        break;
                    case CommonState.Canceled:
                        if (dwModel.DownloadPriorityType != PriorityType.List)
                        {
                            SetResourceState(re.Id, "已取消");
                        }
                        break;
                    case CommonState.NoAction:
                        if (dwModel.DownloadPriorityType != PriorityType.List)
                        {
                            SetResourceState(re.Id, "等待下载");
                        }
                        break;
                }
            });
        }

        /// <summary>
        /// The single id is wrapped in a one-element list so the list-based CollectAppClass check
        /// can be reused.
        /// </summary>
        public void Collect(string resourceId)
        {
            List<string> resourceIDs = new List<string>();
            resourceIDs.Add(resourceId);
            List<CollectAppEntity> ary = new List<CollectAppEntity>();
            foreach (var item in resourceIDs)
            {
                CollectAppEntity cae = new CollectAppEntity();
                cae.ResourceId = item;
                ary.Add(cae);
            }
            CollectAppClass ca = new CollectAppClass(ary);
            // Removing the handler before adding it keeps at most one subscription of it on this
            // object.
            ca.HandleChangeCompleted -= new EventHandler<CommonEventArgs<MsgResults>>(AppClass_CheckCollectAppHandleChangeCompleted);
            ca.HandleChangeCompleted += new EventHandler<CommonEventArgs<MsgResults>>(AppClass_CheckCollectAppHandleChangeCompleted);
            // The result arrives in AppClass_CheckCollectAppHandleChangeCompleted, which switches
            // to the UI thread before showing anything.
            ca.CheckCollectApp();
        }

        void AppClass_CheckCollectAppHandleChangeCompleted(object sender, CommonEventArgs<MsgResults> e)
        {
            this.UIThread(delegate
            {
                // On success, the returned collect list opens LabelClassifyForm modally; any other
                // code shows the server's message instead.
                if (e.Result.Code == (int)ErrorCode.SUCCESS)
                {
                    LabelClassifyForm lcForm = new LabelClassifyForm(e.Result.CollectAppList, true);
                    // The subscription is on the shared CollectManagerModel singleton, so the -=
                    // before += stops repeated collects from stacking handlers, which would queue
                    // each download once per extra subscription.
                    CollectManagerModel.Instance.CollectAppModel.AddCollectAppChangeCompleted -= new EventHandler<CommonEventArgs<MsgResults>>(CollectAppModel_AddCollectAppChangeCompleted);
                    CollectManagerModel.Instance.CollectAppModel.AddCollectAppChangeCompleted += new EventHandler<CommonEventArgs<MsgResults>>(CollectAppModel_AddCollectAppChangeCompleted);
                    // The handler is attached before the dialog opens so that the add-completed
                    // event raised while it is shown is not missed.
                    lcForm.ShowDialog();
                }
                else
                {
                    MMMsg.Show(e.Result.Message);
                }
            });
        }

        void CollectAppModel_AddCollectAppChangeCompleted(object sender, CommonEventArgs<MsgResults> e)
        {
            this.UIThread(delegate
            {
                // The package ID is fetched even when the result fails and nothing is downloaded.
                string Pid = GetPackageID();
                // Only a successful result with at least one entry proceeds; entries without a
                // ResourceEntity are skipped.
                if (e.Result.Code == (int)ErrorCode.SUCCESS && e.Result.CollectAppList.Count > 0)
                {
                    DownloadClass dc;
                    foreach (CollectAppEntity item in e.Result.CollectAppList)
                    {
                        if (item.ResourceEntity != null)
                        {
                            IDownloadModel downloadModel = null;
                            foreach (IDownloadModel downItem in ZenvolixGlobalModel.Instance.DownloadManagerModel.GetAllItem())
                            {
                                ResourceEntity re = downItem.DownloadEntity as ResourceEntity;
                                if (re != null && re.Id == item.ResourceId)
                                {
                                    downloadModel = downItem;
                                    break;
                                }
                            }
                            // Only missing, idle or failed entries are queued; a completed entry
                            // whose file is gone is not downloaded again on this path.
                            if ((downloadModel == null || downloadModel.ModelState == CommonState.NoAction || downloadModel.ModelState == CommonState.Fail))
                            {
                                // List priority is used here, so the download handler does not
                                // report these downloads, and a later install request from the
                                // page restarts them at Fash priority.
                                dc = new DownloadClass(this, item.ResourceId, Pid, PriorityType.List);
                                dc.Download();
                            }
                        }
                    }
                }
            });
        }
    }
}
