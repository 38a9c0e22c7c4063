using Zalsato.Zenvolix.Client.Window.Controls;
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    partial class ResourceComputerItem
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceComputerItem));
            this.ckb = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.btnInstall = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.btnDelete = new Zalsato.Zenvolix.Client.Window.Controls.LabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // ckb
            // 
            this.ckb.BackGround = System.Drawing.Color.White;
            this.ckb.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(175)))), ((int)(((byte)(175)))));
            this.ckb.Checked = false;
            this.ckb.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ckb.CheckedImage")));
            this.ckb.Location = new System.Drawing.Point(23, 21);
            this.ckb.Margin = new System.Windows.Forms.Padding(0);
            this.ckb.Name = "ckb";
            this.ckb.Size = new System.Drawing.Size(14, 14);
            this.ckb.TabIndex = 1;
            // 
            // lblAppName
            // 
            this.lblAppName.AutoEllipsis = true;
            this.lblAppName.Location = new System.Drawing.Point(85, 8);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(170, 38);
            this.lblAppName.TabIndex = 3;
            this.lblAppName.Text = "应用名称";
            this.lblAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblSize.Location = new System.Drawing.Point(541, 23);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(17, 12);
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "0M";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblType.Location = new System.Drawing.Point(261, 23);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(53, 12);
            this.lblType.TabIndex = 3;
            this.lblType.Text = "应用类型";
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = System.Drawing.Color.Transparent;
            this.btnInstall.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnInstall.BtnText = "安装";
            this.btnInstall.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnInstall.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnInstall.FontColor_Click = System.Drawing.Color.White;
            this.btnInstall.ForeColor = System.Drawing.Color.White;
            this.btnInstall.IsText = true;
            this.btnInstall.Location = new System.Drawing.Point(682, 14);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.OffSetX = 1;
            this.btnInstall.OffSetY = 0;
            this.btnInstall.Selected = false;
            this.btnInstall.Size = new System.Drawing.Size(64, 28);
            this.btnInstall.TabIndex = 4;
            this.btnInstall.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnInstall.TextMaxWidth = 0;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(44, 8);
            this.pbImage.Margin = new System.Windows.Forms.Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(38, 38);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 2;
            this.pbImage.TabStop = false;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblTime.Location = new System.Drawing.Point(387, 23);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(29, 12);
            this.lblTime.TabIndex = 5;
            this.lblTime.Text = "时间";
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = true;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.btnDelete.ForeColour = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(51)))));
            this.btnDelete.Location = new System.Drawing.Point(766, 23);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(29, 12);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "移除";
            this.btnDelete.Vis = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ResourceComputerItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.ckb);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Name = "ResourceComputerItem";
            this.Load += new System.EventHandler(this.ResourceComputerItem_Load);
            this.MouseLeave += new System.EventHandler(this.ResourceImportItem_MouseLeave);
            this.MouseEnter += new System.EventHandler(this.ResourceImportItem_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Window.Controls.CheckBoxSingle ckb;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblType;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnInstall;
        private System.Windows.Forms.Label lblTime;
        private LabelEx btnDelete;

    }
}
