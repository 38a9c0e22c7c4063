/*
 * Implements a Windows Forms list row that shows one installed mobile app: its name, icon, size,
 * storage location and version. From the row the user can select the app, uninstall it, move it
 * between SD card and phone memory, upgrade it or ignore an upgrade. SetAppItem binds the row to
 * an AppInfoUIModel, fills the labels, resolves the icon and subscribes to the move, uninstall and
 * upgrade models. Those handlers switch to the UI thread and drive one shared progress bar, one
 * error label and the uninstall button. The action methods check CanSelect and then start an
 * asynchronous model operation, whose results come back through those handlers. SetAppItem must
 * run before any action, handler or ZenvolixDispose, and IgnoreUpgrade also needs the Load event
 * to have fired.
 */
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using System;
using System.Text;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.Controls;
using System.IO;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// One list row bound to an AppInfoUIModel. It shows the app's details and mirrors the state of
    /// the app's move, uninstall and upgrade models. ZenvolixDispose must be called before the row
    /// is discarded, so the models drop their handlers.
    /// </summary>
    public class MobileInstallAppItem : TableControlItemBase
    {
        /// <summary>
        /// Designer container released in Dispose; InitializeComponent does not assign it, so the
        /// null check in Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Selection checkbox, kept in step with IsSelect and the row's Selected state by the
        /// handlers wired in the constructor.
        /// </summary>
        private Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle ckb;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Label lblVersion;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnUninstall;
        /// <summary>
        /// Error label shared by the move and uninstall models; hidden until an exception event
        /// carries a non-null CommonException.
        /// </summary>
        private System.Windows.Forms.Label lblError;
        /// <summary>
        /// Progress bar shared by move, uninstall and upgrade; shown only while one of those models
        /// reports IsBusy.
        /// </summary>
        private Zalsato.Zenvolix.Client.Window.Controls.ProgressBar2 zenvolixProgressControl1;

        /// <summary>
        /// Releases only the designer container on an explicit dispose; the model event handlers
        /// are removed by ZenvolixDispose, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the child controls at fixed pixel positions with layout suspended until the end.
        /// The label texts set here show until SetAppItem overwrites them, and pbImage uses the
        /// default icon as its image, error image and initial image, so a failed or pending
        /// ImageLocation load still shows that icon.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileInstallAppItem));
            this.ckb = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnUninstall = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.lblError = new System.Windows.Forms.Label();
            this.zenvolixProgressControl1 = new Zalsato.Zenvolix.Client.Window.Controls.ProgressBar2();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // ckb
            // 
            this.ckb.BackGround = System.Drawing.Color.White;
            this.ckb.BorderColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.ckb.Checked = false;
            this.ckb.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ckb.CheckedImage")));
            this.ckb.Location = new System.Drawing.Point(21, 21);
            this.ckb.Margin = new System.Windows.Forms.Padding(0);
            this.ckb.Name = "ckb";
            this.ckb.Size = new System.Drawing.Size(14, 14);
            this.ckb.TabIndex = 1;
            // 
            // lblAppName
            // 
            this.lblAppName.Location = new System.Drawing.Point(83, 8);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(175, 38);
            this.lblAppName.TabIndex = 3;
            this.lblAppName.Text = "应用名称";
            this.lblAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblSize.Location = new System.Drawing.Point(264, 22);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(17, 12);
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "0M";
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblPosition.Location = new System.Drawing.Point(390, 22);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(53, 12);
            this.lblPosition.TabIndex = 3;
            this.lblPosition.Text = "存储位置";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblVersion.Location = new System.Drawing.Point(516, 22);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(41, 12);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "v1.1.1";
            // 
            // btnUninstall
            // 
            this.btnUninstall.BackColor = System.Drawing.Color.Transparent;
            this.btnUninstall.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Unintall_58_26;
            this.btnUninstall.BtnText = "卸载";
            this.btnUninstall.ButtonSize = new System.Drawing.Size(58, 26);
            this.btnUninstall.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnUninstall.ForeColor = System.Drawing.Color.White;
            this.btnUninstall.IsMutex = false;
            this.btnUninstall.IsOpenSelected = false;
            this.btnUninstall.IsRadioButton = false;
            this.btnUninstall.IsText = true;
            this.btnUninstall.Location = new System.Drawing.Point(679, 14);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.OffSetX = 1;
            this.btnUninstall.OffSetY = 0;
            this.btnUninstall.Selected = false;
            this.btnUninstall.Size = new System.Drawing.Size(58, 26);
            this.btnUninstall.TabIndex = 4;
            this.btnUninstall.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnUninstall.TextMaxWidth = 0;
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // pbImage
            // 
            this.pbImage.ErrorImage = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.ico_default;
            this.pbImage.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.ico_default;
            this.pbImage.InitialImage = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.ico_default;
            this.pbImage.Location = new System.Drawing.Point(42, 8);
            this.pbImage.Margin = new System.Windows.Forms.Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(38, 38);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 2;
            this.pbImage.TabStop = false;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblError.Location = new System.Drawing.Point(678, 41);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 12);
            this.lblError.TabIndex = 5;
            this.lblError.Visible = false;
            // 
            // zenvolixProgressControl1
            // 
            this.zenvolixProgressControl1.Location = new System.Drawing.Point(592, 22);
            this.zenvolixProgressControl1.Margin = new System.Windows.Forms.Padding(0);
            this.zenvolixProgressControl1.Name = "zenvolixProgressControl1";
            this.zenvolixProgressControl1.Size = new System.Drawing.Size(74, 11);
            this.zenvolixProgressControl1.TabIndex = 6;
            this.zenvolixProgressControl1.Value = 0;
            this.zenvolixProgressControl1.Visible = false;
            // 
            // MobileInstallAppItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.zenvolixProgressControl1);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnUninstall);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.ckb);
            this.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Name = "MobileInstallAppItem";
            this.Load += new System.EventHandler(this.MobileInstallAppItem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Set by SetAppItem; the action methods, handlers and ZenvolixDispose all read it
        /// directly, so it must hold a non-null model before any of them runs.
        /// </summary>
        public AppInfoUIModel AppInfoUIModel { get; set; }

        /// <summary>
        /// Captured from the shared instance in the Load handler, so it is null until the control
        /// has loaded.
        /// </summary>
        public MobileMarketBLL.Model.UIModel.MobileAppManagerModel MobileAppManagerModel { get; private set; }

        public MobileInstallAppItem()
        {
            // Must come first, because the lines below subscribe to ckb, which is created here.
            InitializeComponent();
            // Ticking the checkbox updates both IsSelect and the row's Selected state. A selection
            // change on the row is pushed back to the checkbox.
            ckb.ChangeChecked += (sender, args) => { IsSelect = args.Result; this.Selected = args.Result; };
            this.ChangeChecked += (sender, args) => { ckb.Checked = args.Result; };
        }
        /// <summary>
        /// Backing field for IsSelect; writing through the property also updates the checkbox.
        /// </summary>
        protected bool _IsSelect;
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

        public void SetAppItem(AppInfoUIModel appInfoUIModel)
        {
            // A null model is ignored, and the row keeps its previous binding.
            if (appInfoUIModel == null) return;

            // The property is set before the icon branch, which reads AppInfoUIModel rather than
            // the parameter.
            this.AppInfoUIModel = appInfoUIModel;
            lblAppName.Text = appInfoUIModel.AppInfo.appName;
            // isInstalledSD picks the storage text; AppMoveModel_ZalsatoExecuteAsynCompleted
            // applies the same rule after a move.
            lblPosition.Text = appInfoUIModel.AppInfo.isInstalledSD ? "SD卡" : "手机内存";
            // Example: "12.5m" becomes "12.5M", then "12.5", then "12.5MB". "3MB" comes out as
            // "3MB".
            lblSize.Text = appInfoUIModel.AppInfo.size.ToUpper().Replace("M", "").Replace("B", "") + "MB";
            lblVersion.Text = appInfoUIModel.AppInfo.versionName;
            //基本ICON
            if (appInfoUIModel.AppInfo != null && !string.IsNullOrEmpty(appInfoUIModel.AppInfo.ICOPath))
            {
                // The icon path on AppInfo wins. Next comes an icon file already on disk. Only
                // then is it fetched asynchronously.
                pbImage.ImageLocation = appInfoUIModel.AppInfo.ICOPath;
            }
            else
                if (File.Exists(AppInfoUIModel.AppInfoICOModel.ICOFilePath))
                {
                    pbImage.ImageLocation = AppInfoUIModel.AppInfoICOModel.ICOFilePath;
                }
                else
                {
                    // Detaching before attaching keeps one handler even when SetAppItem runs again
                    // for the same model.
                    AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsynCompleted -= AppInfoICOModel_ZalsatoExecuteAsynCompleted;
                    AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsynCompleted += AppInfoICOModel_ZalsatoExecuteAsynCompleted;
                    // A fetch that is already running is not restarted. The handler attached above
                    // still receives its completion.
                    if (AppInfoUIModel.AppInfoICOModel.ModelState != CommonState.IsExecuting)
                    {
                        // The fetched icon is loaded by
                        // AppInfoICOModel_ZalsatoExecuteAsynCompleted, which sets ImageLocation
                        // only if the file then exists.
                        AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsyn();
                    }
                }
            //注册事件
            AppInfoUIModel.AppMoveModel.ChangeModelState -= AppMoveModel_ChangeModelState;
            // Each handler is detached here and attached again below, so binding the same model
            // twice leaves one registration per handler.
            AppInfoUIModel.AppUninstallModel.ChangeModelState -= AppUninstallModel_ChangeModelState;
            AppInfoUIModel.AppUpgradeModel.ChangeModelState -= AppUninstallModel_ChangeModelState;
            AppInfoUIModel.AppMoveModel.ChangeProgressPercentage -= AppMoveModel_ChangeProgressPercentage;
            AppInfoUIModel.AppUninstallModel.ChangeProgressPercentage -= AppUninstallModel_ChangeProgressPercentage;
            AppInfoUIModel.AppMoveModel.ChangeCommonException -= AppMoveModel_ChangeCommonException;
            AppInfoUIModel.AppUninstallModel.ChangeCommonException -= AppUninstallModel_ChangeCommonException;
            AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsynCompleted -= AppMoveModel_ZalsatoExecuteAsynCompleted;

            AppInfoUIModel.ChangeCanSelect -= AppItemUIModel_ChangeCanSelect;

            AppInfoUIModel.AppMoveModel.ChangeModelState += AppMoveModel_ChangeModelState;
            AppInfoUIModel.AppUninstallModel.ChangeModelState += AppUninstallModel_ChangeModelState;
            // Upgrade state changes go to the uninstall state handler, so an upgrade shows and
            // hides the same progress bar and toggles the same button.
            AppInfoUIModel.AppUpgradeModel.ChangeModelState += AppUninstallModel_ChangeModelState;
            AppInfoUIModel.AppMoveModel.ChangeProgressPercentage += AppMoveModel_ChangeProgressPercentage;
            AppInfoUIModel.AppUninstallModel.ChangeProgressPercentage += AppUninstallModel_ChangeProgressPercentage;
            AppInfoUIModel.AppMoveModel.ChangeCommonException += AppMoveModel_ChangeCommonException;
            AppInfoUIModel.AppUninstallModel.ChangeCommonException += AppUninstallModel_ChangeCommonException;
            // Move completion is watched for the whole binding, whereas uninstall completion is
            // attached per call in Uninstall.
            AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsynCompleted += AppMoveModel_ZalsatoExecuteAsynCompleted;
            AppInfoUIModel.ChangeCanSelect += AppItemUIModel_ChangeCanSelect;
            // These checks restore the progress display for an operation already running when the
            // row is bound. They run in this order, so if several are busy, the last busy one's
            // percentage is what is shown.
            if (AppInfoUIModel.AppMoveModel.ModelState == CommonState.IsBusy)
            {
                zenvolixProgressControl1.Visible = true;
                btnUninstall.Enabled = false;
                zenvolixProgressControl1.Value = AppInfoUIModel.AppMoveModel.ProgressPercentage;
            }
            if (AppInfoUIModel.AppUninstallModel.ModelState == CommonState.IsBusy)
            {
                zenvolixProgressControl1.Visible = true;
                btnUninstall.Enabled = false;
                zenvolixProgressControl1.Value = AppInfoUIModel.AppUninstallModel.ProgressPercentage;
            }
            if (AppInfoUIModel.AppUpgradeModel.ModelState == CommonState.IsBusy)
            {
                zenvolixProgressControl1.Visible = true;
                btnUninstall.Enabled = false;
                zenvolixProgressControl1.Value = AppInfoUIModel.AppUpgradeModel.ProgressPercentage;
            }
            // The checkbox follows CanSelect. Later changes arrive through
            // AppItemUIModel_ChangeCanSelect.
            ckb.Enabled = AppInfoUIModel.CanSelect;
        }

        public void MoveToSD()
        {
            // Both directions run the same move model. The SD check makes sure it only starts when
            // the app is on the other storage.
            if (!AppInfoUIModel.CanSelect) return;
            // Example: with isInstalledSD true the app is already on SD, so the call returns and
            // no move starts.
            if (AppInfoUIModel.AppInfo.isInstalledSD) return;
            AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// Counterpart of MoveToSD: it proceeds only when the row is selectable and isInstalledSD
        /// is true.
        /// </summary>
        public void MoveToMemroy()
        {
            if (!AppInfoUIModel.CanSelect) return;
            if (!AppInfoUIModel.AppInfo.isInstalledSD) return;
            AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// Starts the uninstall without a prompt; btnUninstall_Click adds the optional confirmation
        /// before calling this.
        /// </summary>
        public void Uninstall()
        {
            if (!AppInfoUIModel.CanSelect) return;
            // The completion handler is attached for each uninstall and detaches itself when it
            // runs.
            AppInfoUIModel.AppUninstallModel.ZalsatoExecuteAsynCompleted += AppUninstallModel_ZalsatoExecuteAsynCompleted;
            // State, progress and error events from this run reach the handlers attached in
            // SetAppItem.
            AppInfoUIModel.AppUninstallModel.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// On success it removes this row's AppInfo from the current device's app list; on failure
        /// it only detaches itself.
        /// </summary>
        void AppUninstallModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.AppInfoUIModel.AppUninstallModel.ZalsatoExecuteAsynCompleted -= AppUninstallModel_ZalsatoExecuteAsynCompleted;

            // The app leaves the device's app list only when the uninstall succeeded and a device
            // is current.
            if (e.Exception == null)
            {
                if (MMMainModel.Instance.CurrentMobileModel != null)
                {
                    MMMainModel.Instance.CurrentMobileModel.MMMobileDeviceInfo.MyAppInfo.RemoveItem(this.AppInfoUIModel.AppInfo);
                }
            }
        }
        public void Upgrade()
        {
            if (!AppInfoUIModel.CanSelect) return;
            // A null UpgradeEntity means no upgrade is known, which is also the state
            // IgnoreUpgrade leaves behind.
            if (AppInfoUIModel.AppInfo.UpgradeEntity == null) return;
            AppInfoUIModel.AppUpgradeModel.ZalsatoExecuteAsyn();
        }
        public void IgnoreUpgrade()
        {
            // This needs the Load handler to have run first, because MobileAppManagerModel is only
            // set there. After the upgrade entity is cleared, the upgrade search runs again with
            // no parameters.
            AppInfoUIModel.AppInfo.UpgradeEntity = null;
            // When Exists returns a model, its UpgradeEntity is cleared too, so the manager's
            // entry agrees with this row's entry even if they are different objects.
            AppInfoUIModel model = this.MobileAppManagerModel.Exists(AppInfoUIModel);
            if (model != null)
            {
                model.AppInfo.UpgradeEntity = null;
            }
            this.MobileAppManagerModel.UpgradeAppSearchModel.ZalsatoExecuteAsyn((SearchModelPara)null);
        }

        void AppMoveModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            // Model events are marshalled to the UI thread before any control is touched.
            this.UIThread(() =>
            {
                // Example: IsBusy shows the bar and disables Uninstall; any other state hides the
                // bar and enables the button.
                zenvolixProgressControl1.Visible = e.Result == CommonState.IsBusy;
                // Move and uninstall share one progress bar and one error label. The last event
                // received decides what is shown. Uninstall stays disabled while the bar is
                // visible.
                btnUninstall.Enabled = !zenvolixProgressControl1.Visible;
            });
        }

        /// <summary>
        /// Wired to both the uninstall and the upgrade model in SetAppItem, so both drive the same
        /// bar and button.
        /// </summary>
        void AppUninstallModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                zenvolixProgressControl1.Visible = e.Result == CommonState.IsBusy;
                btnUninstall.Enabled = !zenvolixProgressControl1.Visible;
            });
        }

        /// <summary>
        /// The reported percentage is written straight to the bar that the move percentage handler
        /// also writes.
        /// </summary>
        void AppUninstallModel_ChangeProgressPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() => zenvolixProgressControl1.Value = e.Result);
        }

        void AppMoveModel_ChangeProgressPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() => zenvolixProgressControl1.Value = e.Result);
        }

        void AppMoveModel_ChangeCommonException(object sender, CommonEventArgs<CommonException> e)
        {
            this.UIThread(() =>
            {
                // A null exception clears the error message.
                if (e.Result == null)
                {
                    lblError.Text = "";
                    lblError.Visible = false;
                }
                else
                {
                    // The exception code is looked up in the global string table, so the label
                    // shows that text rather than the raw code.
                    lblError.Text = ZenvolixGlobalModel.Instance.Globalization.GetString(e.Result.ExceptionCode);
                    lblError.Visible = true;
                }
            });
        }

        /// <summary>
        /// Same behaviour as the move error handler, writing the same label, so whichever error
        /// event comes last is shown.
        /// </summary>
        void AppUninstallModel_ChangeCommonException(object sender, CommonEventArgs<CommonException> e)
        {
            this.UIThread(() =>
            {
                if (e.Result == null)
                {
                    lblError.Text = "";
                    lblError.Visible = false;
                }
                else
                {
                    lblError.Text = ZenvolixGlobalModel.Instance.Globalization.GetString(e.Result.ExceptionCode);
                    lblError.Visible = true;
                }
            });
        }

        void AppMoveModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                // A failed move leaves the position label as it was.
                if (e.Exception == null)
                {
                    // The sender is expected to be the move model. The position label is re-read
                    // from its AppInfo after a successful move.
                    MobileAppMoveModel appMoveModel = sender as MobileAppMoveModel;
                    lblPosition.Text = appMoveModel.AppInfo.isInstalledSD ? "SD卡" : "手机内存";
                }
            });
        }

        void AppItemUIModel_ChangeIsSelect(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() => ckb.Checked = e.Result);
        }

        void AppItemUIModel_ChangeCanSelect(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                // When CanSelect is false, both the checkbox and the uninstall button are
                // disabled.
                ckb.Enabled = e.Result;
                btnUninstall.Enabled = e.Result;
            });
        }

        void AppInfoICOModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                // The handler detaches itself, so it runs once for each fetch.
                this.AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsynCompleted -= AppInfoICOModel_ZalsatoExecuteAsynCompleted;
                // The file is checked again here, so a fetch that finishes without a file on disk
                // keeps the current image.
                if (e.Exception == null && !string.IsNullOrEmpty(this.AppInfoUIModel.AppInfoICOModel.ICOFilePath) && File.Exists(this.AppInfoUIModel.AppInfoICOModel.ICOFilePath))
                {
                    this.pbImage.ImageLocation = this.AppInfoUIModel.AppInfoICOModel.ICOFilePath;
                }
            });
        }

        private void btnUninstall_Click(object sender, EventArgs e)
        {
            // A confirmation is shown only when the UninstallPrompt setting is on. Cancel aborts
            // the uninstall.
            if (MMApplicationModel.Instance.ConfigData.UninstallPrompt)
            {
                // Only an explicit Cancel stops the uninstall; any other result goes on to
                // Uninstall.
                DialogResult result = MMMsg.Show(this, NoticeType.Warnning, "是否确认卸载？", "提示", Buttons.OKCancel);
                if (result == DialogResult.Cancel) return;
            }
            this.Uninstall();
        }

        private void ckb_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
        }

        /// <summary>
        /// This removes the handlers that SetAppItem attached. AppInfoUIModel must already be set.
        /// </summary>
        public void ZenvolixDispose()
        {
            // Detaches the same set of handlers that SetAppItem attaches, starting with the icon
            // completion handler.
            this.AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsynCompleted -= AppInfoICOModel_ZalsatoExecuteAsynCompleted;
            this.AppInfoUIModel.AppMoveModel.ChangeModelState -= AppMoveModel_ChangeModelState;
            this.AppInfoUIModel.AppUninstallModel.ChangeModelState -= AppUninstallModel_ChangeModelState;
            this.AppInfoUIModel.AppUpgradeModel.ChangeModelState -= AppUninstallModel_ChangeModelState;
            this.AppInfoUIModel.AppMoveModel.ChangeProgressPercentage -= AppMoveModel_ChangeProgressPercentage;
            this.AppInfoUIModel.AppUninstallModel.ChangeProgressPercentage -= AppUninstallModel_ChangeProgressPercentage;
            this.AppInfoUIModel.AppMoveModel.ChangeCommonException -= AppMoveModel_ChangeCommonException;
            this.AppInfoUIModel.AppUninstallModel.ChangeCommonException -= AppUninstallModel_ChangeCommonException;
            this.AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsynCompleted -= AppMoveModel_ZalsatoExecuteAsynCompleted;
            this.AppInfoUIModel.ChangeCanSelect -= AppItemUIModel_ChangeCanSelect;
        }

        private void MobileInstallAppItem_Load(object sender, EventArgs e)
        {
            // The right-hand side resolves to the type's shared static Instance, which the
            // property then holds for IgnoreUpgrade.
            this.MobileAppManagerModel = MobileAppManagerModel.Instance;
        }
    }
}
