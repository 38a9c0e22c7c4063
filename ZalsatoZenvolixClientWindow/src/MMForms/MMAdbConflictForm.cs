/*
 * Dialog shown when a process named in MMMainModel conflicts with the phone assistant. On load it
 * picks an OS-specific guide picture, fills the message with the shortened process name, and
 * subscribes to the global ChangeRemoveItem event, whose handler closes the form. OK kills every
 * process with that name before closing; Cancel and the close button only close with a Cancel
 * result.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    public partial class MMAdbConflictForm : DialogFormBase
    {
        public MMAdbConflictForm()
        {
            InitializeComponent();
        }

        private void MMAdbConflictForm_Load(object sender, EventArgs e)
        {
            // Windows NT major version 6 or later gets the Win7 guide picture; anything earlier
            // gets the XP one.
            picAdbConflict.Image = Environment.OSVersion.Version.Major >= 6
                ? Resources.Png_AdbConflit_Win7
                : Resources.Png_AdbConflit_XP;

            lblInfo.SetWrappedText("检测到" + GetProcessName(((BaseMainModel)MMMainModel.Instance).CurrentADBProcessName) + "进程与MM手机助手冲突，请关闭相冲突的应用程序！或参照下图指引终止该进程，并重新插拔手机。");
            // Removing before adding keeps exactly one subscription even if Load runs again,
            // because removing an unattached handler does nothing.
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem -= MobileManagerModel_ChangeRemoveItem;
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem += MobileManagerModel_ChangeRemoveItem;
        }

        private void MobileManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<System.Collections.Generic.List<Zalsato.Zenvolix.Client.ZenvolixBase.IMobileModel>> e)
        {
            this.UIThread(delegate
                {
                    // The handler detaches itself so the global model stops referencing this form
                    // once it closes.
                    ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem -= MobileManagerModel_ChangeRemoveItem;
                    Close();
                });
        }

        /// <summary>
        /// Names of 8 or more characters become their first 8 plus "...", so "abcdefghij" shows as
        /// "abcdefgh..." and an exactly 8-character name also gains the dots; a null name throws.
        /// </summary>
        private string GetProcessName(string str)
        {
            if (str.Length >= 8)
                return str.Substring(0, 8) + "...";
            return str;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // The result is set to OK before the kill, so it stays OK even if killing fails.
            KillProcess(((BaseMainModel)MMMainModel.Instance).CurrentADBProcessName);
            Close();
        }

        private void KillProcess(string processName)
        {
            try
            {
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(processName);
                if (processes.Length > 0)
                {
                    for (int i = 0; i < processes.Length; i++)
                    {
                        // A graceful close is tried first and Kill is used only when
                        // CloseMainWindow returns false; the success line is printed either way.
                        if (!processes[i].CloseMainWindow())
                            processes[i].Kill();
                        System.Console.WriteLine("进程 {0}关闭成功", processName);
                    }
                }
                else
                {
                    System.Console.WriteLine("进程 {0} 关闭失败!", processName);
                }
            }
            catch (Exception ex)
            {
                // Failures go to the global handler instead of propagating, so btnOK_Click still
                // reaches Close.
                ZalsatoException newZalsatoException = new ZalsatoException(
                    "MMAdbConflictForm",
                    "MMAdbConflictForm_KillProcessError",
                    ZalsatoExceptionLevel.Error,
                    ex);

                ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(newZalsatoException);
                System.Console.WriteLine("结束进程{0}出错！", processName);
            }
        }
    }
}
