namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    partial class OffPackageForm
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

        #region 代码
        /// <summary>
        /// 设计器生成的代码
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffPackageForm));
            this.panelMl = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.btnCanel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.buttonContinue = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtMl = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelDown = new System.Windows.Forms.Panel();
            this.progressBar1 = new Zalsato.Zenvolix.Client.Window.Controls.ProgressBar_Package();
            this.buttonBase1 = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.labCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelDownFalse = new System.Windows.Forms.Panel();
            this.btnIgnore = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnReDown = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.labFalse = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelExport = new System.Windows.Forms.Panel();
            this.progressBarEx = new Zalsato.Zenvolix.Client.Window.Controls.ProgressBar_Package();
            this.buttonBase8 = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.labExport = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panelExportFalse = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.buttonBase2 = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.lblExportError = new System.Windows.Forms.Label();
            this.panelSuccess = new System.Windows.Forms.Panel();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.buttonBase3 = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.label6 = new System.Windows.Forms.Label();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.panelMl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelDown.SuspendLayout();
            this.panelDownFalse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelExport.SuspendLayout();
            this.panelExportFalse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panelSuccess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMl
            // 
            this.panelMl.BackColor = System.Drawing.Color.Transparent;
            this.panelMl.Controls.Add(this.label2);
            this.panelMl.Controls.Add(this.checkBox);
            this.panelMl.Controls.Add(this.btnCanel);
            this.panelMl.Controls.Add(this.buttonContinue);
            this.panelMl.Controls.Add(this.btnOK);
            this.panelMl.Controls.Add(this.pictureBox1);
            this.panelMl.Controls.Add(this.txtMl);
            this.panelMl.Controls.Add(this.label1);
            this.panelMl.ForeColor = System.Drawing.Color.White;
            this.panelMl.Location = new System.Drawing.Point(2, 30);
            this.panelMl.Name = "panelMl";
            this.panelMl.Size = new System.Drawing.Size(447, 182);
            this.panelMl.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.label2.Location = new System.Drawing.Point(136, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "不再提示";
            // 
            // checkBox
            // 
            this.checkBox.BackGround = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.checkBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(172)))), ((int)(((byte)(172)))));
            this.checkBox.Checked = true;
            this.checkBox.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("checkBox.CheckedImage")));
            this.checkBox.Location = new System.Drawing.Point(118, 96);
            this.checkBox.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox.Name = "checkBox";
            this.checkBox.Size = new System.Drawing.Size(14, 14);
            this.checkBox.TabIndex = 6;
            // 
            // btnCanel
            // 
            this.btnCanel.BackColor = System.Drawing.Color.Transparent;
            this.btnCanel.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnCanel.BtnText = "取消";
            this.btnCanel.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnCanel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnCanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCanel.FontColor_Click = System.Drawing.Color.White;
            this.btnCanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.btnCanel.IsText = true;
            this.btnCanel.Location = new System.Drawing.Point(256, 125);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.OffSetX = 1;
            this.btnCanel.OffSetY = 0;
            this.btnCanel.Selected = false;
            this.btnCanel.Size = new System.Drawing.Size(64, 28);
            this.btnCanel.TabIndex = 5;
            this.btnCanel.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnCanel.TextMaxWidth = 0;
            this.btnCanel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // buttonContinue
            // 
            this.buttonContinue.BackColor = System.Drawing.Color.Transparent;
            this.buttonContinue.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.buttonContinue.BtnText = "继续";
            this.buttonContinue.ButtonSize = new System.Drawing.Size(64, 28);
            this.buttonContinue.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.buttonContinue.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonContinue.FontColor_Click = System.Drawing.Color.White;
            this.buttonContinue.ForeColor = System.Drawing.Color.White;
            this.buttonContinue.IsText = true;
            this.buttonContinue.Location = new System.Drawing.Point(155, 125);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.OffSetX = 1;
            this.buttonContinue.OffSetY = 0;
            this.buttonContinue.Selected = false;
            this.buttonContinue.Size = new System.Drawing.Size(64, 28);
            this.buttonContinue.TabIndex = 4;
            this.buttonContinue.TextAlign = System.Drawing.StringAlignment.Center;
            this.buttonContinue.TextMaxWidth = 0;
            this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Filelog;
            this.btnOK.BtnText = "";
            this.btnOK.ButtonSize = new System.Drawing.Size(16, 14);
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.FontColor_Click = System.Drawing.Color.White;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.IsText = true;
            this.btnOK.Location = new System.Drawing.Point(360, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffSetX = 1;
            this.btnOK.OffSetY = 0;
            this.btnOK.Selected = false;
            this.btnOK.Size = new System.Drawing.Size(16, 14);
            this.btnOK.TabIndex = 3;
            this.btnOK.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOK.TextMaxWidth = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Warning;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(65, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(33, 32);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // txtMl
            // 
            this.txtMl.BackColor = System.Drawing.Color.White;
            this.txtMl.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtMl.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.txtMl.IsFocus = false;
            this.txtMl.IsPassword = false;
            this.txtMl.Limit = 32767;
            this.txtMl.Location = new System.Drawing.Point(116, 58);
            this.txtMl.Margin = new System.Windows.Forms.Padding(0);
            this.txtMl.MaskText = "";
            this.txtMl.Name = "txtMl";
            this.txtMl.NextTextBox = null;
            this.txtMl.ShowInputArea = true;
            this.txtMl.Size = new System.Drawing.Size(237, 29);
            this.txtMl.TabIndex = 1;
            this.txtMl.TbxLocation = new System.Drawing.Point(16, 10);
            this.txtMl.UserDefine = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.label1.Location = new System.Drawing.Point(114, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "您将导出应用包到以下目录，是否继续？";
            // 
            // panelDown
            // 
            this.panelDown.Controls.Add(this.progressBar1);
            this.panelDown.Controls.Add(this.buttonBase1);
            this.panelDown.Controls.Add(this.labCount);
            this.panelDown.Controls.Add(this.label3);
            this.panelDown.Location = new System.Drawing.Point(2, 30);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new System.Drawing.Size(447, 182);
            this.panelDown.TabIndex = 8;
            this.panelDown.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.ControlColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.progressBar1.IsTextShow = false;
            this.progressBar1.Location = new System.Drawing.Point(70, 77);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(195)))), ((int)(((byte)(255)))));
            this.progressBar1.Size = new System.Drawing.Size(284, 10);
            this.progressBar1.TabIndex = 7;
            this.progressBar1.TextShow = null;
            this.progressBar1.Value = 0;
            // 
            // buttonBase1
            // 
            this.buttonBase1.BackColor = System.Drawing.Color.Transparent;
            this.buttonBase1.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.buttonBase1.BtnText = "取消";
            this.buttonBase1.ButtonSize = new System.Drawing.Size(64, 28);
            this.buttonBase1.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.buttonBase1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonBase1.FontColor_Click = System.Drawing.Color.White;
            this.buttonBase1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.buttonBase1.IsText = true;
            this.buttonBase1.Location = new System.Drawing.Point(191, 124);
            this.buttonBase1.Name = "buttonBase1";
            this.buttonBase1.OffSetX = 1;
            this.buttonBase1.OffSetY = 0;
            this.buttonBase1.Selected = false;
            this.buttonBase1.Size = new System.Drawing.Size(64, 28);
            this.buttonBase1.TabIndex = 6;
            this.buttonBase1.TextAlign = System.Drawing.StringAlignment.Center;
            this.buttonBase1.TextMaxWidth = 0;
            this.buttonBase1.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labCount
            // 
            this.labCount.AutoSize = true;
            this.labCount.Font = new System.Drawing.Font("宋体", 9F);
            this.labCount.ForeColor = System.Drawing.Color.Gray;
            this.labCount.Location = new System.Drawing.Point(356, 75);
            this.labCount.Name = "labCount";
            this.labCount.Size = new System.Drawing.Size(35, 12);
            this.labCount.TabIndex = 2;
            this.labCount.Text = "(0/0)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.label3.Location = new System.Drawing.Point(136, 39);
            this.label3.MaximumSize = new System.Drawing.Size(250, 150);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "正在为您下载离线包，请稍候...";
            // 
            // panelDownFalse
            // 
            this.panelDownFalse.Controls.Add(this.btnIgnore);
            this.panelDownFalse.Controls.Add(this.btnReDown);
            this.panelDownFalse.Controls.Add(this.labFalse);
            this.panelDownFalse.Controls.Add(this.pictureBox2);
            this.panelDownFalse.Location = new System.Drawing.Point(2, 30);
            this.panelDownFalse.Name = "panelDownFalse";
            this.panelDownFalse.Size = new System.Drawing.Size(447, 185);
            this.panelDownFalse.TabIndex = 7;
            this.panelDownFalse.Visible = false;
            // 
            // btnIgnore
            // 
            this.btnIgnore.BackColor = System.Drawing.Color.Transparent;
            this.btnIgnore.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnIgnore.BtnText = "忽略";
            this.btnIgnore.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnIgnore.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnIgnore.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIgnore.FontColor_Click = System.Drawing.Color.White;
            this.btnIgnore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.btnIgnore.IsText = true;
            this.btnIgnore.Location = new System.Drawing.Point(256, 112);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.OffSetX = 1;
            this.btnIgnore.OffSetY = 0;
            this.btnIgnore.Selected = false;
            this.btnIgnore.Size = new System.Drawing.Size(64, 28);
            this.btnIgnore.TabIndex = 5;
            this.btnIgnore.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnIgnore.TextMaxWidth = 0;
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // btnReDown
            // 
            this.btnReDown.BackColor = System.Drawing.Color.Transparent;
            this.btnReDown.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnReDown.BtnText = "重试";
            this.btnReDown.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnReDown.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnReDown.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReDown.FontColor_Click = System.Drawing.Color.White;
            this.btnReDown.ForeColor = System.Drawing.Color.White;
            this.btnReDown.IsText = true;
            this.btnReDown.Location = new System.Drawing.Point(148, 112);
            this.btnReDown.Name = "btnReDown";
            this.btnReDown.OffSetX = 1;
            this.btnReDown.OffSetY = 0;
            this.btnReDown.Selected = false;
            this.btnReDown.Size = new System.Drawing.Size(64, 28);
            this.btnReDown.TabIndex = 4;
            this.btnReDown.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnReDown.TextMaxWidth = 0;
            this.btnReDown.Click += new System.EventHandler(this.btnReDown_Click);
            // 
            // labFalse
            // 
            this.labFalse.AutoSize = true;
            this.labFalse.Font = new System.Drawing.Font("宋体", 9F);
            this.labFalse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.labFalse.Location = new System.Drawing.Point(137, 53);
            this.labFalse.MaximumSize = new System.Drawing.Size(215, 150);
            this.labFalse.Name = "labFalse";
            this.labFalse.Size = new System.Drawing.Size(215, 12);
            this.labFalse.TabIndex = 1;
            this.labFalse.Text = "{0}应用下载失败，请检查您的网络连接";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Error;
            this.pictureBox2.Location = new System.Drawing.Point(77, 41);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // panelExport
            // 
            this.panelExport.Controls.Add(this.progressBarEx);
            this.panelExport.Controls.Add(this.buttonBase8);
            this.panelExport.Controls.Add(this.labExport);
            this.panelExport.Controls.Add(this.label11);
            this.panelExport.Location = new System.Drawing.Point(2, 30);
            this.panelExport.Name = "panelExport";
            this.panelExport.Size = new System.Drawing.Size(447, 182);
            this.panelExport.TabIndex = 9;
            this.panelExport.Visible = false;
            // 
            // progressBarEx
            // 
            this.progressBarEx.ControlColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.progressBarEx.IsTextShow = false;
            this.progressBarEx.Location = new System.Drawing.Point(70, 79);
            this.progressBarEx.Name = "progressBarEx";
            this.progressBarEx.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(195)))), ((int)(((byte)(255)))));
            this.progressBarEx.Size = new System.Drawing.Size(284, 10);
            this.progressBarEx.TabIndex = 7;
            this.progressBarEx.TextShow = null;
            this.progressBarEx.Value = 0;
            // 
            // buttonBase8
            // 
            this.buttonBase8.BackColor = System.Drawing.Color.Transparent;
            this.buttonBase8.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.buttonBase8.BtnText = "取消";
            this.buttonBase8.ButtonSize = new System.Drawing.Size(64, 28);
            this.buttonBase8.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.buttonBase8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonBase8.FontColor_Click = System.Drawing.Color.White;
            this.buttonBase8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.buttonBase8.IsText = true;
            this.buttonBase8.Location = new System.Drawing.Point(190, 124);
            this.buttonBase8.Name = "buttonBase8";
            this.buttonBase8.OffSetX = 1;
            this.buttonBase8.OffSetY = 0;
            this.buttonBase8.Selected = false;
            this.buttonBase8.Size = new System.Drawing.Size(64, 28);
            this.buttonBase8.TabIndex = 6;
            this.buttonBase8.TextAlign = System.Drawing.StringAlignment.Center;
            this.buttonBase8.TextMaxWidth = 0;
            this.buttonBase8.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labExport
            // 
            this.labExport.AutoSize = true;
            this.labExport.Font = new System.Drawing.Font("宋体", 9F);
            this.labExport.ForeColor = System.Drawing.Color.Gray;
            this.labExport.Location = new System.Drawing.Point(358, 77);
            this.labExport.Name = "labExport";
            this.labExport.Size = new System.Drawing.Size(17, 12);
            this.labExport.TabIndex = 2;
            this.labExport.Text = "0%";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 9F);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.label11.Location = new System.Drawing.Point(143, 46);
            this.label11.MaximumSize = new System.Drawing.Size(173, 150);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "正在为您导出，请稍候...";
            // 
            // panelExportFalse
            // 
            this.panelExportFalse.Controls.Add(this.pictureBox3);
            this.panelExportFalse.Controls.Add(this.buttonBase2);
            this.panelExportFalse.Controls.Add(this.lblExportError);
            this.panelExportFalse.Location = new System.Drawing.Point(2, 30);
            this.panelExportFalse.Name = "panelExportFalse";
            this.panelExportFalse.Size = new System.Drawing.Size(450, 183);
            this.panelExportFalse.TabIndex = 9;
            this.panelExportFalse.Visible = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Error;
            this.pictureBox3.Location = new System.Drawing.Point(118, 43);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 11;
            this.pictureBox3.TabStop = false;
            // 
            // buttonBase2
            // 
            this.buttonBase2.BackColor = System.Drawing.Color.Transparent;
            this.buttonBase2.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.buttonBase2.BtnText = "确定";
            this.buttonBase2.ButtonSize = new System.Drawing.Size(64, 28);
            this.buttonBase2.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.buttonBase2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonBase2.FontColor_Click = System.Drawing.Color.White;
            this.buttonBase2.ForeColor = System.Drawing.Color.White;
            this.buttonBase2.IsText = true;
            this.buttonBase2.Location = new System.Drawing.Point(190, 113);
            this.buttonBase2.Name = "buttonBase2";
            this.buttonBase2.OffSetX = 1;
            this.buttonBase2.OffSetY = 0;
            this.buttonBase2.Selected = false;
            this.buttonBase2.Size = new System.Drawing.Size(64, 28);
            this.buttonBase2.TabIndex = 3;
            this.buttonBase2.TextAlign = System.Drawing.StringAlignment.Center;
            this.buttonBase2.TextMaxWidth = 0;
            this.buttonBase2.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblExportError
            // 
            this.lblExportError.AutoSize = true;
            this.lblExportError.Font = new System.Drawing.Font("宋体", 9F);
            this.lblExportError.Location = new System.Drawing.Point(162, 53);
            this.lblExportError.MaximumSize = new System.Drawing.Size(173, 150);
            this.lblExportError.Name = "lblExportError";
            this.lblExportError.Size = new System.Drawing.Size(161, 12);
            this.lblExportError.TabIndex = 0;
            this.lblExportError.Text = "应用包出失败，请您稍后重试";
            // 
            // panelSuccess
            // 
            this.panelSuccess.Controls.Add(this.linkLabel);
            this.panelSuccess.Controls.Add(this.pictureBox4);
            this.panelSuccess.Controls.Add(this.buttonBase3);
            this.panelSuccess.Controls.Add(this.label6);
            this.panelSuccess.Location = new System.Drawing.Point(2, 30);
            this.panelSuccess.Name = "panelSuccess";
            this.panelSuccess.Size = new System.Drawing.Size(450, 183);
            this.panelSuccess.TabIndex = 10;
            this.panelSuccess.Visible = false;
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.Font = new System.Drawing.Font("宋体", 9F);
            this.linkLabel.Location = new System.Drawing.Point(344, 160);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(89, 12);
            this.linkLabel.TabIndex = 5;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "打开所在文件夹";
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Congratulations;
            this.pictureBox4.Location = new System.Drawing.Point(128, 49);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 32);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.TabStop = false;
            // 
            // buttonBase3
            // 
            this.buttonBase3.BackColor = System.Drawing.Color.Transparent;
            this.buttonBase3.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.buttonBase3.BtnText = "确定";
            this.buttonBase3.ButtonSize = new System.Drawing.Size(64, 28);
            this.buttonBase3.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.buttonBase3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonBase3.FontColor_Click = System.Drawing.Color.White;
            this.buttonBase3.ForeColor = System.Drawing.Color.White;
            this.buttonBase3.IsText = true;
            this.buttonBase3.Location = new System.Drawing.Point(193, 124);
            this.buttonBase3.Name = "buttonBase3";
            this.buttonBase3.OffSetX = 1;
            this.buttonBase3.OffSetY = 0;
            this.buttonBase3.Selected = false;
            this.buttonBase3.Size = new System.Drawing.Size(64, 28);
            this.buttonBase3.TabIndex = 3;
            this.buttonBase3.TextAlign = System.Drawing.StringAlignment.Center;
            this.buttonBase3.TextMaxWidth = 0;
            this.buttonBase3.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F);
            this.label6.Location = new System.Drawing.Point(174, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "恭喜您，应用包导出成功！";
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
            this.btnClose.Location = new System.Drawing.Point(429, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(22, 24);
            this.btnClose.TabIndex = 6;
            this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // OffPackageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(455, 217);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panelSuccess);
            this.Controls.Add(this.panelDown);
            this.Controls.Add(this.panelMl);
            this.Controls.Add(this.panelExportFalse);
            this.Controls.Add(this.panelExport);
            this.Controls.Add(this.panelDownFalse);
            this.Name = "OffPackageForm";
            this.Text = "导出";
            this.TextTitle = "导出";
            this.TopMost = false;
            this.panelMl.ResumeLayout(false);
            this.panelMl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelDown.ResumeLayout(false);
            this.panelDown.PerformLayout();
            this.panelDownFalse.ResumeLayout(false);
            this.panelDownFalse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelExport.ResumeLayout(false);
            this.panelExport.PerformLayout();
            this.panelExportFalse.ResumeLayout(false);
            this.panelExportFalse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panelSuccess.ResumeLayout(false);
            this.panelSuccess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Panel panelMl;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask txtMl;
        private System.Windows.Forms.Label label1;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Panel panelDown;
        private Zalsato.Zenvolix.Client.Window.Controls.ProgressBar_Package progressBar1;
        private System.Windows.Forms.Label label3;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase buttonBase1;
        private System.Windows.Forms.Label labCount;
        private System.Windows.Forms.Panel panelDownFalse;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labFalse;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnIgnore;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnReDown;
        private System.Windows.Forms.Panel panelExport;
        private Zalsato.Zenvolix.Client.Window.Controls.ProgressBar_Package progressBarEx;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase buttonBase8;
        private System.Windows.Forms.Label labExport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panelExportFalse;
        private System.Windows.Forms.Label lblExportError;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase buttonBase2;
        private System.Windows.Forms.Panel panelSuccess;
        private System.Windows.Forms.LinkLabel linkLabel;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase buttonBase3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase buttonContinue;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCanel;
        private System.Windows.Forms.Label label2;
        private Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle checkBox;
    }
}
