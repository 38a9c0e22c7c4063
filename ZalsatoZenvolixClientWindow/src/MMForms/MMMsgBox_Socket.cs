/*
 * Warns that another process has cut the phone connection and offers a link for reporting the
 * exception. When MMApplicationModel.Instance is set, the constructor adds the current ADB process
 * name from MMMainModel to the message and moves the label and icon. The OK and close buttons both
 * just close the dialog. The report link opens one report form, created on the first use, and only
 * when the application is not offline.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    public class MMMsgBox_Socket : DialogFormBase
    {
        private IContainer components;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private PictureBox picICO;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;
        private LinkLabel btnExceptionUpload;
        private Label lblInfo;

        /// <summary>
        /// Stays null until the first report click made while online, and is then reused.
        /// </summary>
        private MM_ExceptionForm form;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.picICO = new System.Windows.Forms.PictureBox();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnExceptionUpload = new System.Windows.Forms.LinkLabel();
            this.lblInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnOK.BtnText = "确定";
            this.btnOK.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnOK.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.FontColor_Click = System.Drawing.Color.White;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.IsText = true;
            this.btnOK.Location = new System.Drawing.Point(178, 147);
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
            this.picICO.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Error;
            this.picICO.Location = new System.Drawing.Point(75, 82);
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
            this.btnClose.FontColor_Click = System.Drawing.Color.White;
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
            // btnExceptionUpload
            // 
            this.btnExceptionUpload.AutoSize = true;
            this.btnExceptionUpload.BackColor = System.Drawing.Color.Transparent;
            this.btnExceptionUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExceptionUpload.Font = new System.Drawing.Font("宋体", 9F);
            this.btnExceptionUpload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.btnExceptionUpload.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(152)))), ((int)(((byte)(236)))));
            this.btnExceptionUpload.Location = new System.Drawing.Point(356, 178);
            this.btnExceptionUpload.Name = "btnExceptionUpload";
            this.btnExceptionUpload.Size = new System.Drawing.Size(53, 12);
            this.btnExceptionUpload.TabIndex = 22;
            this.btnExceptionUpload.TabStop = true;
            this.btnExceptionUpload.Text = "异常上报";
            this.btnExceptionUpload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnExceptionUpload_LinkClicked);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 9F);
            this.lblInfo.Location = new System.Drawing.Point(113, 88);
            this.lblInfo.MaximumSize = new System.Drawing.Size(250, 150);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(245, 24);
            this.lblInfo.TabIndex = 23;
            this.lblInfo.Text = "进程终止了MM与您手机的连接，请关闭相冲突的同类软件，并重新插拔手机。";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MMMsgBox_Socket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 200);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnExceptionUpload);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.picICO);
            this.Controls.Add(this.btnClose);
            this.Name = "MMMsgBox_Socket";
            this.Text = "软件冲突";
            this.TextTitle = "软件冲突";
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The designer layout must be built first, since the label and icon positions are then
        /// changed.
        /// </summary>
        public MMMsgBox_Socket()
        {
            InitializeComponent();
            if (MMApplicationModel.Instance != null)
            {
                // The text is rebuilt only here, so with no application instance the designer
                // text, which lacks a process name, stays.
                lblInfo.SetWrappedText(MMMainModel.Instance.CurrentADBProcessName + "进程终止了MM与您手机的连接，请关闭相冲突的同类软件，并重新插拔手机。");
                // Centres the label below the title image, e.g. height 200, title 40, label 24
                // gives 80 - 12 = 68.
                lblInfo.Top = (this.Height - this.PngTitle.Height) / 2 - lblInfo.Height / 2;
                // Keeps the 32-pixel icon level with the label.
                picICO.Top = lblInfo.Top - 6;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Does the same as the close button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnExceptionUpload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no application instance the click does nothing, not even the offline notice.
            if (MMApplicationModel.Instance != null && !MMApplicationModel.Instance.IsOffline)
            {
                // One report form is kept and shown again on later clicks.
                if (form == null)
                {
                    form = new MM_ExceptionForm();
                }
                // Show is modeless, so this dialog stays open and usable beside the report form.
                form.Show();
            }
            else if (MMApplicationModel.Instance != null && MMApplicationModel.Instance.IsOffline)
            {
                // When offline, a notice is shown in place of the report form.
                MMMsg.Show("离线状态无法异常上报");
            }
        }
    }
}
