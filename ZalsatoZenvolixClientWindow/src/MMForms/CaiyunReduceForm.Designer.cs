namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    partial class CaiyunReduceForm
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
            this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.caiyunReducePanel1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase.CaiyunReducePanel();
            this.panelDoing = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnScanFile = new System.Windows.Forms.Button();
            this.panelDoing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnOK.BtnText = "确定";
            this.btnOK.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnOK.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.IsMutex = false;
            this.btnOK.IsOpenSelected = false;
            this.btnOK.IsRadioButton = false;
            this.btnOK.IsText = true;
            this.btnOK.Location = new System.Drawing.Point(158, 393);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffSetX = 1;
            this.btnOK.OffSetY = 0;
            this.btnOK.Selected = false;
            this.btnOK.Size = new System.Drawing.Size(64, 28);
            this.btnOK.TabIndex = 22;
            this.btnOK.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOK.TextMaxWidth = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            this.btnClose.IsMutex = false;
            this.btnClose.IsOpenSelected = false;
            this.btnClose.IsRadioButton = false;
            this.btnClose.IsText = false;
            this.btnClose.Location = new System.Drawing.Point(364, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(22, 24);
            this.btnClose.TabIndex = 23;
            this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // caiyunReducePanel1
            // 
            this.caiyunReducePanel1.CatalogItems = null;
            this.caiyunReducePanel1.Location = new System.Drawing.Point(24, 65);
            this.caiyunReducePanel1.Margin = new System.Windows.Forms.Padding(0);
            this.caiyunReducePanel1.Name = "caiyunReducePanel1";
            this.caiyunReducePanel1.Size = new System.Drawing.Size(343, 319);
            this.caiyunReducePanel1.TabIndex = 24;
            // 
            // panelDoing
            // 
            this.panelDoing.ChildMidleCenterPanel = null;
            this.panelDoing.Controls.Add(this.label1);
            this.panelDoing.Controls.Add(this.pictureBox1);
            this.panelDoing.Font = new System.Drawing.Font("宋体", 9F);
            this.panelDoing.Location = new System.Drawing.Point(24, 65);
            this.panelDoing.Name = "panelDoing";
            this.panelDoing.Size = new System.Drawing.Size(343, 319);
            this.panelDoing.TabIndex = 26;
            this.panelDoing.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(117, 193);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "正在加载备份列表...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Gif_Loading;
            this.pictureBox1.Location = new System.Drawing.Point(135, 114);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(73, 69);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnScanFile
            // 
            this.btnScanFile.Location = new System.Drawing.Point(260, 393);
            this.btnScanFile.Name = "btnScanFile";
            this.btnScanFile.Size = new System.Drawing.Size(75, 23);
            this.btnScanFile.TabIndex = 27;
            this.btnScanFile.Text = "测试刷新";
            this.btnScanFile.UseVisualStyleBackColor = true;
            this.btnScanFile.Visible = false;
            this.btnScanFile.Click += new System.EventHandler(this.btnScanFile_Click);
            // 
            // CaiyunReduceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 435);
            this.Controls.Add(this.btnScanFile);
            this.Controls.Add(this.panelDoing);
            this.Controls.Add(this.caiyunReducePanel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Name = "CaiyunReduceForm";
            this.Text = "彩云还原";
            this.TextTitle = "彩云还原";
            this.Load += new System.EventHandler(this.CaiyunReduceForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CaiyunReduceForm_FormClosed);
            this.panelDoing.ResumeLayout(false);
            this.panelDoing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase.CaiyunReducePanel caiyunReducePanel1;
        private Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel panelDoing;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnScanFile;
    }
}
