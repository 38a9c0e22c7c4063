using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 异常上报窗体：用户填写问题描述，与当天的程序日志一起发送到市场服务。
    /// 关闭时只隐藏，以便再次显示。
    /// </summary>
    public class MM_ExceptionForm : DialogFormBase
    {
        private TextBox tbxDescription;
        private Button btnSend;
        private Button btnClose;

        /// <summary>
        /// 创建窗体
        /// </summary>
        public MM_ExceptionForm()
        {
            this.TextTitle = "异常上报";
            this.Text = "异常上报";
            this.ClientSize = new System.Drawing.Size(420, 240);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.tbxDescription = new TextBox { Multiline = true, Location = new System.Drawing.Point(20, 45), Size = new System.Drawing.Size(380, 140) };
            this.btnSend = new Button { Text = "发送", Location = new System.Drawing.Point(240, 200), Size = new System.Drawing.Size(70, 26) };
            this.btnClose = new Button { Text = "关闭", Location = new System.Drawing.Point(320, 200), Size = new System.Drawing.Size(70, 26) };
            this.btnSend.Click += btnSend_Click;
            this.btnClose.Click += (sender, e) => this.Close();
            this.Controls.AddRange(new Control[] { this.tbxDescription, this.btnSend, this.btnClose });
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string description = tbxDescription.Text.Trim();
            if (description.Length == 0)
            {
                MMMsg.Show("请填写问题描述");
                return;
            }
            btnSend.Enabled = false;
            new Thread(() => Send(description)) { IsBackground = true }.Start();
        }

        private void Send(string description)
        {
            bool sent;
            try
            {
                string logPath = ZalsatoGlobalModel.Instance.Logger.LogFilePath;
                string log = File.Exists(logPath) ? File.ReadAllText(logPath) : string.Empty;
                string userName = ZenvolixGlobalModel.Instance.LoginModel == null ? null : ZenvolixGlobalModel.Instance.LoginModel.UserName;
                sent = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().MMUploadException(userName, description, log, MMApplicationModel.Instance.GetAuthInfo());
            }
            catch (Exception ex)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                sent = false;
            }
            this.UIThread(() =>
            {
                btnSend.Enabled = true;
                if (sent)
                {
                    tbxDescription.Clear();
                    MMMsg.Show("异常已上报，谢谢！");
                    this.Close();
                }
                else
                {
                    MMMsg.Show("上报失败，请稍候再试！");
                }
            });
        }

        /// <summary>
        /// 非模态显示时，关闭只是隐藏
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!this.Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
