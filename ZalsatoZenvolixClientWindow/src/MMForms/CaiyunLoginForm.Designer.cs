namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    partial class CaiyunLoginForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxPhoneNum = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.tbxVerify = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLogin = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnCancel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnGetVerify = new System.Windows.Forms.LinkLabel();
            this.picSuccess = new System.Windows.Forms.PictureBox();
            this.panelLogin = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.picLogin = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picSuccess)).BeginInit();
            this.panelLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogin)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_CloseButton;
            this.btnClose.BtnText = null;
            this.btnClose.ButtonSize = new System.Drawing.Size(22, 24);
            this.btnClose.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnClose.FontColor_Click = System.Drawing.Color.White;
            this.btnClose.IsText = false;
            this.btnClose.Location = new System.Drawing.Point(371, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(22, 24);
            this.btnClose.TabIndex = 5;
            this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "手机号码";
            // 
            // tbxPhoneNum
            // 
            this.tbxPhoneNum.BackColor = System.Drawing.Color.White;
            this.tbxPhoneNum.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxPhoneNum.Font = new System.Drawing.Font("宋体", 9F);
            this.tbxPhoneNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.tbxPhoneNum.IsFocus = false;
            this.tbxPhoneNum.IsPassword = false;
            this.tbxPhoneNum.Limit = 11;
            this.tbxPhoneNum.Location = new System.Drawing.Point(94, 8);
            this.tbxPhoneNum.Margin = new System.Windows.Forms.Padding(0);
            this.tbxPhoneNum.MaskText = "";
            this.tbxPhoneNum.Name = "tbxPhoneNum";
            this.tbxPhoneNum.NextTextBox = null;
            this.tbxPhoneNum.ShowInputArea = true;
            this.tbxPhoneNum.Size = new System.Drawing.Size(187, 32);
            this.tbxPhoneNum.TabIndex = 18;
            this.tbxPhoneNum.TbxLocation = new System.Drawing.Point(13, 10);
            this.tbxPhoneNum.UserDefine = false;
            // 
            // tbxVerify
            // 
            this.tbxVerify.BackColor = System.Drawing.Color.White;
            this.tbxVerify.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxVerify.Font = new System.Drawing.Font("宋体", 9F);
            this.tbxVerify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.tbxVerify.IsFocus = false;
            this.tbxVerify.IsPassword = false;
            this.tbxVerify.Limit = 32767;
            this.tbxVerify.Location = new System.Drawing.Point(94, 71);
            this.tbxVerify.Margin = new System.Windows.Forms.Padding(0);
            this.tbxVerify.MaskText = "";
            this.tbxVerify.Name = "tbxVerify";
            this.tbxVerify.NextTextBox = null;
            this.tbxVerify.ShowInputArea = true;
            this.tbxVerify.Size = new System.Drawing.Size(187, 32);
            this.tbxVerify.TabIndex = 20;
            this.tbxVerify.TbxLocation = new System.Drawing.Point(13, 10);
            this.tbxVerify.UserDefine = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(19, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "验证码";
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnLogin.BtnText = "登录";
            this.btnLogin.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnLogin.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnLogin.Enabled = false;
            this.btnLogin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.FontColor_Click = System.Drawing.Color.White;
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.IsText = true;
            this.btnLogin.Location = new System.Drawing.Point(69, 117);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.OffSetX = 1;
            this.btnLogin.OffSetY = 0;
            this.btnLogin.Selected = false;
            this.btnLogin.Size = new System.Drawing.Size(64, 28);
            this.btnLogin.TabIndex = 21;
            this.btnLogin.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnLogin.TextMaxWidth = 0;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnCancel.BtnText = "取消";
            this.btnCancel.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnCancel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.FontColor_Click = System.Drawing.Color.White;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.btnCancel.IsText = true;
            this.btnCancel.Location = new System.Drawing.Point(217, 117);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffSetX = 1;
            this.btnCancel.OffSetY = 0;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(64, 28);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnCancel.TextMaxWidth = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnGetVerify
            // 
            this.btnGetVerify.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(152)))), ((int)(((byte)(236)))));
            this.btnGetVerify.AutoSize = true;
            this.btnGetVerify.Enabled = false;
            this.btnGetVerify.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGetVerify.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(129)))), ((int)(((byte)(232)))));
            this.btnGetVerify.Location = new System.Drawing.Point(92, 50);
            this.btnGetVerify.Name = "btnGetVerify";
            this.btnGetVerify.Size = new System.Drawing.Size(89, 12);
            this.btnGetVerify.TabIndex = 23;
            this.btnGetVerify.TabStop = true;
            this.btnGetVerify.Text = "获取短信验证码";
            this.btnGetVerify.MouseLeave += new System.EventHandler(this.btnGetVerify_MouseLeave);
            this.btnGetVerify.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnGetVerify_LinkClicked);
            this.btnGetVerify.MouseEnter += new System.EventHandler(this.btnGetVerify_MouseEnter);
            // 
            // picSuccess
            // 
            this.picSuccess.Location = new System.Drawing.Point(284, 18);
            this.picSuccess.Name = "picSuccess";
            this.picSuccess.Size = new System.Drawing.Size(17, 14);
            this.picSuccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSuccess.TabIndex = 24;
            this.picSuccess.TabStop = false;
            // 
            // panelLogin
            // 
            this.panelLogin.ChildMidleCenterPanel = null;
            this.panelLogin.Controls.Add(this.picSuccess);
            this.panelLogin.Controls.Add(this.btnGetVerify);
            this.panelLogin.Controls.Add(this.btnCancel);
            this.panelLogin.Controls.Add(this.btnLogin);
            this.panelLogin.Controls.Add(this.tbxVerify);
            this.panelLogin.Controls.Add(this.label2);
            this.panelLogin.Controls.Add(this.tbxPhoneNum);
            this.panelLogin.Controls.Add(this.label1);
            this.panelLogin.Controls.Add(this.label4);
            this.panelLogin.Location = new System.Drawing.Point(38, 42);
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(316, 153);
            this.panelLogin.TabIndex = 25;
            // 
            // picLogin
            // 
            this.picLogin.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Gif_Loading;
            this.picLogin.Location = new System.Drawing.Point(162, 70);
            this.picLogin.Name = "picLogin";
            this.picLogin.Size = new System.Drawing.Size(70, 69);
            this.picLogin.TabIndex = 26;
            this.picLogin.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F);
            this.label3.Location = new System.Drawing.Point(160, 150);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 12);
            this.label3.TabIndex = 27;
            this.label3.Text = "正在登录中...";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(66, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 14);
            this.label4.TabIndex = 25;
            this.label4.Text = "+86";
            // 
            // CaiyunLoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(398, 209);
            this.Controls.Add(this.panelLogin);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.picLogin);
            this.Controls.Add(this.btnClose);
            this.Name = "CaiyunLoginForm";
            this.Text = "彩云登录";
            this.TextTitle = "彩云登录";
            this.Load += new System.EventHandler(this.CaiyunLoginForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CaiyunLoginForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.picSuccess)).EndInit();
            this.panelLogin.ResumeLayout(false);
            this.panelLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private System.Windows.Forms.Label label1;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask tbxPhoneNum;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask tbxVerify;
        private System.Windows.Forms.Label label2;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnLogin;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCancel;
        private System.Windows.Forms.LinkLabel btnGetVerify;
        private System.Windows.Forms.PictureBox picSuccess;
        private Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel panelLogin;
        private System.Windows.Forms.PictureBox picLogin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
