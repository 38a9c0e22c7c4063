namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    partial class LabelAddForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.labelList1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder.LabelList();
            this.textBoxMask1 = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.btnSave = new System.Windows.Forms.PictureBox();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnOk = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label1.Location = new System.Drawing.Point(17, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请您输入新建标签的名称:";
            // 
            // labelList1
            // 
            this.labelList1.BackColor = System.Drawing.Color.White;
            this.labelList1.Font = new System.Drawing.Font("宋体", 9F);
            this.labelList1.Location = new System.Drawing.Point(70, 78);
            this.labelList1.Margin = new System.Windows.Forms.Padding(0);
            this.labelList1.Name = "labelList1";
            this.labelList1.Padding = new System.Windows.Forms.Padding(1);
            this.labelList1.Size = new System.Drawing.Size(150, 169);
            this.labelList1.TabIndex = 16;
            // 
            // textBoxMask1
            // 
            this.textBoxMask1.BackColor = System.Drawing.Color.White;
            this.textBoxMask1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxMask1.Font = new System.Drawing.Font("宋体", 9F);
            this.textBoxMask1.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.textBoxMask1.IsFocus = false;
            this.textBoxMask1.IsPassword = false;
            this.textBoxMask1.Limit = 512;
            this.textBoxMask1.Location = new System.Drawing.Point(70, 246);
            this.textBoxMask1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxMask1.MaskText = "请输入标签名称";
            this.textBoxMask1.Name = "textBoxMask1";
            this.textBoxMask1.NextTextBox = null;
            this.textBoxMask1.RightSpace = 30;
            this.textBoxMask1.ShowInputArea = true;
            this.textBoxMask1.Size = new System.Drawing.Size(150, 41);
            this.textBoxMask1.TabIndex = 17;
            this.textBoxMask1.TbxLocation = new System.Drawing.Point(16, 14);
            this.textBoxMask1.UserDefine = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Page_Collect_SaveLabel_16_16;
            this.btnSave.Location = new System.Drawing.Point(193, 259);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(16, 16);
            this.btnSave.TabIndex = 18;
            this.btnSave.TabStop = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_CloseButton;
            this.btnClose.BtnText = null;
            this.btnClose.ButtonSize = new System.Drawing.Size(22, 24);
            this.btnClose.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnClose.FontColor_Click = System.Drawing.Color.White;
            this.btnClose.IsText = false;
            this.btnClose.Location = new System.Drawing.Point(264, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(22, 24);
            this.btnClose.TabIndex = 15;
            this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnOk.BtnText = "确定";
            this.btnOk.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnOk.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOk.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.FontColor_Click = System.Drawing.Color.White;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.IsText = true;
            this.btnOk.Location = new System.Drawing.Point(113, 307);
            this.btnOk.Name = "btnOk";
            this.btnOk.OffSetX = 1;
            this.btnOk.OffSetY = 0;
            this.btnOk.Selected = false;
            this.btnOk.Size = new System.Drawing.Size(64, 28);
            this.btnOk.TabIndex = 10;
            this.btnOk.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOk.TextMaxWidth = 0;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // LabelAddForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 364);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.textBoxMask1);
            this.Controls.Add(this.labelList1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.Name = "LabelAddForm";
            this.Text = "新建标签";
            this.TextTitle = "新建标签";
            this.TopMost = false;
            this.Load += new System.EventHandler(this.LabelAddForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LabelAddForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOk;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder.LabelList labelList1;
        private Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask textBoxMask1;
        private System.Windows.Forms.PictureBox btnSave;
    }
}
