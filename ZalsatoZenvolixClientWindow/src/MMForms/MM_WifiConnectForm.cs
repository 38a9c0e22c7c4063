/*
 * Hosts a WifiPageManager beneath a title and close and minimise buttons, as a topmost window that
 * can be dragged with the left mouse button. While MMApplicationModel.Instance exists, it listens
 * for WifiPageUntities.Instance.USBConnection and closes itself when that fires. Closing removes
 * the handler and calls ZenvolixDispose on the page manager.
 */
using System;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
	public class MM_WifiConnectForm : Window.FormBase.MM_ConnectFormBase
	{
		private System.ComponentModel.IContainer components;

		private Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage.WifiPageManager wifiPageManager1;

		private System.Windows.Forms.Label label1;

		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;

		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnMin;

		public MM_WifiConnectForm()
		{
			this.InitializeComponent();
			if (MMApplicationModel.Instance != null)
			{
				// The same check guards the removal in the FormClosed handler, and the new
				// delegate there equals this one by target and method, so the removal matches this
				// subscription.
				WifiPageUntities.Instance.USBConnection += new EventHandler(this.Instance_USBConnection);
			}
		}

		private void Instance_USBConnection(object sender, EventArgs e)
		{
			this.Close();
		}

		private void MM_WifiConnectForm_Load(object sender, EventArgs e)
		{
		}

		private void MM_WifiConnectForm_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Window.FormBase.FormBase.FormMove(base.Handle);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void MM_WifiConnectForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (MMApplicationModel.Instance != null)
			{
				WifiPageUntities.Instance.USBConnection -= new EventHandler(this.Instance_USBConnection);
			}
			// Runs on every close, whether from the button, the USB event or elsewhere.
			this.wifiPageManager1.ZenvolixDispose();
		}

		private void btnMin_Click(object sender, EventArgs e)
		{
			base.WindowState = FormWindowState.Minimized;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Zalsato.Zenvolix.Client.Window.MMForms.MM_WifiConnectForm));
			this.wifiPageManager1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage.WifiPageManager();
			this.label1 = new System.Windows.Forms.Label();
			this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
			this.btnMin = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
			base.SuspendLayout();
			this.wifiPageManager1.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
			this.wifiPageManager1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.wifiPageManager1.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
			this.wifiPageManager1.Location = new System.Drawing.Point(1, 44);
			this.wifiPageManager1.Margin = new System.Windows.Forms.Padding(0);
			this.wifiPageManager1.Name = "wifiPageManager1";
			this.wifiPageManager1.Size = new System.Drawing.Size(618, 375);
			this.wifiPageManager1.TabIndex = 0;
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(57, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "无线连接";
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.Background = (System.Drawing.Bitmap)Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_CloseButton;
			this.btnClose.BtnText = null;
			this.btnClose.ButtonSize = new System.Drawing.Size(22, 24);
			this.btnClose.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.btnClose.FontColor_Click = System.Drawing.Color.White;
			this.btnClose.IsText = false;
			this.btnClose.Location = new System.Drawing.Point(594, 0);
			this.btnClose.Name = "btnClose";
			this.btnClose.OffSetX = 1;
			this.btnClose.OffSetY = 0;
			this.btnClose.Selected = false;
			this.btnClose.Size = new System.Drawing.Size(22, 24);
			this.btnClose.TabIndex = 15;
			this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
			this.btnClose.TextMaxWidth = 0;
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			this.btnMin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnMin.BackColor = System.Drawing.Color.Transparent;
			this.btnMin.Background = (System.Drawing.Bitmap)componentResourceManager.GetObject("btnMin.Background");
			this.btnMin.BtnText = null;
			this.btnMin.ButtonSize = new System.Drawing.Size(22, 24);
			this.btnMin.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.btnMin.FontColor_Click = System.Drawing.Color.White;
			this.btnMin.IsText = false;
			this.btnMin.Location = new System.Drawing.Point(566, 0);
			this.btnMin.Name = "btnMin";
			this.btnMin.OffSetX = 1;
			this.btnMin.OffSetY = 0;
			this.btnMin.Selected = false;
			this.btnMin.Size = new System.Drawing.Size(22, 24);
			this.btnMin.TabIndex = 16;
			this.btnMin.TextAlign = System.Drawing.StringAlignment.Center;
			this.btnMin.TextMaxWidth = 0;
			this.btnMin.Click += new System.EventHandler(btnMin_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(620, 420);
			base.Controls.Add(this.btnMin);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.wifiPageManager1);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "MM_WifiConnectForm";
			base.Padding = new System.Windows.Forms.Padding(1);
			this.Text = "Wifi连接";
			base.TopMost = true;
			base.Load += new System.EventHandler(MM_WifiConnectForm_Load);
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(MM_WifiConnectForm_FormClosed);
			base.MouseDown += new System.Windows.Forms.MouseEventHandler(MM_WifiConnectForm_MouseDown);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
