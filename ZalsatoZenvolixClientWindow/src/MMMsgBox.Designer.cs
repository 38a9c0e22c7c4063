namespace Zalsato.Zenvolix.Client.Window
{
    partial class MMMsgBox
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnCancel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.picICO = new System.Windows.Forms.PictureBox();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 9F);
            this.lblInfo.Location = new System.Drawing.Point(139, 92);
            this.lblInfo.MaximumSize = new System.Drawing.Size(350, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(125, 12);
            this.lblInfo.TabIndex = 7;
            this.lblInfo.Text = "请选择需要还原的内容";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo.SizeChanged += new System.EventHandler(this.lblInfo_SizeChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnCancel.BtnText = "取消";
            this.btnCancel.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnCancel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.btnCancel.IsMutex = false;
            this.btnCancel.IsOpenSelected = false;
            this.btnCancel.IsRadioButton = false;
            this.btnCancel.IsText = true;
            this.btnCancel.Location = new System.Drawing.Point(263, 147);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffSetX = 1;
            this.btnCancel.OffSetY = 0;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(64, 28);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnCancel.TextMaxWidth = 0;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.btnOK.Location = new System.Drawing.Point(181, 147);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffSetX = 1;
            this.btnOK.OffSetY = 0;
            this.btnOK.Selected = false;
            this.btnOK.Size = new System.Drawing.Size(64, 28);
            this.btnOK.TabIndex = 8;
            this.btnOK.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOK.TextMaxWidth = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // picICO
            // 
            this.picICO.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Warning;
            this.picICO.Location = new System.Drawing.Point(101, 82);
            this.picICO.Name = "picICO";
            this.picICO.Size = new System.Drawing.Size(32, 32);
            this.picICO.TabIndex = 6;
            this.picICO.TabStop = false;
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
            // MMMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 200);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picICO);
            this.Controls.Add(this.btnClose);
            this.Name = "MMMsgBox";
            this.Text = "MMMsgBox";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MMMsgBox_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private System.Windows.Forms.PictureBox picICO;
        private System.Windows.Forms.Label lblInfo;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCancel;
    }
}
