/*
 * Shows a notice with an icon, a message and up to two buttons, set up by SetType and SetBtnText
 * before it is shown. OK, Cancel and Enter set DialogResult and hide the box, while the close
 * button sets Cancel and calls Close, which the FormClosing handler turns into a hide for a
 * modeless box. The icon image and button visibility persist between calls, so a reused instance
 * keeps whatever an earlier call set. When new message text changes the auto-sized label's size,
 * lblInfo_SizeChanged recentres the icon and message.
 */
using System;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.FormBase;

namespace Zalsato.Zenvolix.Client.Window
{
	/// <summary>
	/// Notice box with an icon, message and OK/Cancel buttons. Closing only hides it, so one
	/// instance can be shown again.
	/// </summary>
	public class MM_DigitalContentMsgBox : DialogFormBase
	{
		private System.ComponentModel.IContainer components;

		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;

		private System.Windows.Forms.PictureBox picICO;

		private System.Windows.Forms.Label lblInfo;

		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;

		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// lblInfo auto-sizes with a 350 px maximum width, so long messages wrap and grow taller,
		/// which raises SizeChanged. btnCancel starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnCancel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
			this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
			this.picICO = new System.Windows.Forms.PictureBox();
			this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
			((System.ComponentModel.ISupportInitialize)this.picICO).BeginInit();
			base.SuspendLayout();
			this.lblInfo.AutoSize = true;
			this.lblInfo.Font = new System.Drawing.Font("宋体", 9f);
			this.lblInfo.Location = new System.Drawing.Point(139, 92);
			this.lblInfo.MaximumSize = new System.Drawing.Size(350, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(125, 12);
			this.lblInfo.TabIndex = 7;
			this.lblInfo.Text = "请选择需要还原的内容";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInfo.SizeChanged += new System.EventHandler(lblInfo_SizeChanged);
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.Background = (System.Drawing.Bitmap)Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
			this.btnCancel.BtnText = "取消";
			this.btnCancel.ButtonSize = new System.Drawing.Size(64, 28);
			this.btnCancel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.btnCancel.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
			this.btnCancel.IsMutex = false;
			this.btnCancel.IsOpenSelected = false;
			this.btnCancel.IsRadioButton = false;
			this.btnCancel.IsText = true;
			this.btnCancel.Location = new System.Drawing.Point(263, 147);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.OffSetX = 1;
			this.btnCancel.OffSetY = 0;
			this.btnCancel.Selected = false;
			this.btnCancel.Size = new System.Drawing.Size(64, 28);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.TextAlign = System.Drawing.StringAlignment.Center;
			this.btnCancel.TextMaxWidth = 0;
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.Background = (System.Drawing.Bitmap)Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
			this.btnOK.BtnText = "确定";
			this.btnOK.ButtonSize = new System.Drawing.Size(64, 28);
			this.btnOK.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.btnOK.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.btnOK.ForeColor = System.Drawing.Color.White;
			this.btnOK.IsMutex = false;
			this.btnOK.IsOpenSelected = false;
			this.btnOK.IsRadioButton = false;
			this.btnOK.IsText = true;
			this.btnOK.Location = new System.Drawing.Point(181, 147);
			this.btnOK.Name = "btnOK";
			this.btnOK.OffSetX = 1;
			this.btnOK.OffSetY = 0;
			this.btnOK.Selected = false;
			this.btnOK.Size = new System.Drawing.Size(64, 28);
			this.btnOK.TabIndex = 8;
			this.btnOK.TextAlign = System.Drawing.StringAlignment.Center;
			this.btnOK.TextMaxWidth = 0;
			this.btnOK.Click += new System.EventHandler(btnOK_Click);
			this.picICO.Image = (System.Drawing.Image)Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Warning;
			this.picICO.Location = new System.Drawing.Point(101, 82);
			this.picICO.Name = "picICO";
			this.picICO.Size = new System.Drawing.Size(32, 32);
			this.picICO.TabIndex = 6;
			this.picICO.TabStop = false;
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.Background = (System.Drawing.Bitmap)Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_CloseButton;
			this.btnClose.BtnText = null;
			this.btnClose.ButtonSize = new System.Drawing.Size(22, 24);
			this.btnClose.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.btnClose.IsMutex = false;
			this.btnClose.IsOpenSelected = false;
			this.btnClose.IsRadioButton = false;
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
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(420, 200);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.lblInfo);
			base.Controls.Add(this.picICO);
			base.Controls.Add(this.btnClose);
			base.Name = "MM_DigitalContentMsgBox";
			this.Text = "MM_DigitalContentMsgBox";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(DigitalContentMsgBox_FormClosing);
			((System.ComponentModel.ISupportInitialize)this.picICO).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public MM_DigitalContentMsgBox()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Calls Close rather than Hide. For a modeless box the FormClosing handler cancels this
		/// and hides instead, so the Cancel result is read the same way as from btnCancel.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Types other than the three listed keep the current icon, which is the warning image from
		/// the designer or from an earlier call.
		/// </summary>
		public void SetType(NoticeType type, string msg, string caption)
		{
			switch (type)
			{
			case NoticeType.Error:
				this.picICO.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Error;
				break;
			case NoticeType.Warnning:
				this.picICO.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Warning;
				break;
			case NoticeType.Success:
				this.picICO.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Congratulations;
				break;
			}
			base.TextTitle = caption;
			this.Text = caption;
			// Changing the text can resize the label, which fires lblInfo_SizeChanged and
			// recentres the icon and message pair.
			this.lblInfo.Text = msg;
		}

