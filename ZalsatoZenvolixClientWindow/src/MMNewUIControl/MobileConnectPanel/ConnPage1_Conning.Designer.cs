namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel
{
    partial class ConnPage1_Conning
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
            this.lblConning_Gif = new System.Windows.Forms.Label();
            this.lblConning_Conn = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblConning_Gif
            // 
            this.lblConning_Gif.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.GIF_MobileConn_Conning_Loading;
            this.lblConning_Gif.Location = new System.Drawing.Point(169, 168);
            this.lblConning_Gif.Name = "lblConning_Gif";
            this.lblConning_Gif.Size = new System.Drawing.Size(173, 10);
            this.lblConning_Gif.TabIndex = 32;
            // 
            // lblConning_Conn
            // 
            this.lblConning_Conn.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Conn_MobilePhoneConn;
            this.lblConning_Conn.Location = new System.Drawing.Point(39, 63);
            this.lblConning_Conn.Name = "lblConning_Conn";
            this.lblConning_Conn.Size = new System.Drawing.Size(540, 242);
            this.lblConning_Conn.TabIndex = 31;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.lblInfo.Location = new System.Drawing.Point(155, 26);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(308, 15);
            this.lblInfo.TabIndex = 33;
            this.lblInfo.Text = "已识别到您的手机,正在连接中,请稍候...";
            // 
            // ConnPage1_Conning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblConning_Gif);
            this.Controls.Add(this.lblConning_Conn);
            this.Name = "ConnPage1_Conning";
            this.Size = new System.Drawing.Size(618, 351);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblConning_Gif;
        private System.Windows.Forms.Label lblConning_Conn;
        private System.Windows.Forms.Label lblInfo;
    }
}
