/*
 * Shows one installable theme resource as a row in a table and lets the user select, delete or
 * install it. setThemeItem fills the labels and icon from a ResourceEntity and keeps it for the
 * later click handlers. The row checkbox and the base selection state are wired so each mirrors
 * the other. While an install runs, the row's controls are disabled. They are re-enabled when the
 * resource model reports a state other than Running, and that work is marshalled onto the UI
 * thread.
 */
using System;
using System.Drawing;
using Zalsato.Zenvolix.Client.Window.ControlBase;

using Zalsato.Zenvolix.Client.Window.Controls;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public partial class ThemeItem : TableControlItemBase
    {
        /// <summary>
        /// 是否被选中
        /// </summary>
        protected bool _IsSelect = false;
        public ThemeItem()
        {
            InitializeComponent();
            // Child controls get the same hover handlers so that moving the pointer onto a label
            // or button does not end the row's hover look.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is Control) 
                {
                    (ctrl as Control).MouseEnter += new EventHandler(ThemeItem_MouseEnter);
                    (ctrl as Control).MouseLeave += new EventHandler(ThemeItem_MouseLeave);
                }
            }
            // A checkbox click updates both IsSelect and the base Selected state. The base
            // ChangeChecked handler below pushes the state back to the checkbox the other way.
            ckb.ChangeChecked += (sender, args) =>
                {
                    IsSelect = args.Result;
                    Selected = args.Result;
                };

            ChangeChecked += (sender, args) =>
            {
                ckb.Checked = args.Result;
            };
        }

        /// <summary>
        /// Hover highlighting and the delete link only apply to unselected rows, so a selected row
        /// keeps its selection look.
        /// </summary>
        void ThemeItem_MouseEnter(object sender, EventArgs e)
        {
            if (!Selected)
            {
                this.BackColor = Color.FromArgb(228, 241, 255);
                btnDelete.Vis = true;
            }
        }

        void ThemeItem_MouseLeave(object sender, EventArgs e)
        {
            if (!Selected)
            {
                this.BackColor = DiversityColor;
            }
            // Delete is hidden on every leave, selected or not, so it is only clickable during a
            // hover.
            btnDelete.Vis = false;
        }

        /// <summary>
        /// 是否可以选择
        /// </summary>
        public bool CanSelected
        {
            get { return ckb.Enabled; }
            // Checkbox, delete and install are enabled or disabled together; InstallResource
            // clears this to lock the row while installing.
            set 
            {
                ckb.Enabled = value;
                btnDelete.Enabled = value;
                btnInstall.Enabled = value;
            }
        }

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelect
        {
            get 
            {
                return _IsSelect; 
            }
            set 
            {
                _IsSelect = value;
                ckb.Checked = _IsSelect;
            }
        }

        public void setThemeItem(ResourceEntity resource)
        {
            // A null resource leaves the row and its stored ResourceEntity unchanged.
            if (resource == null) return;

            ResourceEntity = resource;
            // The default icon shows until the image at imageUrl loads, and stays if there is no
            // URL.
            pbImage.Image = Resources.ico_default;
            string imageUrl = resource.GetIamage();
            if (!string.IsNullOrEmpty(imageUrl))
            {
                pbImage.ImageLocation = imageUrl;
            }
            lblAppName.Text = resource.ResourceName;
            lblType.Text = resource.FcatName;
            double filesize = resource.FileSize;
            // FileSize is divided by 1024 twice to get megabytes, e.g. 5242880 gives 5.00MB after
            // "f2" formatting.
            filesize = filesize / 1024;
            filesize = filesize / 1024;
            lblSize.Text = filesize.ToString("f2") + "MB";
            lblVersion.Text = resource.Version;
            lblImportTime.Text = resource.ImportTime.ToString("yyyy-MM-dd");    
        }

        public void ZenvolixDispose()
        {
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Vis is only true while hovering an unselected row, so clicks at other times do
            // nothing.
            if (!btnDelete.Vis) return;
            LocalThemeManagerModel.Instance.RemoveItem(ResourceEntity);
            // After removal, the local search runs again asynchronously so the list reflects the
            // change.
            LocalThemeManagerModel.Instance.SearchModel.ZalsatoExecuteAsyn(null);
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                return;
            }
            // When both config flags are set, the phone number form is shown modally. The install
            // then proceeds whatever the form returns.
            if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer && MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
            {
                PhoneNumForm HintForm = new PhoneNumForm();
                HintForm.ShowDialog();
            }
           
            InstallResource();
        }

        public MMResourceInstallModel ResourceInstallModel { get; set; }
        /// <summary>
        /// 资源实体
        /// </summary>
        public ResourceEntity ResourceEntity { get; set; }

        /// <summary>
        /// 安装资源
        /// </summary>
        public void InstallResource()
        {
            // The phone check is repeated here because this method is public and can be called
            // without the button.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                return;
            }
            IResourceModel resourceModel = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.ResourceManagerModel.CreateModel(ResourceEntity);
            // Removing before adding keeps this handler attached at most once on the model. If the
            // model is already Running, no new run starts, but the handler still re-enables the
            // row when that run ends.
            resourceModel.ChangeModelState -= new EventHandler<CommonEventArgs<CommonState>>(resourceModel_ChangeModelState);
            resourceModel.ChangeModelState += new EventHandler<CommonEventArgs<CommonState>>(resourceModel_ChangeModelState);
            if (resourceModel.ModelState != CommonState.Running)
            {
                CanSelected = false;
                resourceModel.ZalsatoExecuteAsyn();
            }
        }

        void resourceModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                // Any state other than Running ends the lock and detaches the handler. The body
                // runs through UIThread because it changes controls.
                if (e.Result != CommonState.Running)
                {
                    CanSelected = true;
                    IResourceModel resourceModel = sender as IResourceModel;
                    resourceModel.ChangeModelState -= new EventHandler<CommonEventArgs<CommonState>>(resourceModel_ChangeModelState);
                }
            });
        }

        private void ThemeItem_Load(object sender, EventArgs e)
        {
            // The delete text colour is set to the row's background colour when the row loads.
            btnDelete.ForeColor = this.BackColor;
        }
    }
}
