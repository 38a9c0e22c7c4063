/*
 * One row in the suspicious-app list, showing a checkbox, the app name, and the version with the
 * size. SetAppInfoUIModel fills the row from an AppInfoUIModel, selects it and enables the
 * checkbox only if the app can be selected, and follows the model's ChangeCanSelect. Checkbox
 * changes and the row's ChangeChecked are wired to each other. Dispose removes the row's
 * subscription from the model.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages
{
    /// <summary>
    /// 一个可疑应用：勾选框（默认勾选，应用不可选时不能勾）、应用名、版本和大小
    /// </summary>
    public class AntivirusControl_Item : TableControlItemBase
    {
        private readonly CheckBoxSingle ckb;
        private readonly Label lblAppName;
        private readonly Label lblInfo;

        /// <summary>
        /// 创建空行
        /// </summary>
        public AntivirusControl_Item()
        {
            this.ckb = new CheckBoxSingle { Location = new Point(21, 16), Size = new Size(14, 14), Name = "ckb" };
            this.lblAppName = new Label { Location = new Point(44, 8), Size = new Size(300, 30), TextAlign = ContentAlignment.MiddleLeft, Name = "lblAppName" };
            this.lblInfo = new Label { Location = new Point(360, 8), Size = new Size(300, 30), TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.FromArgb(119, 119, 119), Name = "lblInfo" };
            this.Controls.Add(this.ckb);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.lblInfo);
            this.Height = 46;
            // The checkbox sets the row's Selected, and the row's own ChangeChecked sets the
            // checkbox, so either side can change the selection.
            this.ckb.ChangeChecked += (sender, e) => this.Selected = e.Result;
            this.ChangeChecked += (sender, e) => this.ckb.Checked = e.Result;
        }

        /// <summary>
        /// 应用
        /// </summary>
        public AppInfoUIModel AppInfoUIModel { get; private set; }

        /// <summary>
        /// 显示一个应用并勾选它
        /// </summary>
        public void SetAppInfoUIModel(AppInfoUIModel appInfoUIModel)
        {
            this.AppInfoUIModel = appInfoUIModel;
            this.lblAppName.Text = appInfoUIModel.AppInfo.appName;
            // For example, a versionName of "2.1" and a size of 5.3 give "v2.1    5.3MB", with
            // four spaces between the parts.
            this.lblInfo.Text = "v" + appInfoUIModel.AppInfo.versionName + "    " + appInfoUIModel.AppInfo.size + "MB";
            this.ckb.Enabled = appInfoUIModel.CanSelect;
            // A row starts selected only when its app can be selected. An app that cannot be
            // selected starts unselected and has a disabled checkbox.
            this.Selected = appInfoUIModel.CanSelect;
            appInfoUIModel.ChangeCanSelect += this.AppInfoUIModel_ChangeCanSelect;
        }

        private void AppInfoUIModel_ChangeCanSelect(object sender, CommonEventArgs<bool> e)
        {
            // The model can report a change at any time, so the checkbox is enabled or disabled
            // through UIThread.
            this.UIThread(() => this.ckb.Enabled = e.Result);
        }

        protected override void Dispose(bool disposing)
        {
            // The row unsubscribes from the model it was given, so the model does not keep a
            // disposed row alive or call into it.
            if (disposing && this.AppInfoUIModel != null)
            {
                this.AppInfoUIModel.ChangeCanSelect -= this.AppInfoUIModel_ChangeCanSelect;
            }
            base.Dispose(disposing);
        }
    }
}
