namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls
{
    partial class CaiyunBackupPanel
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picCaiyunLogo = new System.Windows.Forms.PictureBox();
            this.picConn = new System.Windows.Forms.PictureBox();
            this.panelInfo = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.panelNoLogin = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.label4 = new System.Windows.Forms.Label();
            this.btnLoginCaiyun2 = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.panelNoConn = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.btnNoConnLogin = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnReduce = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnBackup = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.panelBackup = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.okmPanel1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving.OKMPanel();
            this.PanelBackupTop = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.lblBackupMobileName = new System.Windows.Forms.Label();
            this.LPicPhone = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picCaiyunLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConn)).BeginInit();
            this.panelInfo.SuspendLayout();
            this.panelNoLogin.SuspendLayout();
            this.panelNoConn.SuspendLayout();
            this.panelBackup.SuspendLayout();
            this.PanelBackupTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LPicPhone)).BeginInit();
            this.SuspendLayout();
            // 
            // picCaiyunLogo
            // 
            this.picCaiyunLogo.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Caiyun_BackupPanel_Logo_140_110;
            this.picCaiyunLogo.Location = new System.Drawing.Point(589, 197);
            this.picCaiyunLogo.Name = "picCaiyunLogo";
            this.picCaiyunLogo.Size = new System.Drawing.Size(140, 110);
            this.picCaiyunLogo.TabIndex = 6;
            this.picCaiyunLogo.TabStop = false;
            // 
            // picConn
            // 
            this.picConn.BackgroundImage = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OKM_NoConn;
            this.picConn.Location = new System.Drawing.Point(255, 223);
            this.picConn.Name = "picConn";
            this.picConn.Size = new System.Drawing.Size(306, 80);
            this.picConn.TabIndex = 4;
            this.picConn.TabStop = false;
            // 
            // panelInfo
            // 
            this.panelInfo.ChildMidleCenterPanel = null;
            this.panelInfo.Controls.Add(this.panelNoLogin);
            this.panelInfo.Controls.Add(this.panelNoConn);
            this.panelInfo.Location = new System.Drawing.Point(211, 298);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(349, 71);
            this.panelInfo.TabIndex = 12;
            // 
            // panelNoLogin
            // 
            this.panelNoLogin.ChildMidleCenterPanel = null;
            this.panelNoLogin.Controls.Add(this.label4);
            this.panelNoLogin.Controls.Add(this.btnLoginCaiyun2);
            this.panelNoLogin.Controls.Add(this.label2);
            this.panelNoLogin.Location = new System.Drawing.Point(13, 12);
            this.panelNoLogin.Name = "panelNoLogin";
            this.panelNoLogin.Size = new System.Drawing.Size(323, 47);
            this.panelNoLogin.TabIndex = 14;
            this.panelNoLogin.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(132)))), ((int)(((byte)(0)))));
            this.label4.Location = new System.Drawing.Point(243, 16);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 14);
            this.label4.TabIndex = 16;
            this.label4.Text = "彩云备份";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLoginCaiyun2
            // 
            this.btnLoginCaiyun2.AutoSize = true;
            this.btnLoginCaiyun2.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnLoginCaiyun2.LinkColor = System.Drawing.Color.Blue;
            this.btnLoginCaiyun2.Location = new System.Drawing.Point(211, 18);
            this.btnLoginCaiyun2.Name = "btnLoginCaiyun2";
            this.btnLoginCaiyun2.Size = new System.Drawing.Size(35, 14);
            this.btnLoginCaiyun2.TabIndex = 13;
            this.btnLoginCaiyun2.TabStop = true;
            this.btnLoginCaiyun2.Text = "登录";
            this.btnLoginCaiyun2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnLoginCaiyun_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(132)))), ((int)(((byte)(0)))));
            this.label2.Location = new System.Drawing.Point(65, 16);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 14);
            this.label2.TabIndex = 12;
            this.label2.Text = "您还未登录彩云，请先";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelNoConn
            // 
            this.panelNoConn.ChildMidleCenterPanel = null;
            this.panelNoConn.Controls.Add(this.btnNoConnLogin);
            this.panelNoConn.Controls.Add(this.label1);
            this.panelNoConn.Controls.Add(this.label3);
            this.panelNoConn.Location = new System.Drawing.Point(13, 12);
            this.panelNoConn.Name = "panelNoConn";
            this.panelNoConn.Size = new System.Drawing.Size(323, 47);
            this.panelNoConn.TabIndex = 13;
            // 
            // btnNoConnLogin
            // 
            this.btnNoConnLogin.AutoSize = true;
            this.btnNoConnLogin.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnNoConnLogin.LinkColor = System.Drawing.Color.Blue;
            this.btnNoConnLogin.Location = new System.Drawing.Point(179, 17);
            this.btnNoConnLogin.Name = "btnNoConnLogin";
            this.btnNoConnLogin.Size = new System.Drawing.Size(35, 14);
            this.btnNoConnLogin.TabIndex = 14;
            this.btnNoConnLogin.TabStop = true;
            this.btnNoConnLogin.Text = "登录";
            this.btnNoConnLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnLoginCaiyun_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(132)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(48, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 14);
            this.label1.TabIndex = 12;
            this.label1.Text = "请您先连接手机，再";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(132)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(212, 15);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 14);
            this.label3.TabIndex = 15;
            this.label3.Text = "彩云备份";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReduce
            // 
            this.btnReduce.BackColor = System.Drawing.Color.Transparent;
            this.btnReduce.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OKM_BtnBase_130_38;
            this.btnReduce.BtnText = "开始还原";
            this.btnReduce.ButtonSize = new System.Drawing.Size(130, 38);
            this.btnReduce.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnReduce.Enabled = false;
            this.btnReduce.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReduce.ForeColor = System.Drawing.Color.White;
            this.btnReduce.IsMutex = false;
            this.btnReduce.IsOpenSelected = false;
            this.btnReduce.IsRadioButton = false;
            this.btnReduce.IsText = true;
            this.btnReduce.Location = new System.Drawing.Point(419, 527);
            this.btnReduce.Name = "btnReduce";
            this.btnReduce.OffSetX = 0;
            this.btnReduce.OffSetY = 2;
            this.btnReduce.Selected = false;
            this.btnReduce.Size = new System.Drawing.Size(130, 38);
            this.btnReduce.TabIndex = 8;
            this.btnReduce.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnReduce.TextMaxWidth = 0;
            this.btnReduce.Click += new System.EventHandler(this.btnReduce_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnBackup.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OKM_BtnBase_130_38;
            this.btnBackup.BtnText = "开始备份";
            this.btnBackup.ButtonSize = new System.Drawing.Size(130, 38);
            this.btnBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackup.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnBackup.Enabled = false;
            this.btnBackup.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBackup.ForeColor = System.Drawing.Color.White;
            this.btnBackup.IsMutex = false;
            this.btnBackup.IsOpenSelected = false;
            this.btnBackup.IsRadioButton = false;
            this.btnBackup.IsText = true;
            this.btnBackup.Location = new System.Drawing.Point(269, 527);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.OffSetX = 0;
            this.btnBackup.OffSetY = 2;
            this.btnBackup.Selected = false;
            this.btnBackup.Size = new System.Drawing.Size(130, 38);
            this.btnBackup.TabIndex = 7;
            this.btnBackup.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnBackup.TextMaxWidth = 0;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // panelBackup
            // 
            this.panelBackup.BackgroundImage = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobileManager_Phone;
            this.panelBackup.ChildMidleCenterPanel = null;
            this.panelBackup.Controls.Add(this.okmPanel1);
            this.panelBackup.Location = new System.Drawing.Point(7, 100);
            this.panelBackup.Name = "panelBackup";
            this.panelBackup.Size = new System.Drawing.Size(221, 409);
            this.panelBackup.TabIndex = 5;
            // 
            // okmPanel1
            // 
            this.okmPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(68)))), ((int)(((byte)(72)))));
            this.okmPanel1.Font = new System.Drawing.Font("Arial", 9F);
            this.okmPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.okmPanel1.Location = new System.Drawing.Point(24, 44);
            this.okmPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.okmPanel1.Name = "okmPanel1";
            this.okmPanel1.Size = new System.Drawing.Size(173, 309);
            this.okmPanel1.TabIndex = 0;
            // 
            // PanelBackupTop
            // 
            this.PanelBackupTop.ChildMidleCenterPanel = null;
            this.PanelBackupTop.Controls.Add(this.lblBackupMobileName);
            this.PanelBackupTop.Controls.Add(this.LPicPhone);
            this.PanelBackupTop.Location = new System.Drawing.Point(26, 60);
            this.PanelBackupTop.Name = "PanelBackupTop";
            this.PanelBackupTop.Size = new System.Drawing.Size(241, 47);
            this.PanelBackupTop.TabIndex = 9;
            this.PanelBackupTop.Visible = false;
            // 
            // lblBackupMobileName
            // 
            this.lblBackupMobileName.AutoSize = true;
            this.lblBackupMobileName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblBackupMobileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(129)))), ((int)(((byte)(129)))));
            this.lblBackupMobileName.Location = new System.Drawing.Point(30, 19);
            this.lblBackupMobileName.Name = "lblBackupMobileName";
            this.lblBackupMobileName.Size = new System.Drawing.Size(67, 14);
            this.lblBackupMobileName.TabIndex = 8;
            this.lblBackupMobileName.Text = "手机名称";
            // 
            // LPicPhone
            // 
            this.LPicPhone.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OKM_LittlePhone;
            this.LPicPhone.Location = new System.Drawing.Point(7, 14);
            this.LPicPhone.Name = "LPicPhone";
            this.LPicPhone.Size = new System.Drawing.Size(18, 24);
            this.LPicPhone.TabIndex = 8;
            this.LPicPhone.TabStop = false;
            // 
            // CaiyunBackupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.btnReduce);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.picCaiyunLogo);
            this.Controls.Add(this.panelBackup);
            this.Controls.Add(this.picConn);
            this.Controls.Add(this.PanelBackupTop);
            this.Controls.Add(this.panelInfo);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Name = "CaiyunBackupPanel";
            this.Size = new System.Drawing.Size(819, 606);
            ((System.ComponentModel.ISupportInitialize)(this.picCaiyunLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConn)).EndInit();
            this.panelInfo.ResumeLayout(false);
            this.panelNoLogin.ResumeLayout(false);
            this.panelNoLogin.PerformLayout();
            this.panelNoConn.ResumeLayout(false);
            this.panelNoConn.PerformLayout();
            this.panelBackup.ResumeLayout(false);
            this.PanelBackupTop.ResumeLayout(false);
            this.PanelBackupTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LPicPhone)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picConn;
        private ControlBase.PanelBasePanel panelBackup;
        private System.Windows.Forms.PictureBox picCaiyunLogo;
        private ControlBase.ButtonBase btnReduce;
        private ControlBase.ButtonBase btnBackup;
        private OneKeyMoving.OKMPanel okmPanel1;
        private ControlBase.PanelBasePanel PanelBackupTop;
        private System.Windows.Forms.Label lblBackupMobileName;
        private System.Windows.Forms.PictureBox LPicPhone;
        private ControlBase.PanelBasePanel panelInfo;
        private ControlBase.PanelBasePanel panelNoConn;
        private System.Windows.Forms.Label label1;
        private ControlBase.PanelBasePanel panelNoLogin;
        private System.Windows.Forms.LinkLabel btnLoginCaiyun2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel btnNoConnLogin;
        private System.Windows.Forms.Label label3;
    }
}
