namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel
{
    partial class ConnPage2_InstallDrive
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblPage2_lbl3 = new System.Windows.Forms.Label();
            this.lblPage2_lbl2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.lblInfo.Location = new System.Drawing.Point(26, 26);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(567, 15);
            this.lblInfo.TabIndex = 33;
            this.lblInfo.Text = "正在尝试为您再次安装驱动程序，请确保您已经关闭了所有其他手机助手软件！";
            this.lblInfo.Visible = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.GIF_MobileConn_DriverInstall;
            this.pictureBox9.Location = new System.Drawing.Point(19, 58);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(581, 11);
            this.pictureBox9.TabIndex = 35;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Conn_InstallDrive;
            this.pictureBox1.Location = new System.Drawing.Point(0, 75);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(619, 276);
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            // 
            // lblPage2_lbl3
            // 
            this.lblPage2_lbl3.AutoSize = true;
            this.lblPage2_lbl3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPage2_lbl3.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblPage2_lbl3.Location = new System.Drawing.Point(116, 34);
            this.lblPage2_lbl3.Name = "lblPage2_lbl3";
            this.lblPage2_lbl3.Size = new System.Drawing.Size(386, 14);
            this.lblPage2_lbl3.TabIndex = 37;
            this.lblPage2_lbl3.Text = "出现Windows安装提示时,请选择“始终安装此驱动程序”";
            // 
            // lblPage2_lbl2
            // 
            this.lblPage2_lbl2.AutoSize = true;
            this.lblPage2_lbl2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPage2_lbl2.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblPage2_lbl2.Location = new System.Drawing.Point(158, 13);
            this.lblPage2_lbl2.Name = "lblPage2_lbl2";
            this.lblPage2_lbl2.Size = new System.Drawing.Size(285, 14);
            this.lblPage2_lbl2.TabIndex = 36;
            this.lblPage2_lbl2.Text = "正在安装驱动,安装过程中请勿插拨手机！";
            // 
            // ConnPage2_InstallDrive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.Controls.Add(this.lblPage2_lbl3);
            this.Controls.Add(this.lblPage2_lbl2);
            this.Controls.Add(this.pictureBox9);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblInfo);
            this.Name = "ConnPage2_InstallDrive";
            this.Size = new System.Drawing.Size(618, 351);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblPage2_lbl3;
        private System.Windows.Forms.Label lblPage2_lbl2;
    }
}
