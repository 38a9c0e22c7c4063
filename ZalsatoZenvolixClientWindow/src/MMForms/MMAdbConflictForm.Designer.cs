namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    partial class MMAdbConflictForm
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.picAdbConflict = new System.Windows.Forms.PictureBox();
            this.picICO = new System.Windows.Forms.PictureBox();
            this.btnCancel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.picAdbConflict)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 9F);
            this.lblInfo.Location = new System.Drawing.Point(91, 43);
            this.lblInfo.MaximumSize = new System.Drawing.Size(335, 50);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(335, 24);
            this.lblInfo.TabIndex = 13;
            this.lblInfo.Text = "检测到{0}进程与MM手机助手冲突，请关闭相冲突的应用程序！或参照下图指引终止该进程，并重新插拔手机。";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picAdbConflict
            // 
            this.picAdbConflict.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_AdbConflit_Win7;
            this.picAdbConflict.Location = new System.Drawing.Point(12, 89);
            this.picAdbConflict.Name = "picAdbConflict";
            this.picAdbConflict.Size = new System.Drawing.Size(457, 261);
            this.picAdbConflict.TabIndex = 15;
            this.picAdbConflict.TabStop = false;
            // 
            // picICO
            // 
            this.picICO.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Warning;
            this.picICO.Location = new System.Drawing.Point(55, 41);
            this.picICO.Name = "picICO";
            this.picICO.Size = new System.Drawing.Size(32, 32);
            this.picICO.TabIndex = 12;
            this.picICO.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnCancel.BtnText = "取消";
            this.btnCancel.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnCancel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.FontColor_Click = System.Drawing.Color.White;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.btnCancel.IsText = true;
            this.btnCancel.Location = new System.Drawing.Point(279, 361);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffSetX = 1;
            this.btnCancel.OffSetY = 0;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(64, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnCancel.TextMaxWidth = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnOK.BtnText = "确定";
            this.btnOK.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnOK.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.FontColor_Click = System.Drawing.Color.White;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.IsText = true;
            this.btnOK.Location = new System.Drawing.Point(137, 361);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffSetX = 1;
            this.btnOK.OffSetY = 0;
            this.btnOK.Selected = false;
            this.btnOK.Size = new System.Drawing.Size(64, 28);
            this.btnOK.TabIndex = 10;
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
            this.btnClose.FontColor_Click = System.Drawing.Color.White;
            this.btnClose.IsText = false;
            this.btnClose.Location = new System.Drawing.Point(455, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(22, 24);
            this.btnClose.TabIndex = 9;
            this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MMAdbConflictForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 402);
            this.Controls.Add(this.picAdbConflict);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picICO);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Name = "MMAdbConflictForm";
            this.Text = "软件冲突";
            this.TextTitle = "软件冲突";
            this.Load += new System.EventHandler(this.MMAdbConflictForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picAdbConflict)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCancel;
        private System.Windows.Forms.PictureBox picICO;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.PictureBox picAdbConflict;
    }
}
