/*
 * Fetches one resource's details from a web service, merges in fields already held for it, and
 * queues it with the download manager, updating its state on the main form. A second nested class
 * opens a modal export dialog for an entity by starting a thread that hands the work straight back
 * to the main form's UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Zalsato.Zenvolix.Client.Window;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    public partial class MM_MainForm : MainFormBase, ITaskShowMessageView
    {

        partial class DownloadClass
        {
            private void InnserDownload()
            {
                // Locking on the type object serializes download setup across every DownloadClass
                // instance, so only one service lookup and queueing runs at a time.
                lock (typeof(DownloadClass))
                {
                    System.Threading.Thread.Sleep(100);

                    ResourceEntity res = null;
                    try
                    {
                        MMLoginModel loginModel = ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;

                        // If the login model is not an MMLoginModel, the as-cast yields null and
                        // the member access throws, which the catch below handles like any other
                        // failure.
                        res = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetSingleResourceSpeed(loginModel.UserInfoChannelEntity.ProvinceCode, loginModel.UserInfoChannelEntity.CityCode, resourceID, loginModel.UserEntity.Id, loginModel.SpeedFlag, MMApplicationModel.Instance.GetAuthInfo());
                    }
                    catch (Exception exp)
                    {
                        // Any failure here is logged as a connection failure and abandons the
                        // download without changing the resource's displayed state.
                        ZalsatoException ex = new ZalsatoException("MM_MainForm", "ConnectServer_Failure", ZalsatoExceptionLevel.Error, exp);
                        ZalsatoGlobalModel.Instance.ZalsatoExceptionManagerModel.AddItem(ex);
                        return;
                    }

                    if (res == null)
                    {
                        // High-priority downloads never update the displayed resource state, here
                        // or after queueing.
                        if (this.PriorityType != PriorityType.High)
                            mmMainForm.SetResourceState(resourceID, "无法下载");
                        return;
                    }
                    // The freshly fetched entity replaces the held one, so Score, ColumnId and
                    // InstallType are carried over from it.
                    if (this.res != null)
                    {
                        res.Score = this.res.Score;
                        res.ColumnId = this.res.ColumnId;
                        res.InstallType = this.res.InstallType;

                    }
                    // A resource without a package name is logged and dropped, leaving its
                    // displayed state unchanged.
                    if (string.IsNullOrEmpty(res.ApkPackageName))
                    {
                        ZalsatoException ex = new ZalsatoException("MM_MainForm", "ApkPackageName_null", ZalsatoExceptionLevel.Error, null);
                        ZalsatoGlobalModel.Instance.ZalsatoExceptionManagerModel.AddItem(ex);
                        return;
                    }


                    res.MMPackageID = packageID;

                    IDownloadModel downloadModel = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModelByPriorityType(res, PriorityType);
                    // The handler is attached before the download starts, so no state change is
                    // missed.
                    downloadModel.ChangeModelState += mmMainForm.DownloadModel_ChangeModelState;

                    if (this.PriorityType != PriorityType.High)
                        mmMainForm.SetResourceState(resourceID, "等待下载");
                    // Runs asynchronously, so the lock is released as soon as the download is
                    // queued.
                    downloadModel.ZalsatoExecuteAsyn();
                }
            }
        }

        class PackageForm
        {
            ExportEntity ExportEntity;
            MM_MainForm MM_MainForm;
            public PackageForm(ExportEntity entity, MM_MainForm mmMainForm)
            {
                this.ExportEntity = entity;
                MM_MainForm = mmMainForm;
            }
            public void Export()
            {
                Thread t = new Thread(InnserExport);
                t.Start();


            }
            private void InnserExport()
            {

                // The dialog is shown on the UI thread and owned by the main form, which makes it
                // modal to that form.
                this.MM_MainForm.UIThread(delegate
                    {

                        OffPackageForm p = new OffPackageForm(ExportEntity);
                        p.ShowDialog(MM_MainForm);


                    });

            }


        }

    }



}
