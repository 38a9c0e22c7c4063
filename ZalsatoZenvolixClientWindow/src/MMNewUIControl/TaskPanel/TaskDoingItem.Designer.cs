namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel
{
    partial class TaskDoingItem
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskDoingItem));
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.chk = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.progressBar1 = new Zalsato.Zenvolix.Client.Window.Controls.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnPause = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.btnDelete = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.lblState = new System.Windows.Forms.Label();
            this.lblErro = new System.Windows.Forms.Label();
            this.btnContinue = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnReInstall = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.toolTipError = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipName = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAppName
            // 
            this.lblAppName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAppName.Location = new System.Drawing.Point(77, 8);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(94, 31);
            this.lblAppName.TabIndex = 4;
            this.lblAppName.Text = "应用名称";
            this.lblAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(177, 17);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(29, 12);
            this.lblVersion.TabIndex = 5;
            this.lblVersion.Text = "V1.0";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(239, 17);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(29, 12);
            this.lblType.TabIndex = 6;
            this.lblType.Text = "游戏";
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(280, 17);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(17, 12);
            this.lblSource.TabIndex = 7;
            this.lblSource.Text = "MM";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(326, 17);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(35, 12);
            this.lblSize.TabIndex = 8;
            this.lblSize.Text = "3.06M";
            // 
            // chk
            // 
            this.chk.BackColor = System.Drawing.Color.White;
            this.chk.BackGround = System.Drawing.Color.White;
            this.chk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(172)))), ((int)(((byte)(172)))));
            this.chk.Checked = false;
            this.chk.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("chk.CheckedImage")));
            this.chk.Location = new System.Drawing.Point(16, 16);
            this.chk.Margin = new System.Windows.Forms.Padding(0);
            this.chk.Name = "chk";
            this.chk.Size = new System.Drawing.Size(13, 13);
            this.chk.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.progressBar1.Font = new System.Drawing.Font("宋体", 9F);
            this.progressBar1.IsTextShow = false;
            this.progressBar1.Location = new System.Drawing.Point(383, 16);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.ProgressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.progressBar1.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(175)))), ((int)(((byte)(27)))));
            this.progressBar1.Size = new System.Drawing.Size(77, 14);
            this.progressBar1.TabIndex = 13;
            this.progressBar1.TextShow = "等待执行";
            this.progressBar1.Value = 0;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(465, 17);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(17, 12);
            this.lblProgress.TabIndex = 14;
            this.lblProgress.Text = "0%";
            // 
            // btnPause
            // 
            this.btnPause.BackColor = System.Drawing.Color.Transparent;
            this.btnPause.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Task_Doing_Pause_14_11;
            this.btnPause.BtnText = null;
            this.btnPause.ButtonSize = new System.Drawing.Size(14, 11);
            this.btnPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPause.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnPause.FontColor_Click = System.Drawing.Color.White;
            this.btnPause.ForeColor = System.Drawing.Color.Transparent;
            this.btnPause.IsText = false;
            this.btnPause.Location = new System.Drawing.Point(507, 17);
            this.btnPause.Name = "btnPause";
            this.btnPause.OffSetX = 1;
            this.btnPause.OffSetY = 0;
            this.btnPause.Selected = false;
            this.btnPause.Size = new System.Drawing.Size(14, 11);
            this.btnPause.TabIndex = 12;
            this.btnPause.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnPause.TextMaxWidth = 0;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(34, 3);
            this.pbImage.Margin = new System.Windows.Forms.Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(40, 40);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 3;
            this.pbImage.TabStop = false;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Task_Doing_Delete_11_11;
            this.btnDelete.BtnText = null;
            this.btnDelete.ButtonSize = new System.Drawing.Size(12, 12);
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnDelete.FontColor_Click = System.Drawing.Color.White;
            this.btnDelete.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelete.IsText = false;
            this.btnDelete.Location = new System.Drawing.Point(538, 17);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.OffSetX = 1;
            this.btnDelete.OffSetY = 0;
            this.btnDelete.Selected = false;
            this.btnDelete.Size = new System.Drawing.Size(12, 12);
            this.btnDelete.TabIndex = 15;
            this.btnDelete.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnDelete.TextMaxWidth = 0;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(77, 27);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(0, 12);
            this.lblState.TabIndex = 16;
            // 
            // lblErro
            // 
            this.lblErro.AutoSize = true;
            this.lblErro.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblErro.Location = new System.Drawing.Point(381, 18);
            this.lblErro.Name = "lblErro";
            this.lblErro.Size = new System.Drawing.Size(0, 12);
            this.lblErro.TabIndex = 17;
            // 
            // btnContinue
            // 
            this.btnContinue.BackColor = System.Drawing.Color.Transparent;
            this.btnContinue.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Task_Continue_16_16;
            this.btnContinue.BtnText = null;
            this.btnContinue.ButtonSize = new System.Drawing.Size(16, 16);
            this.btnContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnContinue.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnContinue.FontColor_Click = System.Drawing.Color.White;
            this.btnContinue.ForeColor = System.Drawing.Color.Transparent;
            this.btnContinue.IsText = false;
            this.btnContinue.Location = new System.Drawing.Point(507, 15);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.OffSetX = 1;
            this.btnContinue.OffSetY = 0;
            this.btnContinue.Selected = false;
            this.btnContinue.Size = new System.Drawing.Size(16, 16);
            this.btnContinue.TabIndex = 18;
            this.btnContinue.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnContinue.TextMaxWidth = 0;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnReInstall
            // 
            this.btnReInstall.BackColor = System.Drawing.Color.Transparent;
            this.btnReInstall.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Task_Continue_16_16;
            this.btnReInstall.BtnText = null;
            this.btnReInstall.ButtonSize = new System.Drawing.Size(16, 16);
            this.btnReInstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReInstall.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnReInstall.FontColor_Click = System.Drawing.Color.White;
            this.btnReInstall.ForeColor = System.Drawing.Color.Transparent;
            this.btnReInstall.IsText = false;
            this.btnReInstall.Location = new System.Drawing.Point(507, 15);
            this.btnReInstall.Name = "btnReInstall";
            this.btnReInstall.OffSetX = 1;
            this.btnReInstall.OffSetY = 0;
            this.btnReInstall.Selected = false;
            this.btnReInstall.Size = new System.Drawing.Size(16, 16);
            this.btnReInstall.TabIndex = 19;
            this.btnReInstall.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnReInstall.TextMaxWidth = 0;
            this.btnReInstall.Click += new System.EventHandler(this.btnReInstall_Click);
            // 
            // TaskDoingItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnReInstall);
            this.Controls.Add(this.lblErro);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.chk);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Name = "TaskDoingItem";
            this.Size = new System.Drawing.Size(579, 44);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Controls.CheckBoxSingle chk;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblSize;
        private Controls.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblProgress;
        private ControlBase.ButtonBase btnPause;
        private ControlBase.ButtonBase btnDelete;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblErro;
        private ControlBase.ButtonBase btnContinue;
        private ControlBase.ButtonBase btnReInstall;
        private System.Windows.Forms.ToolTip toolTipError;
        private System.Windows.Forms.ToolTip toolTipName;
    }
}
