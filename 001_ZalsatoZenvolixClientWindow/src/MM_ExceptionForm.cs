using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.FormBase;

namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 异常上报窗体：填写问题描述。上报（发送到市场服务）留待市场服务写好后实现，发送按钮暂不可用。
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
            this.btnSend = new Button { Text = "发送", Enabled = false, Location = new System.Drawing.Point(240, 200), Size = new System.Drawing.Size(70, 26) };
            this.btnClose = new Button { Text = "关闭", Location = new System.Drawing.Point(320, 200), Size = new System.Drawing.Size(70, 26) };
            this.btnClose.Click += (sender, e) => this.Close();
            this.Controls.AddRange(new Control[] { this.tbxDescription, this.btnSend, this.btnClose });
        }
    }
}
