/*
 * Asks for a destination folder, then runs an app-package export through the shared
 * ExportPackageManageModel.Instance.ExportPackageModel, switching among panels that all sit at
 * (2,30) so that visibility alone decides which step is on screen. The constructor fills in a
 * starting path and may start the export by itself; ExportPackage subscribes this form to the
 * model's events and starts the async run. Each event handler goes through UIThread and shows one
 * panel: download failure, download or zip progress, success, or export error. The checkbox writes
 * MMApplicationModel.Instance.notShowSettingPath, and the next construction reads it to decide
 * whether the folder prompt is skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.FrameworkBase;
using Microsoft.Win32;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    public partial class OffPackageForm : DialogFormBase
    {
        /// <summary>
        /// Entity given by the caller; it is handed to the model each time ExportPackage starts a
        /// run.
        /// </summary>
        private ExportEntity ExportEntity;

        public OffPackageForm(ExportEntity entity)
        {
            InitializeComponent();
            this.checkBox.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(checkBox_ChangeChecked);
            this.ExportEntity = entity;
            // With no saved export path, the default becomes an MM folder under the Desktop folder
            // listed in the current user's shell-folders registry key.
            if (string.IsNullOrEmpty(ExportPackageManageModel.Instance.ExportPackageModel.FilePath))
            {
                // The leading backslash is required, because OpenRegisTryKey drops the first
                // character before splitting the path.
                RegistryKey root = this.OpenRegisTryKey(Registry.CurrentUser, @"\software\microsoft\windows\currentversion\explorer\shell folders");
                string desktopPath = root.GetValue("Desktop").ToString();
                if (!string.IsNullOrEmpty(desktopPath))
                {
                    // A Desktop value of D:\Desk gives D:\Desk\MM. The dialog gets the same path,
                    // so the folder browser opens there.
                    this.txtMl.Tbx.Text = desktopPath + @"\MM";
                    folderBrowserDialog1.SelectedPath = desktopPath + @"\MM";
                }
                // Ticks "don't ask again" by default, and ExportPackage later stores whatever
                // state the box has.
                this.checkBox.Checked = true;
            }
            else
            {
                // With a saved path and "don't ask again" set, the export starts once the window is
                // shown (its prompts need the window) and the folder prompt is never shown.
                if (MMApplicationModel.Instance.notShowSettingPath)
                {
                    // Both the dialog and the text box get the saved path, because ExportPackage
                    // reads the path from txtMl and not from the dialog.
                    folderBrowserDialog1.SelectedPath = ExportPackageManageModel.Instance.ExportPackageModel.FilePath;
                    this.txtMl.Tbx.Text = ExportPackageManageModel.Instance.ExportPackageModel.FilePath;
                    this.Shown += delegate { ExportPackage(); };
                }
                else{
                    // A saved path is ignored when the prompt is to be shown, and the Desktop\MM
                    // default is offered again.
                    RegistryKey root = this.OpenRegisTryKey(Registry.CurrentUser, @"\software\microsoft\windows\currentversion\explorer\shell folders");
                    string desktopPath = root.GetValue("Desktop").ToString();
                    if (!string.IsNullOrEmpty(desktopPath))
                    {
                        this.txtMl.Tbx.Text = desktopPath + @"\MM";
                        folderBrowserDialog1.SelectedPath = desktopPath + @"\MM";
                    }
                    this.checkBox.Checked = true;
                }
            }
        }

        /// <summary>
        /// checkBox事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            // Writes the choice straight to the shared application model, so unticking it takes
            // effect even if the user then closes without exporting.
            MMApplicationModel.Instance.notShowSettingPath = checkBox.Checked;
        }

        /// <summary>
        /// Walks the path one segment at a time from root. "\a\b" becomes "a\b\" (the trailing
        /// backslash ends the last segment), opens "a", leaves "b\", opens "b" below it, leaves "",
        /// and returns the key for b.
        /// </summary>
        private RegistryKey OpenRegisTryKey(RegistryKey root, string s)
        {
            s = s.Remove(0, 1) + @"\";
            while (s.IndexOf(@"\") != -1)
            {
                root = root.OpenSubKey(s.Substring(0, s.IndexOf(@"\")));
                s = s.Remove(0, s.IndexOf(@"\") + 1);
            }
            return root;
        }

        /// <summary>
        ///确认按钮
        /// </summary>
        private void buttonContinue_Click(object sender, EventArgs e)
        {
            ExportPackage();
        }

        /// <summary>
        /// 导出应用包
        /// </summary>
        private void ExportPackage()
        {
            this.UIThread(delegate
            {
                // The export path is whatever the text box holds, typed or chosen. Copying it to
                // the dialog lets linkLabel open the same folder later.
                string path = this.txtMl.Tbx.Text;
                folderBrowserDialog1.SelectedPath = path;
                // An empty path shows a message and clears "don't ask again", so the next window
                // asks for a folder; no export starts.
                if (string.IsNullOrEmpty(path))
                {
                    MMMsg.Show("路径无效，请重新选择！");
                    MMApplicationModel.Instance.notShowSettingPath = false;
                    return;
                }

                MMApplicationModel.Instance.notShowSettingPath = checkBox.Checked;
                // Removing before adding keeps one subscription per handler if ExportPackage runs
                // again; removing a handler that is not attached does nothing.
                ExportPackageManageModel.Instance.ExportPackageModel.DownResource -= new EventHandler<CommonEventArgs<string>>(ExportPackageModel_DownResource);
                ExportPackageManageModel.Instance.ExportPackageModel.DownResource += new EventHandler<CommonEventArgs<string>>(ExportPackageModel_DownResource);
                ExportPackageManageModel.Instance.ExportPackageModel.ExportProgressBar -= new EventHandler<CommonEventArgs<int>>(Instance_ExportProgressBar);
                ExportPackageManageModel.Instance.ExportPackageModel.ExportProgressBar += new EventHandler<CommonEventArgs<int>>(Instance_ExportProgressBar);
                ExportPackageManageModel.Instance.ExportPackageModel.ChangeExportZipProgress -= new EventHandler<CommonEventArgs<int>>(ExportPackageModel_ChangeExportZipProgress);
                ExportPackageManageModel.Instance.ExportPackageModel.ChangeExportZipProgress += new EventHandler<CommonEventArgs<int>>(ExportPackageModel_ChangeExportZipProgress);
                ExportPackageManageModel.Instance.ExportPackageModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<string>>(Instance_ZalsatoExecuteAsynCompleted);
                ExportPackageManageModel.Instance.ExportPackageModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<string>>(Instance_ZalsatoExecuteAsynCompleted);
                // Entity and path must be set before ZalsatoExecuteAsyn starts. FilePath also
                // persists the folder for the constructor's next check.
                ExportPackageManageModel.Instance.ExportPackageModel.ExportEntity = ExportEntity;
                ExportPackageManageModel.Instance.ExportPackageModel.FilePath = path;
                ExportPackageManageModel.Instance.ExportPackageModel.ZalsatoExecuteAsyn();
            });
        }

        /// <summary>
        /// Raised when a download fails. It shows the failure panel with the model's message, and
        /// the user then chooses Ignore or Retry.
        /// </summary>
        private void ExportPackageModel_DownResource(object sender, CommonEventArgs<string> e)
        {
            this.UIThread(delegate
            {
                panelSuccess.Visible = false;
                panelDown.Visible = false;
                panelMl.Visible = false;
                txtMl.Visible = false;
                panelExport.Visible = false;
                panelDownFalse.Visible = true;
                panelExportFalse.Visible = false;
                labFalse.SetWrappedText(e.Result);
            });
        }

        /// <summary>
        /// 导包打包后压缩时进度条更新
        /// </summary>
        private void ExportPackageModel_ChangeExportZipProgress(object sender, CommonEventArgs<int> e)
        {
            // Zip progress reuses the download panel with a new caption and shows a percentage: a
            // value of 40 sets the bar to 40 and shows "(40%)".
            this.UIThread(delegate
            {
                panelSuccess.Visible = false;
                panelDown.Visible = true;
                panelMl.Visible = false;
                txtMl.Visible = false;
                panelExport.Visible = false;
                panelDownFalse.Visible = false;
                panelExportFalse.Visible = false;
                label3.Text = "正在为您导出,请稍后...";
                progressBar1.Value = e.Result;
                labCount.Text = "(" + e.Result + "%" + ")";
            });
        }

        private void Instance_ExportProgressBar(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate
            {
                panelSuccess.Visible = false;
                panelDown.Visible = true;
                panelMl.Visible = false;
                txtMl.Visible = false;
                panelExport.Visible = false;
                panelDownFalse.Visible = false;
                panelExportFalse.Visible = false;
                progressBar1.Value = e.Result;
                label3.Text = "正在为您下载应用包,请稍后...";
                // Both counters are shown 2 lower, and the current one is clamped at 0:
                // TotalProgress 7 with CurrentProgress 1 shows "(0/5)".
                int iTotal = ExportPackageManageModel.Instance.ExportPackageModel.TotalProgress - 2;
                int iCurrent = ExportPackageManageModel.Instance.ExportPackageModel.CurrentProgress - 2 < 0 ? 0 : ExportPackageManageModel.Instance.ExportPackageModel.CurrentProgress - 2;
                labCount.Text = "(" + iCurrent + "/" + iTotal + ")";
            });
        }

        private void Instance_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<string> e)
        {
            this.UIThread(delegate
            {
                // The string "0" means success. Any other result is shown as the error text.
                if (e.Result == "0")
                {
                    panelSuccess.Visible = true;
                    panelDown.Visible = false;
                    panelMl.Visible = false;
                    txtMl.Visible = false;
                    panelExport.Visible = false;
                    panelDownFalse.Visible = false;
                    panelExportFalse.Visible = false;
                }
                else
                {
                    panelSuccess.Visible = false;
                    panelDown.Visible = false;
                    panelMl.Visible = false;
                    txtMl.Visible = false;
                    panelExport.Visible = false;
                    panelDownFalse.Visible = false;
                    panelExportFalse.Visible = true;
                    lblExportError.SetWrappedText(e.Result);
                }
            });
        }

        /// <summary>
        /// 文件夹选择框
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog's result is not checked, so after a cancel the text box gets the
            // SelectedPath the dialog already held.
            folderBrowserDialog1.ShowDialog();
            string path = folderBrowserDialog1.SelectedPath;
            this.txtMl.Tbx.Text = path;
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Handlers are detached before Cancel and Dispose so that failure, progress or
            // completion events raised afterwards do not reach this form.
            ExportPackageManageModel.Instance.ExportPackageModel.DownResource -= new EventHandler<CommonEventArgs<string>>(ExportPackageModel_DownResource);
            ExportPackageManageModel.Instance.ExportPackageModel.ExportProgressBar -= new EventHandler<CommonEventArgs<int>>(Instance_ExportProgressBar);
            ExportPackageManageModel.Instance.ExportPackageModel.ChangeExportZipProgress -= new EventHandler<CommonEventArgs<int>>(ExportPackageModel_ChangeExportZipProgress);
            ExportPackageManageModel.Instance.ExportPackageModel.ZalsatoExecuteAsynCompleted -= Instance_ZalsatoExecuteAsynCompleted;
            // The designer wires every cancel, confirm and close button on all panels to this
            // handler, so closing always cancels and disposes the model, even after a successful
            // export.
            ExportPackageManageModel.Instance.ExportPackageModel.Cancel();
            ExportPackageManageModel.Instance.ExportPackageModel.Dispose();
            this.Close();
        }

        private void btnIgnore_Click(object sender, EventArgs e)
        {
            // The form changes no panel here; the model's next event decides what is shown.
            ExportPackageManageModel.Instance.ExportPackageModel.IgnoreExport();
        }

        private void btnReDown_Click(object sender, System.EventArgs e)
        {
            // As with Ignore, the panel changes only when the model raises its next progress,
            // failure or completion event.
            ExportPackageManageModel.Instance.ExportPackageModel.ContinueExport();
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens Explorer at the dialog's SelectedPath, which ExportPackage set to the export
            // folder.
            Process.Start("explorer.exe", this.folderBrowserDialog1.SelectedPath);
        }
    }
}
