namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    partial class ThemeItem
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThemeItem));
            this.btnDelete = new Zalsato.Zenvolix.Client.Window.Controls.LabelEx();
            this.lblImportTime = new System.Windows.Forms.Label();
            this.btnInstall = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblAppName = new System.Windows.Forms.Label();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.ckb = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = true;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.btnDelete.ForeColour = System.Drawing.Color.FromArgb(57, 165, 19);
            this.btnDelete.Location = new System.Drawing.Point(717, 23);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(29, 12);
            this.btnDelete.TabIndex = 19;
            this.btnDelete.Text = "删除";
            this.btnDelete.Vis = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblImportTime
            // 
            this.lblImportTime.AutoSize = true;
            this.lblImportTime.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblImportTime.Location = new System.Drawing.Point(507, 22);
            this.lblImportTime.Name = "lblImportTime";
            this.lblImportTime.Size = new System.Drawing.Size(53, 12);
            this.lblImportTime.TabIndex = 18;
            this.lblImportTime.Text = "导入时间";
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = System.Drawing.Color.Transparent;
            this.btnInstall.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnInstall.BtnText = "安装";
            this.btnInstall.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnInstall.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnInstall.ForeColor = System.Drawing.Color.White;
            this.btnInstall.IsMutex = false;
            this.btnInstall.IsOpenSelected = false;
            this.btnInstall.IsRadioButton = false;
            this.btnInstall.IsText = true;
            this.btnInstall.Location = new System.Drawing.Point(629, 15);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.OffSetX = 1;
            this.btnInstall.OffSetY = 0;
            this.btnInstall.Selected = false;
            this.btnInstall.Size = new System.Drawing.Size(64, 28);
            this.btnInstall.TabIndex = 17;
            this.btnInstall.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnInstall.TextMaxWidth = 0;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblVersion.Location = new System.Drawing.Point(214, 23);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(41, 12);
            this.lblVersion.TabIndex = 16;
            this.lblVersion.Text = "v1.1.1";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblType.Location = new System.Drawing.Point(322, 23);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(53, 12);
            this.lblType.TabIndex = 15;
            this.lblType.Text = "应用类型";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblSize.Location = new System.Drawing.Point(421, 23);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(17, 12);
            this.lblSize.TabIndex = 13;
            this.lblSize.Text = "0M";
            // 
            // lblAppName
            // 
            this.lblAppName.AutoSize = true;
            this.lblAppName.Location = new System.Drawing.Point(85, 22);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(53, 12);
            this.lblAppName.TabIndex = 14;
            this.lblAppName.Text = "应用名称";
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(44, 8);
            this.pbImage.Margin = new System.Windows.Forms.Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(38, 38);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 12;
            this.pbImage.TabStop = false;
            // 
            // ckb
            // 
            this.ckb.BackGround = System.Drawing.Color.White;
            this.ckb.BorderColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.ckb.Checked = false;
            this.ckb.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ckb.CheckedImage")));
            this.ckb.Location = new System.Drawing.Point(23, 21);
            this.ckb.Margin = new System.Windows.Forms.Padding(0);
            this.ckb.Name = "ckb";
            this.ckb.Size = new System.Drawing.Size(14, 14);
            this.ckb.TabIndex = 11;
            // 
            // ThemeItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblImportTime);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.ckb);
            this.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Name = "ThemeItem";
            this.Load += new System.EventHandler(this.ThemeItem_Load);
            this.MouseLeave += new System.EventHandler(this.ThemeItem_MouseLeave);
            this.MouseEnter += new System.EventHandler(this.ThemeItem_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.Controls.LabelEx btnDelete;
        private System.Windows.Forms.Label lblImportTime;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnInstall;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.PictureBox pbImage;
        private Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle ckb;
    }
}
