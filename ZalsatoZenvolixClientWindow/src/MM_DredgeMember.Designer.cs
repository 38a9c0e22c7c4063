namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 开通会员
    /// </summary>
    public partial class MM_DredgeMember
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxPhoneNum = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.tbxVerifyNum = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.btnGetVerifyNum = new System.Windows.Forms.LinkLabel();
            this.radioHMember = new Zalsato.Zenvolix.Client.Window.Controls.RadioButton();
            this.radioRing = new Zalsato.Zenvolix.Client.Window.Controls.RadioButton();
            this.chbAgree = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxEx();
            this.panelRadioRect = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.radioSMember = new Zalsato.Zenvolix.Client.Window.Controls.RadioButton();
            this.btnGo = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.picVerifyCode = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxVerify = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.btnGetImageCode = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.panelRadioRect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVerifyCode)).BeginInit();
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
            this.btnClose.Location = new System.Drawing.Point(395, 0);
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
            this.label1.Font = new System.Drawing.Font("宋体", 10F);
            this.label1.Location = new System.Drawing.Point(19, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "手机号码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10F);
            this.label2.Location = new System.Drawing.Point(19, 334);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "短信验证码";
            // 
            // tbxPhoneNum
            // 
            this.tbxPhoneNum.BackColor = System.Drawing.Color.White;
            this.tbxPhoneNum.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxPhoneNum.Font = new System.Drawing.Font("宋体", 9F);
            this.tbxPhoneNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.tbxPhoneNum.IsFocus = false;
            this.tbxPhoneNum.IsPassword = false;
            this.tbxPhoneNum.Limit = ((short)(11));
            this.tbxPhoneNum.Location = new System.Drawing.Point(119, 53);
            this.tbxPhoneNum.Margin = new System.Windows.Forms.Padding(0);
            this.tbxPhoneNum.MaskText = "";
            this.tbxPhoneNum.Name = "tbxPhoneNum";
            this.tbxPhoneNum.NextTextBox = null;
            this.tbxPhoneNum.ShowInputArea = true;
            this.tbxPhoneNum.Size = new System.Drawing.Size(170, 31);
            this.tbxPhoneNum.TabIndex = 11;
            this.tbxPhoneNum.TbxLocation = new System.Drawing.Point(16, 10);
            this.tbxPhoneNum.UserDefine = false;
            // 
            // tbxVerifyNum
            // 
            this.tbxVerifyNum.BackColor = System.Drawing.Color.White;
            this.tbxVerifyNum.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxVerifyNum.Font = new System.Drawing.Font("宋体", 9F);
            this.tbxVerifyNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.tbxVerifyNum.IsFocus = false;
            this.tbxVerifyNum.IsPassword = false;
            this.tbxVerifyNum.Limit = ((short)(32767));
            this.tbxVerifyNum.Location = new System.Drawing.Point(119, 325);
            this.tbxVerifyNum.Margin = new System.Windows.Forms.Padding(0);
            this.tbxVerifyNum.MaskText = "";
            this.tbxVerifyNum.Name = "tbxVerifyNum";
            this.tbxVerifyNum.NextTextBox = null;
            this.tbxVerifyNum.ShowInputArea = true;
            this.tbxVerifyNum.Size = new System.Drawing.Size(170, 31);
            this.tbxVerifyNum.TabIndex = 12;
            this.tbxVerifyNum.TbxLocation = new System.Drawing.Point(16, 10);
            this.tbxVerifyNum.UserDefine = false;
            // 
            // btnGetVerifyNum
            // 
            this.btnGetVerifyNum.AutoSize = true;
            this.btnGetVerifyNum.Font = new System.Drawing.Font("宋体", 10F);
            this.btnGetVerifyNum.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(127)))), ((int)(((byte)(223)))));
            this.btnGetVerifyNum.Location = new System.Drawing.Point(300, 64);
            this.btnGetVerifyNum.Name = "btnGetVerifyNum";
            this.btnGetVerifyNum.Size = new System.Drawing.Size(105, 14);
            this.btnGetVerifyNum.TabIndex = 13;
            this.btnGetVerifyNum.TabStop = true;
            this.btnGetVerifyNum.Text = "获取短信验证码";
            this.btnGetVerifyNum.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnGetVerifyNum_LinkClicked);
            // 
            // radioHMember
            // 
            this.radioHMember.Checked = false;
            this.radioHMember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioHMember.Font = new System.Drawing.Font("宋体", 9F);
            this.radioHMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(127)))), ((int)(((byte)(223)))));
            this.radioHMember.Location = new System.Drawing.Point(15, 42);
            this.radioHMember.Margin = new System.Windows.Forms.Padding(0);
            this.radioHMember.Name = "radioHMember";
            this.radioHMember.RadioText = "开通高级会员（服务资费5元/月）";
            this.radioHMember.Size = new System.Drawing.Size(203, 19);
            this.radioHMember.TabIndex = 15;
            // 
            // radioRing
            // 
            this.radioRing.Checked = false;
            this.radioRing.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioRing.Font = new System.Drawing.Font("宋体", 9F);
            this.radioRing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(127)))), ((int)(((byte)(223)))));
            this.radioRing.Location = new System.Drawing.Point(15, 77);
            this.radioRing.Margin = new System.Windows.Forms.Padding(0);
            this.radioRing.Name = "radioRing";
            this.radioRing.RadioText = "开通彩铃业务（服务资费5元/月）";
            this.radioRing.Size = new System.Drawing.Size(203, 19);
            this.radioRing.TabIndex = 16;
            // 
            // chbAgree
            // 
            this.chbAgree.Checked = true;
            this.chbAgree.CheckText = "同意并接受《移动音乐服务条款》";
            this.chbAgree.Font = new System.Drawing.Font("宋体", 9F);
            this.chbAgree.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(127)))), ((int)(((byte)(223)))));
            this.chbAgree.Location = new System.Drawing.Point(109, 374);
            this.chbAgree.Name = "chbAgree";
            this.chbAgree.Size = new System.Drawing.Size(215, 20);
            this.chbAgree.TabIndex = 17;
            this.chbAgree.TextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            // 
            // panelRadioRect
            // 
            this.panelRadioRect.ChildMidleCenterPanel = null;
            this.panelRadioRect.Controls.Add(this.radioRing);
            this.panelRadioRect.Controls.Add(this.radioHMember);
            this.panelRadioRect.Controls.Add(this.radioSMember);
            this.panelRadioRect.Location = new System.Drawing.Point(96, 207);
            this.panelRadioRect.Name = "panelRadioRect";
            this.panelRadioRect.Size = new System.Drawing.Size(229, 105);
            this.panelRadioRect.TabIndex = 18;
            // 
            // radioSMember
            // 
            this.radioSMember.Checked = true;
            this.radioSMember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioSMember.Font = new System.Drawing.Font("宋体", 9F);
            this.radioSMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(127)))), ((int)(((byte)(223)))));
            this.radioSMember.Location = new System.Drawing.Point(15, 7);
            this.radioSMember.Margin = new System.Windows.Forms.Padding(0);
            this.radioSMember.Name = "radioSMember";
            this.radioSMember.RadioText = "开通特级会员（服务资费6元/月）";
            this.radioSMember.Size = new System.Drawing.Size(203, 19);
            this.radioSMember.TabIndex = 14;
            // 
            // btnGo
            // 
            this.btnGo.BackColor = System.Drawing.Color.Transparent;
            this.btnGo.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Base_120_32;
            this.btnGo.BtnText = "开通";
            this.btnGo.ButtonSize = new System.Drawing.Size(120, 32);
            this.btnGo.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnGo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnGo.FontColor_Click = System.Drawing.Color.White;
            this.btnGo.ForeColor = System.Drawing.Color.White;
            this.btnGo.IsText = true;
            this.btnGo.Location = new System.Drawing.Point(150, 408);
            this.btnGo.Name = "btnGo";
            this.btnGo.OffSetX = 0;
            this.btnGo.OffSetY = 1;
            this.btnGo.Selected = false;
            this.btnGo.Size = new System.Drawing.Size(120, 32);
            this.btnGo.TabIndex = 19;
            this.btnGo.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnGo.TextMaxWidth = 0;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // picVerifyCode
            // 
            this.picVerifyCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picVerifyCode.Location = new System.Drawing.Point(119, 149);
            this.picVerifyCode.Name = "picVerifyCode";
            this.picVerifyCode.Size = new System.Drawing.Size(170, 53);
            this.picVerifyCode.TabIndex = 21;
            this.picVerifyCode.TabStop = false;
            this.toolTip1.SetToolTip(this.picVerifyCode, "点击刷新");
            this.picVerifyCode.Click += new System.EventHandler(this.picVerifyCode_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10F);
            this.label3.Location = new System.Drawing.Point(19, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 14);
            this.label3.TabIndex = 20;
            this.label3.Text = "图形验证码";
            // 
            // tbxVerify
            // 
            this.tbxVerify.BackColor = System.Drawing.Color.White;
            this.tbxVerify.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxVerify.Font = new System.Drawing.Font("宋体", 9F);
            this.tbxVerify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.tbxVerify.IsFocus = false;
            this.tbxVerify.IsPassword = false;
            this.tbxVerify.Limit = ((short)(32767));
            this.tbxVerify.Location = new System.Drawing.Point(119, 102);
            this.tbxVerify.Margin = new System.Windows.Forms.Padding(0);
            this.tbxVerify.MaskText = "";
            this.tbxVerify.Name = "tbxVerify";
            this.tbxVerify.NextTextBox = null;
            this.tbxVerify.ShowInputArea = true;
            this.tbxVerify.Size = new System.Drawing.Size(170, 31);
            this.tbxVerify.TabIndex = 23;
            this.tbxVerify.TbxLocation = new System.Drawing.Point(16, 10);
            this.tbxVerify.UserDefine = false;
            // 
            // btnGetImageCode
            // 
            this.btnGetImageCode.AutoSize = true;
            this.btnGetImageCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetImageCode.Font = new System.Drawing.Font("宋体", 10F);
            this.btnGetImageCode.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(127)))), ((int)(((byte)(223)))));
            this.btnGetImageCode.Location = new System.Drawing.Point(300, 173);
            this.btnGetImageCode.Name = "btnGetImageCode";
            this.btnGetImageCode.Size = new System.Drawing.Size(105, 14);
            this.btnGetImageCode.TabIndex = 24;
            this.btnGetImageCode.TabStop = true;
            this.btnGetImageCode.Text = "刷新图形验证码";
            this.toolTip1.SetToolTip(this.btnGetImageCode, "点击刷新");
            this.btnGetImageCode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnGetImageCode_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(92, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 14);
            this.label4.TabIndex = 27;
            this.label4.Text = "+86";
            // 
            // MM_DredgeMember
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(420, 456);
            this.Controls.Add(this.btnGetImageCode);
            this.Controls.Add(this.tbxVerify);
            this.Controls.Add(this.picVerifyCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.panelRadioRect);
            this.Controls.Add(this.chbAgree);
            this.Controls.Add(this.btnGetVerifyNum);
            this.Controls.Add(this.tbxVerifyNum);
            this.Controls.Add(this.tbxPhoneNum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label4);
            this.Name = "MM_DredgeMember";
            this.Text = "开通特级会员";
            this.TextTitle = "开通特级会员";
            this.Load += new System.EventHandler(this.MM_DredgeMember_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MM_DredgeMember_FormClosing);
            this.panelRadioRect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picVerifyCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private System.Windows.Forms.Label label1;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask tbxPhoneNum;
        private System.Windows.Forms.LinkLabel btnGetVerifyNum;
        private Zalsato.Zenvolix.Client.Window.Controls.RadioButton radioHMember;
        private Zalsato.Zenvolix.Client.Window.Controls.RadioButton radioRing;
        private Zalsato.Zenvolix.Client.Window.Controls.CheckBoxEx chbAgree;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask tbxVerifyNum; 
        private System.Windows.Forms.Label label2;
        private Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel panelRadioRect;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnGo;
        private Zalsato.Zenvolix.Client.Window.Controls.RadioButton radioSMember;
        private System.Windows.Forms.PictureBox picVerifyCode;
        private System.Windows.Forms.Label label3;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask tbxVerify;
        private System.Windows.Forms.LinkLabel btnGetImageCode;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label4;

    }
}
