/*
 * The first page of Caiyun backup, with a description and a "登录彩云" button. The button opens
 * CaiyunLoginForm as a modal dialog, and each Logined event from that form is raised again as this
 * page's Logined with the same args.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls
{
    /// <summary>
    /// 彩云备份的首页：说明彩云备份，"登录彩云"打开彩云登录窗口，登录成功后引发 Logined
    /// </summary>
    public class CaiyunBackupMain : CaiyuBackupPanelBase
    {
        private Label lblInfo;
        private ButtonBase btnLogin;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CaiyunBackupMain()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 登录了彩云
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> Logined;

        protected virtual void OnLogined(CommonEventArgs<bool> e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null call.
            EventHandler<CommonEventArgs<bool>> handler = this.Logined;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The login form is shown modally with this page as owner, and the using block
            // disposes it once the dialog closes.
            using (CaiyunLoginForm login = new CaiyunLoginForm())
            {
                // The args from the login form are passed on unchanged, so this page's Logined
                // handlers get the login form's result value.
                login.Logined += (o, args) => this.OnLogined(args);
                login.ShowDialog(this);
            }
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.btnLogin = new ButtonBase();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new Font("宋体", 10.5F);
            this.lblInfo.ForeColor = Color.FromArgb(129, 129, 129);
            this.lblInfo.Location = new Point(210, 110);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(560, 60);
            this.lblInfo.Text = "把手机中的短信、联系人、应用、图片、音乐、视频和书籍备份到彩云，换手机后随时还原。";
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = Color.Transparent;
            this.btnLogin.Background = Properties.Resources.Png_OKM_BtnBase_130_38;
            this.btnLogin.BtnText = "登录彩云";
            this.btnLogin.ButtonSize = new Size(130, 38);
            this.btnLogin.EButtonStyle = EButtonStyle.Normal;
            this.btnLogin.Font = new Font("宋体", 12F);
            this.btnLogin.ForeColor = Color.White;
            this.btnLogin.IsText = true;
            this.btnLogin.Location = new Point(344, 260);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(130, 38);
            this.btnLogin.TextAlign = StringAlignment.Center;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // CaiyunBackupMain
            // 
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnLogin);
            this.Name = "CaiyunBackupMain";
            this.ResumeLayout(false);
        }
    }
}
