namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    partial class OffPackagePageItemChild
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffPackagePageItemChild));
            this.picIco = new System.Windows.Forms.PictureBox();
            this.ckb = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblAppInfo = new System.Windows.Forms.Label();
            this.btnInstall = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnCollect = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.picIco)).BeginInit();
            this.SuspendLayout();
            // 
            // picIco
            // 
            this.picIco.Location = new System.Drawing.Point(40, 11);
            this.picIco.Name = "picIco";
            this.picIco.Size = new System.Drawing.Size(70, 70);
            this.picIco.TabIndex = 0;
            this.picIco.TabStop = false;
            // 
            // ckb
            // 
            this.ckb.BackGround = System.Drawing.Color.White;
            this.ckb.BorderColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.ckb.Checked = false;
            this.ckb.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ckb.CheckedImage")));
            this.ckb.Location = new System.Drawing.Point(18, 12);
            this.ckb.Margin = new System.Windows.Forms.Padding(0);
            this.ckb.Name = "ckb";
            this.ckb.Size = new System.Drawing.Size(14, 14);
            this.ckb.TabIndex = 1;
            // 
            // lblAppName
            // 
            this.lblAppName.BackColor = System.Drawing.Color.Transparent;
            this.lblAppName.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.lblAppName.Location = new System.Drawing.Point(122, 12);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(107, 15);
            this.lblAppName.TabIndex = 2;
            this.lblAppName.Text = "应用名称";
            // 
            // lblAppInfo
            // 
            this.lblAppInfo.AutoSize = true;
            this.lblAppInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblAppInfo.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblAppInfo.Location = new System.Drawing.Point(122, 34);
            this.lblAppInfo.Name = "lblAppInfo";
            this.lblAppInfo.Size = new System.Drawing.Size(101, 12);
            this.lblAppInfo.TabIndex = 3;
            this.lblAppInfo.Text = "v1.0.0 【10.9M】";
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = System.Drawing.Color.Transparent;
            this.btnInstall.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OffPackagePage_BtnInstall_46_22;
            this.btnInstall.BtnText = null;
            this.btnInstall.ButtonSize = new System.Drawing.Size(46, 22);
            this.btnInstall.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnInstall.FontColor_Click = System.Drawing.Color.White;
            this.btnInstall.IsText = false;
            this.btnInstall.Location = new System.Drawing.Point(124, 59);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.OffSetX = 1;
            this.btnInstall.OffSetY = 0;
            this.btnInstall.Selected = false;
            this.btnInstall.Size = new System.Drawing.Size(46, 22);
            this.btnInstall.TabIndex = 4;
            this.btnInstall.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnInstall.TextMaxWidth = 0;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnCollect
            // 
            this.btnCollect.BackColor = System.Drawing.Color.Transparent;
            this.btnCollect.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OffPackagePage_BtnCollect_46_22;
            this.btnCollect.BtnText = null;
            this.btnCollect.ButtonSize = new System.Drawing.Size(46, 22);
            this.btnCollect.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnCollect.Enabled = false;
            this.btnCollect.FontColor_Click = System.Drawing.Color.White;
            this.btnCollect.IsText = false;
            this.btnCollect.Location = new System.Drawing.Point(177, 59);
            this.btnCollect.Name = "btnCollect";
            this.btnCollect.OffSetX = 1;
            this.btnCollect.OffSetY = 0;
            this.btnCollect.Selected = false;
            this.btnCollect.Size = new System.Drawing.Size(46, 22);
            this.btnCollect.TabIndex = 5;
            this.btnCollect.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnCollect.TextMaxWidth = 0;
            // 
            // OffPackagePageItemChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OffPackageItemChild_BackImg_237_94;
            this.Controls.Add(this.btnCollect);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblAppInfo);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.ckb);
            this.Controls.Add(this.picIco);
            this.Name = "OffPackagePageItemChild";
            this.Size = new System.Drawing.Size(237, 94);
            ((System.ComponentModel.ISupportInitialize)(this.picIco)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picIco;
        private Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle ckb;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Label lblAppInfo;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnInstall;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCollect;
    }
}
