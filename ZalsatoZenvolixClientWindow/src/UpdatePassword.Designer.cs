namespace Zalsato.Zenvolix.Client.Window
{
    partial class UpdatePassword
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdatePassword));
            this.tmUserName = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.tmOldPassword = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.tmNewPassword = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.tmNewPassword2 = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnCancel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.lblState = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxProvince = new Zalsato.Zenvolix.Client.Window.ControlBase.ComboxEx();
            this.cbxCity = new Zalsato.Zenvolix.Client.Window.ControlBase.ComboxEx();
            this.SuspendLayout();
            // 
            // tmUserName
            // 
            this.tmUserName.BackColor = System.Drawing.Color.White;
            this.tmUserName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tmUserName.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tmUserName.IsFocus = false;
            this.tmUserName.IsPassword = false;
            this.tmUserName.Limit = 32767;
            this.tmUserName.Location = new System.Drawing.Point(113, 116);
            this.tmUserName.Margin = new System.Windows.Forms.Padding(0);
            this.tmUserName.MaskText = "请输入账号";
            this.tmUserName.Name = "tmUserName";
            this.tmUserName.NextTextBox = null;
            this.tmUserName.Size = new System.Drawing.Size(254, 37);
            this.tmUserName.TabIndex = 0;
            this.tmUserName.TbxLocation = new System.Drawing.Point(16, 13);
            // 
            // tmOldPassword
            // 
            this.tmOldPassword.BackColor = System.Drawing.Color.White;
            this.tmOldPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tmOldPassword.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tmOldPassword.IsFocus = false;
            this.tmOldPassword.IsPassword = true;
            this.tmOldPassword.Limit = 32767;
            this.tmOldPassword.Location = new System.Drawing.Point(113, 168);
            this.tmOldPassword.Margin = new System.Windows.Forms.Padding(0);
            this.tmOldPassword.MaskText = "";
            this.tmOldPassword.Name = "tmOldPassword";
            this.tmOldPassword.NextTextBox = null;
            this.tmOldPassword.Size = new System.Drawing.Size(254, 37);
            this.tmOldPassword.TabIndex = 1;
            this.tmOldPassword.TbxLocation = new System.Drawing.Point(16, 13);
            // 
            // tmNewPassword
            // 
            this.tmNewPassword.BackColor = System.Drawing.Color.White;
            this.tmNewPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tmNewPassword.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tmNewPassword.IsFocus = false;
            this.tmNewPassword.IsPassword = true;
            this.tmNewPassword.Limit = 32767;
            this.tmNewPassword.Location = new System.Drawing.Point(113, 222);
            this.tmNewPassword.Margin = new System.Windows.Forms.Padding(0);
            this.tmNewPassword.MaskText = "";
            this.tmNewPassword.Name = "tmNewPassword";
            this.tmNewPassword.NextTextBox = null;
            this.tmNewPassword.Size = new System.Drawing.Size(254, 37);
            this.tmNewPassword.TabIndex = 2;
            this.tmNewPassword.TbxLocation = new System.Drawing.Point(16, 13);
            // 
            // tmNewPassword2
            // 
            this.tmNewPassword2.BackColor = System.Drawing.Color.White;
            this.tmNewPassword2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tmNewPassword2.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tmNewPassword2.IsFocus = false;
            this.tmNewPassword2.IsPassword = true;
            this.tmNewPassword2.Limit = 32767;
            this.tmNewPassword2.Location = new System.Drawing.Point(113, 287);
            this.tmNewPassword2.Margin = new System.Windows.Forms.Padding(0);
            this.tmNewPassword2.MaskText = "";
            this.tmNewPassword2.Name = "tmNewPassword2";
            this.tmNewPassword2.NextTextBox = null;
            this.tmNewPassword2.Size = new System.Drawing.Size(254, 37);
            this.tmNewPassword2.TabIndex = 3;
            this.tmNewPassword2.TbxLocation = new System.Drawing.Point(16, 13);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(115, 266);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "含字母、数字和特殊字符!@#$%^&*()";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_UpdatePassword_Btn_154_35;
            this.btnOK.BtnText = null;
            this.btnOK.ButtonSize = new System.Drawing.Size(154, 35);
            this.btnOK.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOK.FontColor_Click = System.Drawing.Color.White;
            this.btnOK.IsText = false;
            this.btnOK.Location = new System.Drawing.Point(32, 353);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffSetX = 1;
            this.btnOK.OffSetY = 0;
            this.btnOK.Selected = false;
            this.btnOK.Size = new System.Drawing.Size(154, 35);
            this.btnOK.TabIndex = 5;
            this.btnOK.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOK.TextMaxWidth = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_UpdatePassword_BtnCancel_154_35;
            this.btnCancel.BtnText = null;
            this.btnCancel.ButtonSize = new System.Drawing.Size(154, 35);
            this.btnCancel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnCancel.FontColor_Click = System.Drawing.Color.White;
            this.btnCancel.IsText = false;
            this.btnCancel.Location = new System.Drawing.Point(219, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffSetX = 1;
            this.btnCancel.OffSetY = 0;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(154, 35);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnCancel.TextMaxWidth = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(32, 391);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(341, 31);
            this.lblState.TabIndex = 7;
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label2.Location = new System.Drawing.Point(32, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "用户名";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label3.Location = new System.Drawing.Point(30, 184);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "旧密码";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label4.Location = new System.Drawing.Point(32, 237);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "新密码";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label5.Location = new System.Drawing.Point(32, 300);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "确认新密码";
            // 
            // cbxProvince
            // 
            this.cbxProvince.BackGroundColor = System.Drawing.Color.White;
            this.cbxProvince.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxProvince.Font = new System.Drawing.Font("宋体", 9F);
            this.cbxProvince.FormattingEnabled = true;
            this.cbxProvince.ICO = null;
            this.cbxProvince.IntegralHeight = false;
            this.cbxProvince.ItemHeight = 30;
            this.cbxProvince.Location = new System.Drawing.Point(32, 62);
            this.cbxProvince.Name = "cbxProvince";
            this.cbxProvince.RemoveBorder = false;
            this.cbxProvince.RemoveTextShow = false;
            this.cbxProvince.Size = new System.Drawing.Size(154, 36);
            this.cbxProvince.TabIndex = 14;
            // 
            // cbxCity
            // 
            this.cbxCity.BackGroundColor = System.Drawing.Color.White;
            this.cbxCity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCity.Font = new System.Drawing.Font("宋体", 9F);
            this.cbxCity.FormattingEnabled = true;
            this.cbxCity.ICO = null;
            this.cbxCity.IntegralHeight = false;
            this.cbxCity.ItemHeight = 30;
            this.cbxCity.Location = new System.Drawing.Point(219, 62);
            this.cbxCity.Name = "cbxCity";
            this.cbxCity.RemoveBorder = false;
            this.cbxCity.RemoveTextShow = false;
            this.cbxCity.Size = new System.Drawing.Size(154, 36);
            this.cbxCity.TabIndex = 15;
            // 
            // UpdatePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.ClientSize = new System.Drawing.Size(396, 430);
            this.Controls.Add(this.cbxCity);
            this.Controls.Add(this.cbxProvince);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tmNewPassword2);
            this.Controls.Add(this.tmNewPassword);
            this.Controls.Add(this.tmOldPassword);
            this.Controls.Add(this.tmUserName);
            this.ForeColor = System.Drawing.Color.FromArgb(254, 158, 6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UpdatePassword";
            this.Text = "修改密码";
            this.Load += new System.EventHandler(this.UpdatePassword_Load);
            this.Controls.SetChildIndex(this.tmUserName, 0);
            this.Controls.SetChildIndex(this.tmOldPassword, 0);
            this.Controls.SetChildIndex(this.tmNewPassword, 0);
            this.Controls.SetChildIndex(this.tmNewPassword2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblState, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.cbxProvince, 0);
            this.Controls.SetChildIndex(this.cbxCity, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask tmUserName;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask tmOldPassword;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask tmNewPassword;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask tmNewPassword2;
        private System.Windows.Forms.Label label1;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCancel;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ComboxEx cbxProvince;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ComboxEx cbxCity;
    }
}