		public void SetType(NoticeType type, string msg, string caption, Buttons buttons)
		{
			switch (type)
			{
			case NoticeType.Error:
				this.picICO.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Error;
				break;
			case NoticeType.Warnning:
				this.picICO.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Warning;
				break;
			case NoticeType.Success:
				this.picICO.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Notice_Congratulations;
				break;
			}
			base.TextTitle = caption;
			this.Text = caption;
			this.lblInfo.Text = msg;
			// Other values leave button visibility as it was; Cancel starts hidden.
			switch (buttons)
			{
			case Buttons.OK:
				this.btnOK.Visible = true;
				this.btnCancel.Visible = false;
				// Example: Width 420 and a 64-wide OK give Left 210-32=178.
				this.btnOK.Left = this.Width / 2 - this.btnOK.Width / 2;
				break;
			case Buttons.OKCancel:
				this.btnOK.Visible = true;
				this.btnCancel.Visible = true;
				// Integer division. With Width 420 and 64-wide buttons, OK goes to 140-21=119 and
				// Cancel to 280-42=238.
				this.btnOK.Left = this.Width / 3 - this.btnOK.Width / 3;
				this.btnCancel.Left = this.Width * 2 / 3 - this.btnCancel.Width * 2 / 3;
				break;
			}
		}

		/// <summary>
		/// An empty array changes nothing. One entry sets only the OK text.
		/// </summary>
		public void SetBtnText(string[] strings)
		{
			if (strings.Length == 0)
			{
				return;
			}
			this.btnOK.BtnText = strings[0];
			if (strings.Length == 1)
			{
				return;
			}
			// Entries after the second are ignored.
			this.btnCancel.BtnText = strings[1];
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Hiding rather than closing keeps the instance reusable. DialogResult stays readable
			// after the box is gone.
			base.DialogResult = DialogResult.OK;
			this.Hide();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			this.Hide();
		}

		/// <summary>
		/// Keeps the icon and message centred as a pair whenever the message resizes. Example:
		/// Width 420, label 125, icon 32 gives label left 210-62+16=164 and icon left
		/// 164-32-10=122.
		/// </summary>
		private void lblInfo_SizeChanged(object sender, EventArgs e)
		{
			this.lblInfo.Left = this.Width / 2 - this.lblInfo.Width / 2 + this.picICO.Width / 2;
			// Vertical centre raised by 10 px. With Height 200 and a 12 px label, Top is
			// 100-6-10=84, and the icon's Top becomes 84+6-16=74 so the two middles line up.
			this.lblInfo.Top = this.Height / 2 - this.lblInfo.Height / 2 - 10;
			this.picICO.Left = this.lblInfo.Left - this.picICO.Width - 10;
			this.picICO.Top = this.lblInfo.Top + this.lblInfo.Height / 2 - this.picICO.Height / 2;
		}

		/// <summary>
		/// Every key is reported as handled, so only Enter has an effect, and it acts like OK.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Return)
			{
				// Passing null is harmless because btnOK_Click reads neither argument.
				this.btnOK_Click(null, null);
			}
			return true;
		}

		/// <summary>
		/// Any close of a modeless box except the owner closing, application exit or shutdown becomes
		/// a hide; a modal close already only hides, so the instance and its DialogResult stay usable.
		/// </summary>
		private void DigitalContentMsgBox_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.FormOwnerClosing && e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.WindowsShutDown && !base.Modal)
			{
				e.Cancel = true;
				this.Hide();
			}
		}
	}
}
