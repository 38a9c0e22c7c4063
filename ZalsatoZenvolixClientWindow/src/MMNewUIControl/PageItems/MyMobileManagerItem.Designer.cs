namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    partial class MyMobileManagerItem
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnConnMobile = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobileManager_NoConn;
            this.pictureBox1.Location = new System.Drawing.Point(297, 100);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(474, 205);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // btnConnMobile
            // 
            this.btnConnMobile.BackColor = System.Drawing.Color.Transparent;
            this.btnConnMobile.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Base;
            this.btnConnMobile.BtnText = "连接手机";
            this.btnConnMobile.ButtonSize = new System.Drawing.Size(130, 38);
            this.btnConnMobile.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnConnMobile.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConnMobile.ForeColor = System.Drawing.Color.White;
            this.btnConnMobile.IsMutex = false;
            this.btnConnMobile.IsOpenSelected = false;
            this.btnConnMobile.IsText = true;
            this.btnConnMobile.Location = new System.Drawing.Point(478, 378);
            this.btnConnMobile.Name = "btnConnMobile";
            this.btnConnMobile.OffSetX = -1;
            this.btnConnMobile.OffSetY = 2;
            this.btnConnMobile.Selected = false;
            this.btnConnMobile.Size = new System.Drawing.Size(130, 38);
            this.btnConnMobile.TabIndex = 11;
            this.btnConnMobile.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnConnMobile.TextMaxWidth = 0;
            this.btnConnMobile.Click += new System.EventHandler(this.btnConnMobile_Click);
            // 
            // MyMobileManagerItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnConnMobile);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.Name = "MyMobileManagerItem";
            this.Size = new System.Drawing.Size(819, 606);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnConnMobile;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
