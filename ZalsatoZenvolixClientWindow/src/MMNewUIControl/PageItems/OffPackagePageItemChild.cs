/*
 * Shows one offline-package resource as a list item (icon, name, version and size, and a selection
 * checkbox) and installs that resource on the connected phone. SetControl fills the display from a
 * resource entity, and selection state lives only in the checkbox. Clicking install checks for a
 * phone, may show a phone-number dialog, and requires the cached file to exist before calling
 * InstallResource. InstallResource hands the entity to a worker that runs on a new thread. The
 * worker refreshes the entity from the web service when online, then creates or reuses the
 * device's resource model and starts it according to that model's state.
 */
using System;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.Window.Controls;
using System.Text.RegularExpressions;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using System.IO;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using System.Threading;
using Zalsato.FrameworkBase;
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public partial class OffPackagePageItemChild : Zalsato.Zenvolix.Client.Window.ControlBase.UserControlBase
    {
        /// <summary>
        /// Set by SetControl and passed by reference to the install worker, so changes the worker
        /// makes to it are visible here.
        /// </summary>
        protected MobileMarketBLL.ZebraWebservice.ResourceEntity ResourceEntity { get; set; }
        /// <summary>
        /// Takes the first three-part dotted number, e.g. "v2.3.10 beta" gives "2.3.10"; if nothing
        /// matches, the Match converts to an empty string.
        /// </summary>
        private readonly Regex _versionRegex = new Regex(@"\d+\.\d+\.\d+");
        public OffPackagePageItemChild()
        {
            this.InitializeComponent();
        }
        ExportEntity ExportEntity { get; set; }
        public void SetControl(MobileMarketBLL.ZebraWebservice.ResourceEntity resourceEntity, ExportEntity exportEntity)
        {
            this.ResourceEntity = resourceEntity;
            this.ExportEntity = exportEntity;
            if (resourceEntity != null)
            {
                picIco.ImageLocation = resourceEntity.PictureSmallUrl;
                lblAppName.Text = resourceEntity.ResourceName;
                // Bytes become megabytes rounded to two places, e.g. 11429478 / 1024 / 1024 ≈
                // 10.9, giving "2.3.10 【10.9M】".
                lblAppInfo.Text = _versionRegex.Match(resourceEntity.Version) + " 【" + Math.Round(resourceEntity.FileSize * 1.0 / 1024 / 1024, 2) + "M】";
                // A filled item starts selected.
                ckb.Checked = true;
            }
            else
            {
                // A null entity blanks the item and deselects it.
                picIco.Image = null;
                lblAppName.Text = "";
                lblAppInfo.Text = "";
                ckb.Checked = false;
            }
        }

        public void ZenvolixDispose()
        {
            
        }

        public void SetSelected(bool b)
        {
            ckb.Checked = b;
        }
        public bool GetSelected()
        {
            return ckb.Checked;
        }

        /// <summary>
        /// Exposes the checkbox itself so callers can handle its events or change it directly.
        /// </summary>
        public CheckBoxSingle GetCkb()
        {
            return ckb;
        }
        /// <summary>
        /// Returns without doing anything when no phone is connected; installType is passed through
        /// and later stored on the entity.
        /// </summary>
        public void InstallResource(string installType)
        {
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }
            // Install starts a thread and returns immediately, so this method does not wait for
            // the install.
            var install = new UpgradeInstallClass(this.ResourceEntity, installType);
            install.Install();
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                return;
            }

            // The dialog opens only when both config flags are true, and the install continues
            // whatever the dialog's result.
            if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer && 
                MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
            {
                PhoneNumForm frm = new PhoneNumForm();
                frm.ShowDialog();
            }
            // Installs only from the locally cached file; the click handler passes install type
            // "1".
            if (File.Exists(ResourceEntity.FilePathUrl))
            {
                InstallResource("1");
            }
            else
            {
                MMMsg.Show("未发现" + ResourceEntity.ResourceName + "应用的缓存文件，请选择其他应用安装！");
            }
        }

        private class UpgradeInstallClass
        {
            Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice.ResourceEntity ResourceEntity;
            private string InstallType;
            public UpgradeInstallClass(Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice.ResourceEntity ResourceEntity, string InstallType)
            {
                this.ResourceEntity = ResourceEntity;
                this.InstallType = InstallType;
            }
            public void Install()
            {
                // Each call gets its own thread.
                Thread thread = new Thread(InnserInstall);
                thread.Start();
            }
            private void InnserInstall()
            {
                if (MMMainModel.Instance.CurrentMobileModel == null)
                {
                    return;
                }

                // Offline mode skips the refresh and installs the cached entity as is.
                if (!MMApplicationModel.Instance.IsOffline)
                {
                    try
                    {
                        var loginModel = ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;
                        var resourceEntity = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance()
                            .GetSingleResourceSpeed(loginModel.UserInfoChannelEntity.ProvinceCode,
                                                    loginModel.UserInfoChannelEntity.CityCode, 
                                                    ResourceEntity.Id, 
                                                    loginModel.UserEntity.Id,
                                                    loginModel.SpeedFlag,
                                                    MMApplicationModel.Instance.GetAuthInfo());
                        // The stored entry is replaced only when the server returns an entity
                        // whose hash differs; the listed fields are blanked and ImportTime is set
                        // to now first.
                        if (resourceEntity != null && ResourceEntity.HashValue != resourceEntity.HashValue)
                        {
                            resourceEntity.LocalFullPath = "";
                            resourceEntity.PictureUrl = "";
                            resourceEntity.ImportTime = DateTime.Now;
                            resourceEntity.TypeId = "";
                            resourceEntity.PictureUrl = "";
                            resourceEntity.Environment = "";
                            resourceEntity.CreateTimeStr = "";
                            resourceEntity.FileSizeStr = "";
                            resourceEntity.Remark = "";
                            resourceEntity.SimpleRemark = "";
                            resourceEntity.DetailUrl = "";
                            resourceEntity.MobileApkName = "";
                            var isSuccess = OffResourceManagerModel.Instance.Replace(resourceEntity);
                            // The worker switches to the new entity and saves the config only if
                            // Replace succeeds.
                            if (isSuccess)
                            {
                                ResourceEntity = resourceEntity;
                                OffResourceManagerModel.Instance.SaveConfig();
                            }
                        }
                    }
                    catch
                    { }
                }

                // The phone is checked again because it may have been disconnected during the web
                // call.
                if (MMMainModel.Instance.CurrentMobileModel == null)
                {
                    return;
                }

                // Unless the entity was replaced above, this writes to the same object the item
                // control holds.
                ResourceEntity.InstallType = InstallType;
                var newModel = GlobalFactory.Instance.ResourceModelFactory.CreateInstance(MMMainModel.Instance.CurrentMobileModel, ResourceEntity);
                // The new model serves only as a lookup key for an existing model of this resource
                // on the device.
                var model = MMMainModel.Instance.CurrentMobileModel.ResourceManagerModel.Exists(newModel);
                // With no existing model, one is created and run.
                if (model == null)
                {
                    model = MMMainModel.Instance.CurrentMobileModel.ResourceManagerModel.CreateModel(ResourceEntity);
                    model.ZalsatoExecuteAsyn();
                }
                else if (model.ModelState != CommonState.GetResuourceing && model.ModelState != CommonState.SchedulingDownload)
                {
                    model.ZalsatoExecuteAsyn();
                }
                else if (model.ModelState == CommonState.SchedulingDownload)
                {
                    // A scheduled download runs again only when its package name is known and that
                    // package is not found among the phone's apps.
                    if (!string.IsNullOrEmpty(model.ResourceEntity.ApkPackageName))
                    {
                        var appInfoModel = MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.MyAppInfo.Find(item => item.packageName == model.ResourceEntity.ApkPackageName);
                        if (appInfoModel == null)
                        {
                            model.ZalsatoExecuteAsyn();
                        }
                    }
                }
            }
        }
    }
}
