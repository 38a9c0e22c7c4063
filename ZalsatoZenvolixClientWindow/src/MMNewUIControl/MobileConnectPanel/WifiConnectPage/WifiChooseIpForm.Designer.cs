namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage
{
    partial class WifiChooseIpForm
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.comboxIpList = new Zalsato.Zenvolix.Client.Window.ControlBase.ComboxEx();
            this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnCancel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 9F);
            this.lblInfo.Location = new System.Drawing.Point(26, 48);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(131, 12);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "请选择您的上网网卡IP:";
            // 
            // comboxIpList
            // 
            this.comboxIpList.BackColor = System.Drawing.Color.White;
            this.comboxIpList.BackGroundColor = System.Drawing.Color.White;
            this.comboxIpList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboxIpList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxIpList.Font = new System.Drawing.Font("宋体", 9F);
            this.comboxIpList.FormattingEnabled = true;
            this.comboxIpList.ICO = null;
            this.comboxIpList.Location = new System.Drawing.Point(28, 74);
            this.comboxIpList.Name = "comboxIpList";
            this.comboxIpList.RemoveBorder = false;
            this.comboxIpList.RemoveTextShow = false;
            this.comboxIpList.Size = new System.Drawing.Size(286, 22);
            this.comboxIpList.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnOK.BtnText = "确定";
            this.btnOK.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnOK.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F);
            this.btnOK.FontColor_Click = System.Drawing.Color.White;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.IsText = true;
            this.btnOK.Location = new System.Drawing.Point(76, 114);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffSetX = 1;
            this.btnOK.OffSetY = 0;
            this.btnOK.Selected = false;
            this.btnOK.Size = new System.Drawing.Size(64, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOK.TextMaxWidth = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnCancel.BtnText = "取消";
            this.btnCancel.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnCancel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F);
            this.btnCancel.FontColor_Click = System.Drawing.Color.White;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(147)))), ((int)(((byte)(147)))));
            this.btnCancel.IsText = true;
            this.btnCancel.Location = new System.Drawing.Point(202, 114);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffSetX = 1;
            this.btnCancel.OffSetY = 0;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(64, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnCancel.TextMaxWidth = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // WifiChooseIpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 154);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.comboxIpList);
            this.Controls.Add(this.lblInfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WifiChooseIpForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "选择网卡";
            this.TextTitle = "选择网卡";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.WifiChooseIpForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ComboxEx comboxIpList;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCancel;
    }
}
