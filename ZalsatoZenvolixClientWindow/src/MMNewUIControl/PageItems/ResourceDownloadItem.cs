/*
 * A WinForms table row that shows one downloaded resource (icon, name, version, type, size in MB
 * and download date) and offers install, delete and favourite actions. SetResourceItem fills the
 * labels and calls ExamineStatus. ExamineStatus either finds the resource in
 * ExamineResourceManageModel's list or queries it asynchronously. Both paths end in
 * SetInstallStatus, which marks withdrawn resources or creates one AppHasInstallModel per row;
 * that model's ChangeHasInstalled event drives SetHasInstall, which sets the install button text
 * and whether the button and checkbox are enabled. Installing runs on a new thread that may first
 * swap in a newer package, then hands the resource to the connected phone's resource manager.
 * ZenvolixDispose detaches the handlers registered on the query and install-state models.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.Window.Controls;
using System.Reflection;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 本地资源条目
    /// </summary>
    public class ResourceDownloadItem : TableControlItemBase
    {
        /// <summary>
        /// Wires hover handlers, two-way selection sync between the checkbox and the base row, and
        /// favourite-button visibility for offline mode.
        /// </summary>
        public ResourceDownloadItem()
        {
            InitializeComponent();

            //绑定ItemControl鼠标事件
            foreach (object ctrl in this.Controls)
            {
                Control control = ctrl as Control;
                if (control != null)
                {
                    control.MouseEnter += new EventHandler(ResourceImportItem_MouseEnter);
                    control.MouseLeave += new EventHandler(ResourceImportItem_MouseLeave);
                }
            }

            // A checkbox change becomes both the external selection (IsSelect) and the row's
            // highlighted Selected state. IsSelect writes the same value back to ckb.Checked.
            ckb.ChangeChecked += (sender, args) =>
            {
                IsSelect = args.Result;

                //选中图片
                this.Selected = args.Result;
            };

            //绑定变化事件
            ChangeChecked += (sender, args) =>
            {
                // A selection change coming from the base row is mirrored to the checkbox. The
                // link labels' ForeColor is reset to the row's BackColor, as in SetResourceItem
                // and on Load.
                ckb.Checked = args.Result;
                this.btnDelete.ForeColor = this.BackColor;
                this.btnCollect.ForeColor = this.BackColor;
            };

            //控制是否影响DiversityColor
            ckb.EnabledChanged += (sender, args) => { this.HideAffect = !ckb.Enabled; };

            // The favourite button is hidden in offline mode and shown otherwise. This is decided
            // once, at construction.
            if (MMApplicationModel.Instance.IsOffline)
            {
                this.btnCollect.Visible = false;
            }
            else
            {
                this.btnCollect.Visible = true;
            }
        }
        private IContainer components;

        private CheckBoxSingle ckb;
        private PictureBox pbImage;
        private Label lblAppName;
        private Label lblSize;
        private Label lblType;
        private Label lblVersion;
        private ControlBase.ButtonBase btnInstall;
        private Label lblDownTime;
        private LabelEx btnDelete;
        private LabelEx btnCollect;

        /// <summary>
        /// Backing field for IsSelect.
        /// </summary>
        protected Boolean _IsSelect = false;

        ExamineResourceModel ExamineModel;

        /// <summary>
        /// Created once per row in SetInstallStatus. InstallResource also reads its HasInstallInfo
        /// to decide whether installing is pointless.
        /// </summary>
        private AppHasInstallModel _appHasInstallModel;

        /// <summary>
        /// Designer layout. Delete and favourite start with Vis false and appear only while the
        /// pointer is over the row; the row's own hover handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ResourceDownloadItem));
            this.ckb = new CheckBoxSingle();
            this.lblAppName = new Label();
            this.lblSize = new Label();
            this.lblType = new Label();
            this.lblVersion = new Label();
            this.btnInstall = new ControlBase.ButtonBase();
            this.pbImage = new PictureBox();
            this.lblDownTime = new Label();
            this.btnDelete = new LabelEx();
            this.btnCollect = new LabelEx();
            ((ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // ckb
            // 
            this.ckb.BackGround = Color.White;
            this.ckb.BorderColor = Color.FromArgb(175, 175, 175);
            this.ckb.Checked = false;
            this.ckb.CheckedImage = ((Bitmap)(resources.GetObject("ckb.CheckedImage")));
            this.ckb.Location = new Point(23, 21);
            this.ckb.Margin = new Padding(0);
            this.ckb.Name = "ckb";
            this.ckb.Size = new Size(14, 14);
            this.ckb.TabIndex = 1;
            this.ckb.Click += new EventHandler(this.ckb_Click);
            // 
            // lblAppName
            // 
            this.lblAppName.Location = new Point(85, 8);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new Size(123, 38);
            this.lblAppName.TabIndex = 3;
            this.lblAppName.Text = "应用名称";
            this.lblAppName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.ForeColor = Color.FromArgb(119, 119, 119);
            this.lblSize.Location = new Point(421, 23);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(17, 12);
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "0M";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.ForeColor = Color.FromArgb(119, 119, 119);
            this.lblType.Location = new Point(322, 23);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(53, 12);
            this.lblType.TabIndex = 3;
            this.lblType.Text = "应用类型";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.ForeColor = Color.FromArgb(119, 119, 119);
            this.lblVersion.Location = new Point(214, 23);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(41, 12);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "v1.1.1";
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = Color.Transparent;
            this.btnInstall.Background = Properties.Resources.Png_Btn_Ok_64_28;
            this.btnInstall.BtnText = "安装";
            this.btnInstall.ButtonSize = new Size(64, 28);
            this.btnInstall.EButtonStyle = EButtonStyle.Normal;
            this.btnInstall.ForeColor = Color.White;
            this.btnInstall.IsMutex = false;
            this.btnInstall.IsOpenSelected = false;
            this.btnInstall.IsText = true;
            this.btnInstall.Location = new Point(629, 15);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.OffSetX = 1;
            this.btnInstall.OffSetY = 0;
            this.btnInstall.Selected = false;
            this.btnInstall.Size = new Size(64, 28);
            this.btnInstall.TabIndex = 4;
            this.btnInstall.TextAlign = StringAlignment.Center;
            this.btnInstall.TextMaxWidth = 0;
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);
            // 
            // pbImage
            // 
            this.pbImage.Location = new Point(44, 8);
            this.pbImage.Margin = new Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(38, 38);
            this.pbImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 2;
            this.pbImage.TabStop = false;
            // 
            // lblDownTime
            // 
            this.lblDownTime.AutoSize = true;
            this.lblDownTime.ForeColor = Color.FromArgb(119, 119, 119);
            this.lblDownTime.Location = new Point(507, 22);
            this.lblDownTime.Name = "lblDownTime";
            this.lblDownTime.Size = new Size(53, 12);
            this.lblDownTime.TabIndex = 5;
            this.lblDownTime.Text = "下载时间";
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = true;
            this.btnDelete.BackColor = Color.Transparent;
            this.btnDelete.Cursor = Cursors.Default;
            this.btnDelete.ForeColor = Color.FromArgb(247, 247, 247);
            this.btnDelete.ForeColour = Color.FromArgb(57, 165, 19);
            this.btnDelete.Location = new Point(711, 23);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(29, 12);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "删除";
            this.btnDelete.Vis = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnCollect
            // 
            this.btnCollect.AutoSize = true;
            this.btnCollect.BackColor = Color.Transparent;
            this.btnCollect.Cursor = Cursors.Default;
            this.btnCollect.ForeColor = Color.FromArgb(247, 247, 247);
            this.btnCollect.ForeColour = Color.FromArgb(57, 165, 19);
            this.btnCollect.Location = new Point(755, 23);
            this.btnCollect.Name = "btnCollect";
            this.btnCollect.Size = new Size(29, 12);
            this.btnCollect.TabIndex = 11;
            this.btnCollect.Text = "收藏";
            this.btnCollect.Vis = false;
            this.btnCollect.Click += new EventHandler(this.btnCollect_Click);
            // 
            // ResourceDownloadItem
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnCollect);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblDownTime);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.ckb);
            this.ForeColor = Color.FromArgb(68, 68, 68);
            this.Name = "ResourceDownloadItem";
            this.Load += new EventHandler(this.ResourceDownloadItem_Load);
            this.MouseLeave += new EventHandler(this.ResourceImportItem_MouseLeave);
            this.MouseEnter += new EventHandler(this.ResourceImportItem_MouseEnter);
            ((ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 属性设置


        /// <summary>
        /// 当前资源
        /// </summary>
        public ResourceEntity ResourceEntity { get; set; }

        /// <summary>
        /// 是否允许选中
        /// </summary>
        public Boolean CanSelected
        {
            // The checkbox's Enabled flag is the single source of CanSelected. SetHasInstall and
            // HadWithdrawn also change it, so CanSelected reflects install and withdrawn state as
            // well.
            get { return ckb.Enabled; }
            set
            {
                // Turning selection off also hides the delete link and the install button.
                ckb.Enabled = value;
                btnDelete.Vis = value;
                this.btnInstall.Visible = value;
            }
        }

        /// <summary>
        /// 外部是否选中
        /// </summary>
        public Boolean IsSelect
        {
            get { return _IsSelect; }
            set
            {
                // Keeps the checkbox in step with the stored flag.
                _IsSelect = value;
                ckb.Checked = _IsSelect;
            }
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when present, then the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 颜色显示

        /// <summary>
        /// Highlights the row only when it is not selected and HideAffect is false. HideAffect
        /// becomes true when the checkbox is disabled. The delete and favourite links show on every
        /// hover.
        /// </summary>
        private void ResourceImportItem_MouseEnter(object sender, EventArgs e)
        {
            if (!this.HideAffect && !this.Selected)
            {
                this.BackColor = Color.FromArgb(228, 241, 255);
            }

            btnDelete.Vis = true;
            btnCollect.Vis = true;
        }

        /// <summary>
        /// Restores the base row's DiversityColor unless the row is selected or unaffected by
        /// hover.
        /// </summary>
        private void ResourceImportItem_MouseLeave(object sender, EventArgs e)
        {
            if (!this.HideAffect && !this.Selected)
            {
                this.BackColor = this.DiversityColor;
            }

            btnDelete.Vis = false;
            btnCollect.Vis = false;
        }

        #endregion

        #region 选中处理
        /// <summary>
        /// Clicks on a row that cannot be selected leave IsSelect unchanged.
        /// </summary>
        private void ckb_Click(object sender, EventArgs e)
        {
            if (this.CanSelected)
            {
                IsSelect = ckb.Checked;
            }
        }

        #endregion

        #region 设置数据
        /// <summary>
        /// A null entity is ignored, so the row keeps whatever it showed before.
        /// </summary>
        public void SetResourceItem(ResourceEntity entity)
        {
            if (entity == null)
            {
                return;
            }

            ResourceEntity = entity;

            // The default icon shows until the ImageLocation load replaces it, and stays when the
            // entity has no image location.
            pbImage.Image = Properties.Resources.ico_default;

            String strImageLocation = entity.GetIamage();
            if (!String.IsNullOrEmpty(strImageLocation))
            {
                pbImage.ImageLocation = strImageLocation;
            }

            lblAppName.Text = entity.ResourceName;
            lblType.Text = entity.FcatName;

            // FileSize is treated as bytes. For example, 5,242,880 / 1024 / 1024 = 5.0, which
            // displays as "5.00MB".
            Double dFileSize = entity.FileSize;
            dFileSize = dFileSize / 1024 / 1024;
            lblSize.Text = dFileSize.ToString("f2") + "MB";
            lblVersion.Text = entity.Version;
            lblDownTime.Text = entity.ImportTime.ToString("yyyy-MM-dd");

            // Same colour reset as on Load and on selection change, so the links blend into the
            // row until hover.
            this.btnDelete.ForeColor = this.BackColor;
            this.btnCollect.ForeColor = this.BackColor;

            //查看状态
            ExamineStatus(entity.Id);
        }

        #endregion

        #region 查看是否已安装
        /// <summary>
        /// 已安装
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _appHasInstallModel_ChangeHasInstalled(object sender, CommonEventArgs<HasInstallInfo> e)
        {
            // Forwards each install-state change from AppHasInstallModel.
            SetHasInstall(e.Result);
        }

        /// <summary>
        /// 设置已安装事件
        /// </summary>
        /// <param name="installInfo"></param>
        private void SetHasInstall(HasInstallInfo installInfo)
        {
            // The event may arrive off the UI thread, so the update is marshalled. A withdrawn
            // resource keeps its disabled controls and ignores install state.
            this.UIThread(new MethodInvoker(() =>
            {
                if (this.HadWithdrawn)
                {
                    return;
                }

                // Installed: ShouldUpdate shows "更新" and enables the checkbox but leaves
                // btnInstall.Enabled as it was. Equal version, or a phone version that is not
                // higher (LowVersion false), shows installed and disables both.
                if (installInfo.HasInstall)
                {
                    //需要升级

                    if (installInfo.ShouldUpdate)
                    {
                        btnInstall.BtnText = "更新";
                        ckb.Enabled = true;
                        return;
                    }

                    //版本相同

                    if (installInfo.IsEquals)
                    {
                        btnInstall.BtnText = "已安装";

                        btnInstall.Enabled = false;
                        ckb.Enabled = false;
                        return;
                    }

                    //不能降级

                    if (!installInfo.LowVersion)
                    {
                        btnInstall.BtnText = "已安装";
                        btnInstall.Enabled = false;
                        ckb.Enabled = false;
                        return;
                    }

                    //允许降级
                    btnInstall.BtnText = "安装";
                    // Installed with a higher version on the phone (LowVersion): installing the
                    // package's version over it is allowed.
                    btnInstall.Enabled = true;
                    ckb.Enabled = true;
                }
                else
                {
                    //是否安装
                    btnInstall.BtnText = "安装";
                    // Not installed: install is enabled.
                    btnInstall.Enabled = true;
                    ckb.Enabled = true;
                }
            }));
        }

        /// <summary>
        /// 开始操作
        /// </summary>
        /// <param name="methodInvoker"></param>
        private void BeginUIThread(MethodInvoker methodInvoker)
        {
            // Runs the delegate asynchronously through delegate BeginInvoke, with no callback and
            // no wait for completion.
            UIDelegate uiDelegate = new UIDelegate(methodInvoker.Invoke);
            uiDelegate.BeginInvoke(null, null);
        }

        /// <summary>
        /// UI线程委托
        /// </summary>
        private delegate void UIDelegate();
        #endregion

        #region 查看当前资源含不含审核状态
        /// <summary>
        /// 查看当前资源含不含审核状态
        /// </summary>
        /// <param name="resourceId"></param>
        private void ExamineStatus(string resourceId)
        {
            // Linear search by Id; the first match wins.
            List<ResourceEntity> resourceEntityList = ExamineResourceManageModel.Instance.GetAllItem();
            ResourceEntity HasResourceEntity = null;
            foreach (var item in resourceEntityList)
            {
                if (item.Id == resourceId)
                {
                    HasResourceEntity = item;
                    break;
                }
            }
            if (HasResourceEntity != null)
            {
                //本地库中的查看
                SetInstallStatus(HasResourceEntity);
            }
            else
            {
                // The field keeps only the latest query, so ZenvolixDispose can unhook its
                // completion handler.
                ExamineModel = new ExamineResourceModel(resourceId);

                ExamineModel.ZalsatoExecuteAsynCompleted -= ExamineModel_ZalsatoExecuteAsynCompleted;
                ExamineModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<ResourceEntity>>(ExamineModel_ZalsatoExecuteAsynCompleted);

                // Completion may arrive on another thread, which is why SetInstallStatus marshals
                // to the UI thread.
                ExamineModel.ZalsatoExecuteAsyn();
            }
        }
        #endregion

        /// <summary>
        /// A failed query is ignored and leaves the install button in its designer state. A null
        /// ResourceEntity on the model counts as not withdrawn in SetInstallStatus.
        /// </summary>
        void ExamineModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<ResourceEntity> e)
        {
            if (e.Exception == null)
            {
                ExamineResourceModel model = sender as ExamineResourceModel;

                SetInstallStatus(model.ResourceEntity);
            }
        }

        #region 判断资源是否撤消，CMS端是否下架
        private Boolean _hadWithdrawn = false;
        /// <summary>
        /// 已经撤消资源
        /// </summary>
        private Boolean HadWithdrawn
        {
            // Setting true logs the resource and disables install and selection. Setting false
            // re-enables nothing.
            get { return _hadWithdrawn; }
            set
            {
                _hadWithdrawn = value;
                if (value)
                {
                    ToolModel.WriteLog(FuncType.All, "应用：{0}/ID：{1} 查询返回已下架", this.ResourceEntity.ResourceName, this.ResourceEntity.Id);
                    btnInstall.Enabled = false;
                    ckb.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 判断是否已经下架
        /// </summary>
        /// <param name="entity"></param>
        private void SetInstallStatus(ResourceEntity entity)
        {
            // A Status other than "0" marks the resource withdrawn and stops there; a null entity
            // counts as available. The install-state model is built only on the first available
            // result, so later calls only update the withdrawn flag.
            this.UIThread(new MethodInvoker(() =>
            {
                //判断是否已经下架
                if (entity != null && entity.Status != "0")
                {
                    this.HadWithdrawn = true;
                    return;
                }
                else
                {
                    this.HadWithdrawn = false;
                }

                if (_appHasInstallModel == null)
                {
                    // Built from the row's own ResourceEntity, not the queried entity passed in.
                    _appHasInstallModel = new AppHasInstallModel(this.ResourceEntity);
                    _appHasInstallModel.Flag = FuncType.All;

                    _appHasInstallModel.ChangeHasInstalled -= new EventHandler<CommonEventArgs<HasInstallInfo>>(_appHasInstallModel_ChangeHasInstalled);
                    _appHasInstallModel.ChangeHasInstalled += new EventHandler<CommonEventArgs<HasInstallInfo>>(_appHasInstallModel_ChangeHasInstalled);
                    // Subscribing before Init lets a result raised during Init reach the handler.
                    _appHasInstallModel.Init();
                }
            }));
        }

        #endregion

        #region 删除应用
        /// <summary>
        /// 删除应用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Any result other than Cancel goes on to delete.
            DialogResult result = MMMsg.Show(this, NoticeType.Warnning, "确定要删除应用?", "提示", Buttons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }

            // Removes the resource from the completed and active download lists, then from the
            // local and offline lists. Each of those two searches is rerun with a null argument so
            // their views refresh.
            IDownloadModel downloadEntity = MMDownloadModelFactory.Instance.CreateInstance(ResourceEntity, ZenvolixGlobalModel.Instance.DownloadManagerModel);
            ZenvolixGlobalModel.Instance.DownloadManagerModel.CompletedManagerModel.RemoveItem(downloadEntity);
            ZenvolixGlobalModel.Instance.DownloadManagerModel.RemoveItem(downloadEntity);

            LocalResourceManagerModel.Instance.RemoveItem(this.ResourceEntity);
            LocalResourceManagerModel.Instance.SearchModel.ZalsatoExecuteAsyn(null);

            OffResourceManagerModel.Instance.RemoveItem(this.ResourceEntity);
            OffResourceManagerModel.Instance.SearchModel.ZalsatoExecuteAsyn(null);
        }
        #endregion

        #region 安装
        /// <summary>
        /// 安装
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Without a connected phone, only a message is shown.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                return;
            }

            // When configured, the phone-number dialog may appear first. Installation proceeds
            // whatever the dialog returns, and both branches use install type "1".
            if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer)//判断是否需要输入手机号
            {
                if (MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
                {
                    PhoneNumForm dialog = new PhoneNumForm();
                    dialog.ShowDialog();
                }
                //安装
                InstallResource("1");
            }
            else
            {
                //安装
                InstallResource("1");
            }
        }

        /// <summary>
        /// 安装应用
        /// </summary>
        public void InstallResource(String installType)
        {
            // Also reachable from outside; returns silently when no phone is connected.
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }

            if (_appHasInstallModel != null && _appHasInstallModel.HasInstallInfo != null)
            {
                // An app that is installed and needs no update is not installed again, unless the
                // phone has a higher version (LowVersion): installing over it is allowed, as the
                // enabled install button shows.
                if (!_appHasInstallModel.HasInstallInfo.LowVersion && (!_appHasInstallModel.HasInstallInfo.ShouldUpdate) && _appHasInstallModel.HasInstallInfo.HasInstall)
                {
                    return;
                }
            }

            //创建线程进行安装
            UpgradeInstallClass upinstall = new UpgradeInstallClass(this.ResourceEntity, installType);
            // Returns at once; the work runs on the new thread.
            upinstall.Install();
        }

        /// <summary>
        /// Holds the resource and install type for a background install, so the web-service lookup
        /// and the hand-off do not block the UI thread.
        /// </summary>
        class UpgradeInstallClass
        {
            ResourceEntity ResourceEntity;
            String InstallType;
            public UpgradeInstallClass(ResourceEntity ResourceEntity, String InstallType)
            {
                this.ResourceEntity = ResourceEntity;
                this.InstallType = InstallType;
            }
            public void Install()
            {
                //启动新线程 判断是否有新版本 将新版本替换当前操作
                Thread t = new Thread(new ThreadStart(InnserInstall));
                t.Start();
            }
            /// <summary>
            /// Each phone check is repeated because the phone can disconnect during the web-service
            /// call.
            /// </summary>
            private void InnserInstall()
            {
                if (MMMainModel.Instance.CurrentMobileModel == null)
                    return;
                //查看是否有新版本 且不是离线模式
                if (!MMApplicationModel.Instance.IsOffline)
                {
                    try
                    {
                        MMLoginModel model = ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;
                        // A result with a different HashValue is treated as a newer package. Its
                        // local-path and display fields are blanked, ImportTime is set to now, and
                        // it is adopted only if Replace succeeds. Any exception is swallowed and
                        // the original resource is installed.
                        ResourceEntity new_res = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetSingleResourceSpeed(model.UserInfoChannelEntity.ProvinceCode, model.UserInfoChannelEntity.CityCode, ResourceEntity.Id, model.UserEntity.Id, model.SpeedFlag, MMApplicationModel.Instance.GetAuthInfo());
                        if (new_res != null && ResourceEntity.HashValue != new_res.HashValue)
                        {
                            new_res.LocalFullPath = "";
                            new_res.PictureUrl = "";
                            new_res.ImportTime = DateTime.Now;
                            new_res.TypeId = "";
                            new_res.PictureUrl = "";
                            new_res.Environment = "";
                            new_res.CreateTimeStr = "";
                            new_res.FileSizeStr = "";
                            new_res.Remark = "";
                            new_res.SimpleRemark = "";
                            new_res.DetailUrl = "";
                            new_res.MobileApkName = "";
                            bool res = LocalResourceManagerModel.Instance.Replace(new_res);//替换资源
                            if (res)
                                ResourceEntity = new_res;
                        }
                    }
                    catch
                    {
                    }
                }

                if (MMMainModel.Instance.CurrentMobileModel == null)
                    return;
                // Sets the install type on whichever entity, original or replaced, will be
                // installed.
                ResourceEntity.InstallType = InstallType;
                IResourceModel resourceModel = GlobalFactory.Instance.ResourceModelFactory.CreateInstance(MMMainModel.Instance.CurrentMobileModel, ResourceEntity);

                // Reuses the phone's existing model for this resource if one exists; otherwise it
                // creates one and starts it.
                IResourceModel resModel = (IResourceModel)MMMainModel.Instance.CurrentMobileModel.ResourceManagerModel.Exists(resourceModel);
                if (resModel == null)
                {
                    resModel = MMMainModel.Instance.CurrentMobileModel.ResourceManagerModel.CreateModel(ResourceEntity);
                    resModel.ZalsatoExecuteAsyn();
                    return;
                }

                // An existing model that is neither running nor queued is started again.
                if (resModel.ModelState != CommonState.Executing && resModel.ModelState != CommonState.Waiting)
                {
                    resModel.ZalsatoExecuteAsyn();
                    return;
                }

                // A model still executing is restarted only when the phone's app list lacks its
                // package. A waiting model is left alone.
                if (resModel.ModelState == CommonState.Executing && !string.IsNullOrEmpty(resModel.ResourceEntity.ApkPackageName))
                {
                    AppInfo info = MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.MyAppInfo.Find(item => item.packageName == resModel.ResourceEntity.ApkPackageName);
                    if (info == null)
                    {
                        resModel.ZalsatoExecuteAsyn();
                    }
                }
            }
        }
        /// <summary>
        /// 停止所有查询线程
        /// </summary>
        public void ZenvolixDispose()
        {
            // Detaches the examine query's completion handler so a late result no longer updates
            // this row.
            if (ExamineModel != null)
            {
                ExamineModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<ResourceEntity>>(ExamineModel_ZalsatoExecuteAsynCompleted);
            }

            if (_appHasInstallModel != null)
            {
                // Releases the install-state model's event hooks.
                _appHasInstallModel.ClearMobileEvent(true);
            }
        }

        #endregion

        #region 收藏应用

        /// <summary>
        /// Builds a one-item favourite request for this resource and checks it asynchronously.
        /// </summary>
        private void btnCollect_Click(object sender, EventArgs e)
        {
            List<String> appIdList = new List<String>();
            appIdList.Add(this.ResourceEntity.Id);
            List<CollectAppEntity> collectAppList = new List<CollectAppEntity>();//收藏App所需要的查询对象

            foreach (string appId in appIdList)
            {
                CollectAppEntity entity = new CollectAppEntity();
                entity.ResourceId = appId;
                collectAppList.Add(entity);
            }

            CollectAppClass appClass = new CollectAppClass(collectAppList);
            appClass.HandleChangeCompleted -= new EventHandler<CommonEventArgs<MsgResults>>(AppClass_CheckCollectAppHandleChangeCompleted);
            appClass.HandleChangeCompleted += new EventHandler<CommonEventArgs<MsgResults>>(AppClass_CheckCollectAppHandleChangeCompleted);
            appClass.CheckCollectApp();
        }

        /// <summary>
        /// Marshalled to the UI thread because the check completes asynchronously.
        /// </summary>
        private void AppClass_CheckCollectAppHandleChangeCompleted(object sender, CommonEventArgs<MsgResults> e)
        {
            this.UIThread(new MethodInvoker(() =>
            {
                // SUCCESS means the favourite check succeeded and the tag dialog can open. Any
                // other code shows the message from the result.
                if (e.Result.Code == (int)ErrorCode.SUCCESS)
                {
                    //打开标签分类窗口
                    LabelClassifyForm DialogForm = new LabelClassifyForm(e.Result.CollectAppList, true);
                    DialogForm.ShowDialog();
                }
                else
                {
                    MMMsg.Show(e.Result.Message);
                }
            }));
        }
        #endregion

        /// <summary>
        /// Hides the link labels' text colour against the row background until hover.
        /// </summary>
        private void ResourceDownloadItem_Load(object sender, EventArgs e)
        {
            this.btnDelete.ForeColor = this.BackColor;
            this.btnCollect.ForeColor = this.BackColor;
        }
    }
}
