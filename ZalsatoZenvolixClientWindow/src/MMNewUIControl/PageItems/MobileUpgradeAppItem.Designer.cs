namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    partial class MobileUpgradeAppItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileUpgradeAppItem));
            this.ckb = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblNewVersion = new System.Windows.Forms.Label();
            this.btnUpgrade = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.lblError = new System.Windows.Forms.Label();
            this.zenvolixProgressControl1 = new Zalsato.Zenvolix.Client.Window.Controls.ProgressBar2();
            this.btnIgnore = new Zalsato.Zenvolix.Client.Window.Controls.LabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // ckb
            // 
            this.ckb.BackGround = System.Drawing.Color.White;
            this.ckb.BorderColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.ckb.Checked = false;
            this.ckb.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ckb.CheckedImage")));
            this.ckb.Location = new System.Drawing.Point(21, 21);
            this.ckb.Margin = new System.Windows.Forms.Padding(0);
            this.ckb.Name = "ckb";
            this.ckb.Size = new System.Drawing.Size(14, 14);
            this.ckb.TabIndex = 1;
            // 
            // lblAppName
            // 
            this.lblAppName.Location = new System.Drawing.Point(83, 8);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(177, 38);
            this.lblAppName.TabIndex = 3;
            this.lblAppName.Text = "应用名称";
            this.lblAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblSize.Location = new System.Drawing.Point(264, 22);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(17, 12);
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "0M";
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblPosition.Location = new System.Drawing.Point(390, 22);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(53, 12);
            this.lblPosition.TabIndex = 3;
            this.lblPosition.Text = "存储位置";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblVersion.Location = new System.Drawing.Point(516, 13);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(71, 12);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "当前:v1.1.1";
            // 
            // lblNewVersion
            // 
            this.lblNewVersion.AutoSize = true;
            this.lblNewVersion.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblNewVersion.Location = new System.Drawing.Point(516, 32);
            this.lblNewVersion.Name = "lblNewVersion";
            this.lblNewVersion.Size = new System.Drawing.Size(71, 12);
            this.lblNewVersion.TabIndex = 5;
            this.lblNewVersion.Text = "最新:v1.1.2";
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.BackColor = System.Drawing.Color.Transparent;
            this.btnUpgrade.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Upgrade_58_26;
            this.btnUpgrade.BtnText = "升级";
            this.btnUpgrade.ButtonSize = new System.Drawing.Size(58, 26);
            this.btnUpgrade.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnUpgrade.ForeColor = System.Drawing.Color.White;
            this.btnUpgrade.IsMutex = false;
            this.btnUpgrade.IsOpenSelected = false;
            this.btnUpgrade.IsRadioButton = false;
            this.btnUpgrade.IsText = true;
            this.btnUpgrade.Location = new System.Drawing.Point(679, 13);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.OffSetX = 1;
            this.btnUpgrade.OffSetY = 0;
            this.btnUpgrade.Selected = false;
            this.btnUpgrade.Size = new System.Drawing.Size(58, 26);
            this.btnUpgrade.TabIndex = 4;
            this.btnUpgrade.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnUpgrade.TextMaxWidth = 0;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(42, 8);
            this.pbImage.Margin = new System.Windows.Forms.Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(38, 38);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 2;
            this.pbImage.TabStop = false;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblError.Location = new System.Drawing.Point(678, 40);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 12);
            this.lblError.TabIndex = 6;
            this.lblError.Visible = false;
            // 
            // zenvolixProgressControl1
            // 
            this.zenvolixProgressControl1.Location = new System.Drawing.Point(592, 22);
            this.zenvolixProgressControl1.Margin = new System.Windows.Forms.Padding(0);
            this.zenvolixProgressControl1.Name = "zenvolixProgressControl1";
            this.zenvolixProgressControl1.Size = new System.Drawing.Size(74, 11);
            this.zenvolixProgressControl1.TabIndex = 7;
            this.zenvolixProgressControl1.Value = 0;
            this.zenvolixProgressControl1.Visible = false;
            // 
            // btnIgnore
            // 
            this.btnIgnore.AutoSize = true;
            this.btnIgnore.BackColor = System.Drawing.Color.Transparent;
            this.btnIgnore.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnIgnore.ForeColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.btnIgnore.ForeColour = System.Drawing.Color.FromArgb(57, 165, 19);
            this.btnIgnore.Location = new System.Drawing.Point(760, 21);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(29, 12);
            this.btnIgnore.TabIndex = 10;
            this.btnIgnore.Text = "忽略";
            this.btnIgnore.Vis = false;
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // MobileUpgradeAppItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnIgnore);
            this.Controls.Add(this.zenvolixProgressControl1);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblNewVersion);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.ckb);
            this.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Name = "MobileUpgradeAppItem";
            this.Load += new System.EventHandler(this.MobileUpgradeAppItem_Load);
            this.MouseLeave += new System.EventHandler(this.MobileUpgradeAppItem_MouseLeave);
            this.MouseEnter += new System.EventHandler(this.MobileUpgradeAppItem_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle ckb;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Label lblVersion;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnUpgrade;
        private System.Windows.Forms.Label lblNewVersion;
        private System.Windows.Forms.Label lblError;
        private Zalsato.Zenvolix.Client.Window.Controls.ProgressBar2 zenvolixProgressControl1;
        private Zalsato.Zenvolix.Client.Window.Controls.LabelEx btnIgnore;
    }
}
