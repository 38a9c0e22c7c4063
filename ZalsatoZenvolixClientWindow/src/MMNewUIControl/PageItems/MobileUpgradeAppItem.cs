/*
 * Shows one app as a row in the upgrade list, with its icon, name, storage location, size, current
 * and newest version, a checkbox, an upgrade button and an ignore link. SetAppItem binds an
 * AppInfoUIModel, fills the labels and subscribes to the state, progress, error and completion
 * events of its upgrade, move, uninstall and icon models and to its CanSelect change. Every
 * handler that touches controls runs its work through UIThread, toggling the shared progress bar,
 * the upgrade button and the error label. The checkbox, IsSelect and the inherited Selected flag
 * are kept in step. ZenvolixDispose detaches what SetAppItem and the upgrade click attached, so it
 * needs a bound model.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.SearchModel;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public partial class MobileUpgradeAppItem : TableControlItemBase
    {
        /// <summary>
        /// Backing field for IsSelect; besides that setter, only the CheckedEnabled setter writes
        /// it, and only to clear it.
        /// </summary>
        protected bool _IsSelect;

        public MobileUpgradeAppItem()
        {
            InitializeComponent();
            // Only the direct children present after InitializeComponent get these hover handlers;
            // the row itself uses the MobileUpgradeAppItem_MouseEnter and
            // MobileUpgradeAppItem_MouseLeave handlers wired in InitializeComponent.
            foreach (var control in Controls)
            {
                Control ctrl = control as Control;
                if (ctrl != null)
                {
                    ctrl.MouseEnter += new System.EventHandler(this.ResourceImportItem_MouseEnter);
                    ctrl.MouseLeave += new System.EventHandler(this.ResourceImportItem_MouseLeave);
                }
            }
            // Ticking the checkbox sets both IsSelect and the inherited Selected flag, and the
            // inherited ChangeChecked event pushes its result back into the checkbox, so either
            // side can drive the selection.
            ckb.ChangeChecked += (sender, args) => { IsSelect = args.Result; Selected = args.Result; };
            // After a selection change the ignore link's ForeColor is set to the row's current
            // BackColor, as the Load handler and SetAppItem also do.
            ChangeChecked += (sender, args) => { ckb.Checked = args.Result; btnIgnore.ForeColor = BackColor; };
            // The shared manager instance is used by the ignore actions to find the matching app
            // entry and to reload the upgrade list.
            MobileAppManagerModel = MobileAppManagerModel.Instance;
        }
        /// <summary>
        /// Hovering a child highlights the row unless it is selected, so a selected row keeps its
        /// own colour; the ignore link is shown regardless of CanSelect here.
        /// </summary>
        void ResourceImportItem_MouseEnter(object sender, System.EventArgs e)
        {
            if (Selected == false)
            {
                this.BackColor = Color.FromArgb(228, 241, 255);
            }
            btnIgnore.Vis = true;
        }

        void ResourceImportItem_MouseLeave(object sender, System.EventArgs e)
        {
            if (Selected == false)
            {
                // DiversityColor comes from the base item and is the resting colour an unselected
                // row returns to.
                this.BackColor = this.DiversityColor;
            }
            btnIgnore.Vis = false;
        }
        /// <summary>
        /// App信息栏位
        /// </summary>
        public AppInfoUIModel AppInfoUIModel { get; set; }
        /// <summary>
        /// 设置控件的值
        /// </summary>
        /// <param name="appItemUIModel"></param>
        public void SetAppItem(AppInfoUIModel appItemUIModel)
        {
            // A null model leaves the row and any previously bound model untouched.
            if (appItemUIModel == null)
            {
                return;
            }

            // Stored first because the icon and event code below read the AppInfoUIModel property
            // rather than the parameter.
            AppInfoUIModel = appItemUIModel;

            lblAppName.Text = appItemUIModel.AppInfo.appName;
            lblPosition.Text = appItemUIModel.AppInfo.isInstalledSD ? "SD卡" : "手机内存";
            // The size is shown as-is with an M suffix, e.g. size 12 gives "12M".
            lblSize.Text = appItemUIModel.AppInfo.size + "M";
            lblVersion.Text = "当前:v" + appItemUIModel.AppInfo.versionName;
            // The newest-version label is shown only when an upgrade entry exists, e.g. Version
            // 2.0 gives "最新:v2.0".
            if (appItemUIModel.AppInfo.UpgradeEntity != null)
            {
                lblNewVersion.Visible = true;
                lblNewVersion.Text = "最新:v" + appItemUIModel.AppInfo.UpgradeEntity.Version;
            }
            else
            {
                lblNewVersion.Visible = false;
            }
            // The icon comes from AppInfo.ICOPath first, then from an already downloaded icon
            // file, and only otherwise is the icon model asked to load it asynchronously.
            if (appItemUIModel.AppInfo!=null&&!string.IsNullOrEmpty(appItemUIModel.AppInfo.ICOPath))
            {
                pbImage.ImageLocation = appItemUIModel.AppInfo.ICOPath;
            }
            else if (System.IO.File.Exists(AppInfoUIModel.AppInfoICOModel.ICOFilePath))
            {
                pbImage.ImageLocation = AppInfoUIModel.AppInfoICOModel.ICOFilePath;
            }
            else
            {
                // Removing before adding keeps a single subscription when the same model is bound
                // again; the load is not started again while the model is in the Starting state.
                AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsynCompleted -= AppInfoICOModel_ZalsatoExecuteAsynCompleted;
                AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsynCompleted += AppInfoICOModel_ZalsatoExecuteAsynCompleted;
                if (AppInfoUIModel.AppInfoICOModel.ModelState != CommonState.Starting)
                {
                    AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsyn();
                }
            }
            // Same remove-then-add pattern for every model event, so rebinding the same
            // AppInfoUIModel never doubles a handler.
            AppInfoUIModel.AppUpgradeModel.ChangeModelState -= AppUpgradeModel_ChangeModelState;
            AppInfoUIModel.AppUpgradeModel.ChangeProgressPercentage -= AppUpgradeModel_ChangeProgressPercentage;
            AppInfoUIModel.AppUpgradeModel.ChangeCommonException -= AppUpgradeModel_ChangeCommonException;
            AppInfoUIModel.AppMoveModel.ChangeProgressPercentage -= AppMoveModel_ChangeProgressPercentage;
            AppInfoUIModel.AppUpgradeModel.ChangeProgressPercentage += AppUpgradeModel_ChangeProgressPercentage;
            AppInfoUIModel.AppUpgradeModel.ChangeCommonException += AppUpgradeModel_ChangeCommonException;
            AppInfoUIModel.AppUpgradeModel.ChangeModelState += AppUpgradeModel_ChangeModelState;
            AppInfoUIModel.AppMoveModel.ChangeProgressPercentage += AppMoveModel_ChangeProgressPercentage;

            AppInfoUIModel.AppMoveModel.ChangeModelState -= AppMoveModel_ChangeModelState;
            AppInfoUIModel.AppUninstallModel.ChangeModelState -= AppUninstallModel_ChangeModelState;
            AppInfoUIModel.AppUninstallModel.ChangeProgressPercentage -= AppUninstallModel_ChangeProgressPercentage;
            AppInfoUIModel.AppMoveModel.ChangeCommonException -= AppMoveModel_ChangeCommonException;
            AppInfoUIModel.AppUninstallModel.ChangeCommonException -= AppUninstallModel_ChangeCommonException;
            AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsynCompleted -= AppMoveModel_ZalsatoExecuteAsynCompleted;
            AppInfoUIModel.ChangeCanSelect -= AppItemUIModel_ChangeCanSelect;

            AppInfoUIModel.AppMoveModel.ChangeModelState += AppMoveModel_ChangeModelState;
            AppInfoUIModel.AppUninstallModel.ChangeModelState += AppUninstallModel_ChangeModelState;
            AppInfoUIModel.AppUninstallModel.ChangeProgressPercentage += AppUninstallModel_ChangeProgressPercentage;
            AppInfoUIModel.AppMoveModel.ChangeCommonException += AppMoveModel_ChangeCommonException;
            AppInfoUIModel.AppUninstallModel.ChangeCommonException += AppUninstallModel_ChangeCommonException;
            AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsynCompleted += AppMoveModel_ZalsatoExecuteAsynCompleted;
            AppInfoUIModel.ChangeCanSelect += AppItemUIModel_ChangeCanSelect;

            // Restores the busy display when the row is bound while an operation is already
            // running; the checks run move, uninstall, upgrade, so if several run the later one
            // sets the bar, e.g. move at 40 and upgrade at 70 show 70.
            if (AppInfoUIModel.AppMoveModel.ModelState == CommonState.Runing)
            {
                zenvolixProgressControl1.Visible = true;
                btnUpgrade.Enabled = false;
                zenvolixProgressControl1.Value = AppInfoUIModel.AppMoveModel.ProgressPercentage;
            }
            if (AppInfoUIModel.AppUninstallModel.ModelState == CommonState.Runing)
            {
                zenvolixProgressControl1.Visible = true;
                btnUpgrade.Enabled = false;
                zenvolixProgressControl1.Value = AppInfoUIModel.AppUninstallModel.ProgressPercentage;
            }
            if (AppInfoUIModel.AppUpgradeModel.ModelState == CommonState.Runing)
            {
                zenvolixProgressControl1.Visible = true;
                btnUpgrade.Enabled = false;
                zenvolixProgressControl1.Value = AppInfoUIModel.AppUpgradeModel.ProgressPercentage;
            }
            // The checkbox follows CanSelect; AppItemUIModel_ChangeCanSelect keeps it in step
            // afterwards.
            ckb.Enabled = AppInfoUIModel.CanSelect;
            btnIgnore.ForeColor = BackColor;

        }

        /// <summary>
        /// Runing shows the progress bar and disables upgrading; any other state hides the bar and
        /// re-enables the button.
        /// </summary>
        void AppMoveModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                zenvolixProgressControl1.Visible = e.Result == CommonState.Runing;
                btnUpgrade.Enabled = !zenvolixProgressControl1.Visible;
            });
        }
        void AppMoveModel_ChangeProgressPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() => { zenvolixProgressControl1.Value = e.Result; });
        }


        /// <summary>
        /// Unlike the move and uninstall handlers, a running upgrade also disables the checkbox
        /// through CheckedEnabled, which clears the selection.
        /// </summary>
        void AppUpgradeModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                zenvolixProgressControl1.Visible = e.Result == CommonState.Runing;
                btnUpgrade.Enabled = !zenvolixProgressControl1.Visible;
                CheckedEnabled = !zenvolixProgressControl1.Visible;
            });
        }
        void AppUpgradeModel_ChangeProgressPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() => { zenvolixProgressControl1.Value = e.Result; });
        }
        /// <summary>
        /// A null exception hides the error label; otherwise the localized text for ExceptionCode
        /// is trimmed, and a text equal to "Cancel" is shown as an empty but visible label.
        /// </summary>
        void AppUpgradeModel_ChangeCommonException(object sender, CommonEventArgs<CommonException> e)
        {
            this.UIThread(() =>
            {
                if (e.Result == null)
                {
                    lblError.Text = "";
                    lblError.Visible = false;
                    return;
                }

                string err = ZenvolixGlobalModel.Instance.Globalization.GetString(e.Result.ExceptionCode).Trim();
                lblError.Text = err == "Cancel" ? "" : err;
                lblError.Visible = true;
            });
        }
        /// <summary>
        /// Any exception raised while updating the controls is swallowed.
        /// </summary>
        void AppUninstallModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                try
                {
                    zenvolixProgressControl1.Visible = e.Result == CommonState.Runing;
                    btnUpgrade.Enabled = !zenvolixProgressControl1.Visible;
                }
                catch { }
            });
        }
        void AppUninstallModel_ChangeProgressPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() => { zenvolixProgressControl1.Value = e.Result; });
        }
        /// <summary>
        /// 处理异常信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AppMoveModel_ChangeCommonException(object sender, CommonEventArgs<CommonException> e)
        {
            // Same as the upgrade error handler but without trimming or the "Cancel" special case.
            this.UIThread(() =>
            {
                if (e.Result == null)
                {
                    lblError.Text = "";
                    lblError.Visible = false;
                    return;
                }
                lblError.Text = ZenvolixGlobalModel.Instance.Globalization.GetString(e.Result.ExceptionCode);
                lblError.Visible = true;
            });
        }
        /// <summary>
        /// 处理异常信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AppUninstallModel_ChangeCommonException(object sender, CommonEventArgs<CommonException> e)
        {
            this.UIThread(() =>
            {
                if (e.Result == null)
                {
                    lblError.Text = "";
                    lblError.Visible = false;
                    return;
                }
                lblError.Text = ZenvolixGlobalModel.Instance.Globalization.GetString(e.Result.ExceptionCode);
                lblError.Visible = true;
            });
        }
        /// <summary>
        /// 移动卡结束处理，更新UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AppMoveModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // After a move without an exception, the location label is rebuilt from the sender's
            // AppInfo; a failed move leaves it unchanged.
            this.UIThread(() =>
            {
                if (e.Exception == null)
                {
                    MobileAppMoveModel item = sender as MobileAppMoveModel;
                    lblPosition.Text = item.AppInfo.isInstalledSD ? "SD卡" : "手机内存";
                }
            });
        }
        /// <summary>
        /// 可选状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AppItemUIModel_ChangeCanSelect(object sender, CommonEventArgs<bool> e)
        {
            // Losing CanSelect disables both the checkbox and the upgrade button; regaining it
            // enables both, even if an operation's state handler disabled the button earlier.
            this.UIThread(() =>
            {
                ckb.Enabled = e.Result;
                btnUpgrade.Enabled = e.Result;
            });
        }
        /// <summary>
        /// A one-shot handler: it unsubscribes itself first, then sets the icon only if the load
        /// raised no exception and the file path is non-empty and exists.
        /// </summary>
        void AppInfoICOModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsynCompleted -= AppInfoICOModel_ZalsatoExecuteAsynCompleted;
                if (e.Exception == null && !String.IsNullOrEmpty(AppInfoUIModel.AppInfoICOModel.ICOFilePath) && System.IO.File.Exists(AppInfoUIModel.AppInfoICOModel.ICOFilePath))
                {
                    pbImage.ImageLocation = AppInfoUIModel.AppInfoICOModel.ICOFilePath;
                }
            });
        }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelect
        {
            // Reads the field, not ckb.Checked, so the two agree only through the setter and
            // CheckedEnabled.
            get { return _IsSelect; }
            // Writes are ignored while the checkbox is disabled or when the value is unchanged;
            // e.g. with CheckedEnabled false, setting true leaves IsSelect false.
            set
            {
                if (CheckedEnabled && (_IsSelect != value))
                {
                    _IsSelect = value;
                    ckb.Checked = _IsSelect;
                }
            }
        }

        /// <summary>
        /// Backed directly by ckb.Enabled; disabling also clears the selection, bypassing the
        /// IsSelect guard that would reject the write.
        /// </summary>
        public bool CheckedEnabled
        {
            get { return ckb.Enabled; }
            set
            {
                ckb.Enabled = value;
                if (!value)
                {
                    _IsSelect = false;
                    ckb.Checked = false;
                }
            }
        }

        /// <summary>
        /// 点击升级时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnUpgrade_Click(object sender, System.EventArgs e)
        {
            // Does nothing while the model cannot be selected; the completion handler is re-added
            // each click so repeated clicks keep one subscription.
            if (!AppInfoUIModel.CanSelect) return;
            AppInfoUIModel.AppUpgradeModel.ZalsatoExecuteAsynCompleted -= AppUpgradeModel_ZalsatoExecuteAsynCompleted;
            AppInfoUIModel.AppUpgradeModel.ZalsatoExecuteAsynCompleted += AppUpgradeModel_ZalsatoExecuteAsynCompleted;
            AppInfoUIModel.AppUpgradeModel.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// 升级完成后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AppUpgradeModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // One-shot: unsubscribes before checking the result; it touches no controls, so it is
            // not run through UIThread.
            AppInfoUIModel.AppUpgradeModel.ZalsatoExecuteAsynCompleted -= AppUpgradeModel_ZalsatoExecuteAsynCompleted;
            if (e.Exception == null)
            {
                //重新加载升级列表
                MobileMarketBLL.Model.UIModel.MobileAppManagerModel.Instance.UpgradeAppSearchModel.ZalsatoExecuteAsyn();
            }
        }

        /// <summary>
        /// 手机管理Modle
        /// </summary>
        protected MobileAppManagerModel MobileAppManagerModel { get; set; }

        /// <summary>
        /// 资源释放
        /// </summary>
        public void ZenvolixDispose()
        {
            // Reads AppInfoUIModel without a null check, so it must only be called after
            // SetAppItem has bound a model.
            AppInfoUIModel.AppUpgradeModel.ChangeModelState -= AppUpgradeModel_ChangeModelState;
            AppInfoUIModel.AppUpgradeModel.ChangeProgressPercentage -= AppUpgradeModel_ChangeProgressPercentage;
            AppInfoUIModel.AppUpgradeModel.ChangeCommonException -= AppUpgradeModel_ChangeCommonException;
            AppInfoUIModel.AppInfoICOModel.ZalsatoExecuteAsynCompleted -= AppInfoICOModel_ZalsatoExecuteAsynCompleted;

            AppInfoUIModel.AppMoveModel.ChangeModelState -= AppMoveModel_ChangeModelState;
            AppInfoUIModel.AppUninstallModel.ChangeModelState -= AppUninstallModel_ChangeModelState;
            AppInfoUIModel.AppMoveModel.ChangeProgressPercentage -= AppMoveModel_ChangeProgressPercentage;
            AppInfoUIModel.AppUninstallModel.ChangeProgressPercentage -= AppUninstallModel_ChangeProgressPercentage;
            AppInfoUIModel.AppMoveModel.ChangeCommonException -= AppMoveModel_ChangeCommonException;
            AppInfoUIModel.AppUninstallModel.ChangeCommonException -= AppUninstallModel_ChangeCommonException;
            AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsynCompleted -= AppMoveModel_ZalsatoExecuteAsynCompleted;
            AppInfoUIModel.ChangeCanSelect -= AppItemUIModel_ChangeCanSelect;

            AppInfoUIModel.AppUpgradeModel.ZalsatoExecuteAsynCompleted -= AppUpgradeModel_ZalsatoExecuteAsynCompleted;
        }

        /// <summary>
        /// 移动到扩展卡
        /// </summary>
        public void MoveToSD()
        {
            // Moving to SD and to memory start the same AppMoveModel with no direction argument,
            // so each method runs it only when the app is on the opposite side.
            if (!AppInfoUIModel.CanSelect) return;
            if (AppInfoUIModel.AppInfo.isInstalledSD) { return; }
            AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsyn();
        }
        /// <summary>
        /// 移动到内存
        /// </summary>
        public void MoveToMemroy()
        {
            // Skips when the app is already in phone memory, the mirror of MoveToSD.
            if (!AppInfoUIModel.CanSelect) return;
            if (!AppInfoUIModel.AppInfo.isInstalledSD) { return; }
            AppInfoUIModel.AppMoveModel.ZalsatoExecuteAsyn();
        }
        /// <summary>
        /// 卸载
        /// </summary>
        public void Uninstall()
        {
            // Unlike the move and upgrade methods there is no state check beyond CanSelect.
            if (!AppInfoUIModel.CanSelect) return;
            AppInfoUIModel.AppUninstallModel.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// 升级
        /// </summary>
        public void Upgrade()
        {
           // Requires an upgrade entry, matching the newest-version label shown by SetAppItem.
           if (!AppInfoUIModel.CanSelect) return;
            if (AppInfoUIModel.AppInfo.UpgradeEntity == null) { return; }
            AppInfoUIModel.AppUpgradeModel.ZalsatoExecuteAsyn();
        }
        /// <summary>
        /// 忽略
        /// </summary>
        public void IgnoreUpgrade()
        {
            // Here the entry is cleared on this row's own AppInfo and on the manager's matching
            // instance before the upgrade list is refreshed.
            AppInfoUIModel.AppInfo.UpgradeEntity = null;
            // Exists looks up the manager's own entry for this app; it may be a different instance
            // from the row's model or null.
            AppInfoUIModel model = MobileAppManagerModel.Exists(AppInfoUIModel);
            if (model != null)
            {
                model.AppInfo.UpgradeEntity = null;
            }
            // Reloading the upgrade list lets the list rebuild without the ignored entry.
            MobileAppManagerModel.UpgradeAppSearchModel.ZalsatoExecuteAsyn();
        }

        private void btnIgnore_Click(object sender, EventArgs e)
        {
            // Unlike IgnoreUpgrade, the click clears only the manager's matching entry, not this
            // row's own AppInfo.UpgradeEntity, before reloading the list.
            if (AppInfoUIModel == null)
            {
                return;
            }

            AppInfoUIModel model = MobileAppManagerModel.Exists(AppInfoUIModel);

            if (model != null)
            {
                model.AppInfo.UpgradeEntity = null;
            }
            MobileAppManagerModel.UpgradeAppSearchModel.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// Hovering the row itself shows the ignore link only when CanSelect is true and the row is
        /// not selected, using Visible rather than Vis.
        /// </summary>
        private void MobileUpgradeAppItem_MouseEnter(object sender, EventArgs e)
        {
            if (Selected == false)
            {
                BackColor = Color.FromArgb(228, 241, 255);
                btnIgnore.Visible = AppInfoUIModel.CanSelect;
            }
        }

        /// <summary>
        /// The link is hidden through Vis on leave, whichever of Visible or Vis showed it.
        /// </summary>
        private void MobileUpgradeAppItem_MouseLeave(object sender, EventArgs e)
        {
            if (Selected == false)
            {
                BackColor = this.DiversityColor;
            }
            btnIgnore.Vis = false;
        }

        private void MobileUpgradeAppItem_Load(object sender, EventArgs e)
        {
            // The ignore link's ForeColor starts out equal to the row background.
            btnIgnore.ForeColor = BackColor;
        }
    }
}
