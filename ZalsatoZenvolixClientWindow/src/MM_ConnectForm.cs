/*
 * Connect dialog for a phone. It shows the no-connection panel or the connecting panel depending
 * on the current phone model, driver-install progress and outside SetState calls, and every UI
 * change runs through UIThread. Showing and hiding mostly go through ConnectInstance rather than
 * this form directly, and hides that finish a connect flow also clear ConnectInstance.HasShown.
 * For the current MMMobileModel the form attaches handlers and swaps them when the model changes.
 * The no-connection panel also offers a Wi-Fi connect link and an exception-upload form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Driver;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window
{
	/// <summary>
	/// Connect dialog that shows either the no-connection panel or the connecting panel, never
	/// both. Closing it hides it instead of disposing it.
	/// </summary>
	public class MM_ConnectForm : DialogFormBase
	{
		private MM_ExceptionForm form;

		private IContainer components;

		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;

		private PanelBasePanel panelNoConn;

		private PanelBasePanel panelConning;

		private PictureBox pictureBox1;

		private Label label1;

		private Label label2;

		private MobileConnNormal mobileConnNormal1;

		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnMin;

		private WifiPage1_Normal wifiConnectionPanel1;

		private Panel panel1;

		private LinkLabel btnConnWIFI;

		private PictureBox pictureBox2;

		private Label btnExceptionUpload;

		private PictureBox pictureBox6;

		/// <summary>
		/// The phone model whose app-info and exception events this form listens to. It is replaced
		/// on every current-mobile change and is null when no usable phone is current.
		/// </summary>
		public MMMobileModel MobileModel { get; protected set; }

		public MM_ConnectForm()
		{
			InitializeComponent();
			panelNoConn.Visible = true;
			panelConning.Visible = false;
			// Subscribes only when the application model exists. FormClosed unsubscribes, but only
			// on an owner close, application exit or shutdown, because other closes are cancelled.
			if (MMApplicationModel.Instance != null)
			{
				WifiPageUntities.Instance.USBConnection += Instance_USBConnection;
			}
		}

		private void Instance_USBConnection(object sender, EventArgs e)
		{
			// Goes through ConnectInstance, so the instance it returns is the one shown, not
			// necessarily this form.
			ConnectInstance.Show();
		}

		private void DriverInstallReporter_OnDriverInstallStatusChange(object sender, DriverInstallEventArgs e)
		{
			// Driver events can come from other threads, so UI work is marshalled here. Any
			// status, Success included, switches to the connecting panel.
			this.UIThread(delegate
			{
				panelConning.Visible = true;
				panelNoConn.Visible = false;
				// A status matched by none of the three cases only swaps the panels.
				switch (e.InstallStatus)
				{
				case EnumDriverInstallStatus.Installing:
					mobileConnNormal1.SetState(MobileConnNormal.State.InstallDrive);
					ConnectInstance.Show();
					break;
				case EnumDriverInstallStatus.Success:
					ConnectInstance.Hide();
					// On success the dialog is hidden and the inner control goes back to its Null
					// state.
					mobileConnNormal1.SetState(MobileConnNormal.State.Null);
					break;
				case EnumDriverInstallStatus.Failure:
				{
					mobileConnNormal1.SetState(MobileConnNormal.State.InstallDriveFailure);
					ConnectInstance.Show();
					// The error box only appears when no phone is current. Otherwise only the
					// panel state shows the failure.
					if (MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.CurrentMobileModel == null)
					{
						// The localized "Driver_Failure" text is formatted with the event's Info
						// as its argument.
						string info = MMApplicationModel.Instance.ZenvolixGlobalModel.Globalization.GetString("Driver_Failure", e.Info);
						MMMsg.Show(this, NoticeType.Error, info, "失败");
					}
					break;
				}
				}
			});
		}

		private void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
		{
			this.UIThread(delegate
			{
				// Detaches from the previous model before replacing it. Without this, handlers
				// would pile up and an old phone could still hide the form.
				if (MobileModel != null)
				{
					MobileModel.MobileAppInfoModel.ZalsatoExecuteAsynCompleted -= MobileAppInfoModel_ZalsatoExecuteAsynCompleted;
					MobileModel.MMobileConnectModel.ChangeCommonException -= MMobileConnectModel_ChangeCommonException;
				}
				// The 'as' cast turns any IMobileModel that is not an MMMobileModel into null.
				// Such a phone then takes the else branch and shows the no-connection panel.
				MobileModel = e.Result as MMMobileModel;
				if (MobileModel != null)
				{
					panelNoConn.Visible = false;
					panelConning.Visible = true;
					// The waiting text is set again for each new phone, so the message shown
					// before does not carry over.
					mobileConnNormal1.Msg = "已识别到您的手机,正在连接中,请稍候...";
					mobileConnNormal1.SetState(MobileConnNormal.State.Null);
					MobileModel.MobileAppInfoModel.ZalsatoExecuteAsynCompleted += MobileAppInfoModel_ZalsatoExecuteAsynCompleted;
					MobileModel.MMobileConnectModel.ChangeCommonException += MMobileConnectModel_ChangeCommonException;
				}
				else
				{
					panelNoConn.Visible = true;
					panelConning.Visible = false;
				}
			});
		}

		private void MMobileConnectModel_ChangeCommonException(object sender, CommonEventArgs<CommonException> e)
		{
			this.UIThread(delegate
			{
				_ = e.Exception;
			});
		}

		private void MobileAppInfoModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
		{
			this.UIThread(delegate
			{
				// The close buttons and load completion all reset HasShown before hiding.
				// FormClosing hides through ConnectInstance without resetting it.
				ConnectInstance.HasShown = false;
				Hide();
			});
		}

		public MobileConnState GetMobileConnState()
		{
			// This reads the inner control's state, which SetState leaves unchanged for
			// not-connected states. For example, after SetState(Connecting) and then
			// SetState(NoConnect), this still returns Connecting.
			return mobileConnNormal1.ConnState;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			ConnectInstance.HasShown = false;
			Hide();
		}

		private void label2_MouseDown(object sender, MouseEventArgs e)
		{
			// Pressing on the title image starts a window drag through FormBase.FormMove on this
			// form's handle.
			FormBase.FormBase.FormMove(base.Handle);
		}

		private void mobileConnNormal1_CloseClicked(object sender, EventArgs e)
		{
			ConnectInstance.HasShown = false;
			Hide();
		}

		private void mobileConnNormal1_MouseDown(object sender, MouseEventArgs e)
		{
			FormBase.FormBase.FormMove(base.Handle);
		}

		private void mobileConnNormal1_MinClicked(object sender, EventArgs e)
		{
			// Minimizes the instance ConnectInstance returns, which need not be this form. Nothing
			// happens if it returns null.
			MM_ConnectForm mM_ConnectForm = ConnectInstance.GetInstance();
			if (mM_ConnectForm != null)
			{
				mM_ConnectForm.WindowState = FormWindowState.Minimized;
			}
		}

		private void btnMin_Click(object sender, EventArgs e)
		{
			// Same behaviour as mobileConnNormal1_MinClicked. This one serves the title-bar
			// button.
			MM_ConnectForm mM_ConnectForm = ConnectInstance.GetInstance();
			if (mM_ConnectForm != null)
			{
				mM_ConnectForm.WindowState = FormWindowState.Minimized;
			}
		}

		public void SetState(MobileConnState state)
		{
			this.UIThread(delegate
			{
				// The not-connected states (NONE, Null, NoConnect, NeedInsertDevices, the first of the
				// enum) show the no-connection panel and leave mobileConnNormal1's own state as it was.
				if (state <= MobileConnState.NeedInsertDevices)
				{
					panelNoConn.Visible = true;
					panelConning.Visible = false;
				}
				else
				{
					panelNoConn.Visible = false;
					panelConning.Visible = true;
					mobileConnNormal1.SetState(state);
				}
			});
		}

		public void SetState(MobileConnState state, string message)
		{
			this.UIThread(delegate
			{
				// Uses the same threshold as the one-argument overload. In the not-connected
				// states the message is dropped, because it only ever reaches mobileConnNormal1.
				if (state <= MobileConnState.NeedInsertDevices)
				{
					panelNoConn.Visible = true;
					panelConning.Visible = false;
				}
				else
				{
					panelNoConn.Visible = false;
					panelConning.Visible = true;
					mobileConnNormal1.SetState(state, message);
				}
			});
		}

		private void btnConnWIFI_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			WifiPageUntities.Instance.Show();
			// The dialog is hidden only if the Wi-Fi choice was not cancelled.
			if (!WifiPageUntities.Instance.IsCancelChoose)
			{
				ConnectInstance.Hide();
			}
		}

		private void MM_ConnectForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Removes the handler the constructor added. In C#, removing a handler that was never
			// added has no effect.
			WifiPageUntities.Instance.USBConnection -= Instance_USBConnection;
		}

		private void btnExceptionUpload_Click(object sender, EventArgs e)
		{
			// Does nothing when the application model is null. The exception form is created once
			// and reused afterwards.
			if (MMApplicationModel.Instance != null && !MMApplicationModel.Instance.IsOffline)
			{
				if (form == null)
				{
					form = new MM_ExceptionForm();
				}
				form.Show();
			}
			else if (MMApplicationModel.Instance != null && MMApplicationModel.Instance.IsOffline)
			{
				// With the application model present but offline, a notice is shown instead of the
				// upload form.
				MMMsg.Show("离线状态无法异常上报");
			}
		}

		private void MM_ConnectForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only an owner close, application exit or shutdown really closes the form. Every other
			// close is cancelled and turned into a hide, so the instance survives.
			if (e.CloseReason != CloseReason.FormOwnerClosing && e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.WindowsShutDown)
			{
				e.Cancel = true;
				ConnectInstance.Hide();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// This is the usual Dispose pattern: owned components are released only on an explicit
			// dispose, not from the finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Controls added first sit on top, so panelNoConn lies above panelConning. panelConning
		/// fills the whole 620x420 client area and covers the title label and both buttons when it
		/// is visible, which is why mobileConnNormal1 raises its own MinClicked and CloseClicked.
		/// panelNoConn starts at (1,41), under the 40-pixel title, and leaves those buttons
		/// exposed. MouseDown on the form and on every panel goes to mobileConnNormal1_MouseDown,
		/// so a drag almost anywhere moves the window.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Zalsato.Zenvolix.Client.Window.MM_ConnectForm));
			this.panelNoConn = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
			this.btnExceptionUpload = new System.Windows.Forms.Label();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnConnWIFI = new System.Windows.Forms.LinkLabel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelConning = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
			this.mobileConnNormal1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.MobileConnNormal();
			this.wifiConnectionPanel1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage.WifiPage1_Normal();
			this.btnMin = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
			this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
			this.label2 = new System.Windows.Forms.Label();
			this.panelNoConn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox6).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			this.panelConning.SuspendLayout();
			base.SuspendLayout();
			this.panelNoConn.ChildMidleCenterPanel = null;
			this.panelNoConn.Controls.Add(this.btnExceptionUpload);
			this.panelNoConn.Controls.Add(this.pictureBox6);
			this.panelNoConn.Controls.Add(this.panel1);
			this.panelNoConn.Controls.Add(this.label1);
			this.panelNoConn.Controls.Add(this.pictureBox1);
			this.panelNoConn.Location = new System.Drawing.Point(1, 41);
			this.panelNoConn.Name = "panelNoConn";
			this.panelNoConn.Size = new System.Drawing.Size(618, 375);
			this.panelNoConn.TabIndex = 17;
			this.panelNoConn.MouseDown += new System.Windows.Forms.MouseEventHandler(mobileConnNormal1_MouseDown);
			this.btnExceptionUpload.AutoSize = true;
			this.btnExceptionUpload.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExceptionUpload.Font = new System.Drawing.Font("宋体", 9f);
			this.btnExceptionUpload.Location = new System.Drawing.Point(504, 342);
			this.btnExceptionUpload.Name = "btnExceptionUpload";
			this.btnExceptionUpload.Size = new System.Drawing.Size(53, 12);
			this.btnExceptionUpload.TabIndex = 35;
			this.btnExceptionUpload.Text = "异常上报";
			this.btnExceptionUpload.Click += new System.EventHandler(btnExceptionUpload_Click);
			this.pictureBox6.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_ExceptionUpload_12_121;
			this.pictureBox6.Location = new System.Drawing.Point(491, 342);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(12, 12);
			this.pictureBox6.TabIndex = 34;
			this.pictureBox6.TabStop = false;
			this.panel1.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_WifiPanel_UsbBorder_191_32;
			this.panel1.Controls.Add(this.btnConnWIFI);
			this.panel1.Controls.Add(this.pictureBox2);
			this.panel1.Location = new System.Drawing.Point(0, 329);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(191, 32);
			this.panel1.TabIndex = 33;
			this.btnConnWIFI.AutoSize = true;
			this.btnConnWIFI.Font = new System.Drawing.Font("宋体", 9f);
			this.btnConnWIFI.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.btnConnWIFI.LinkColor = System.Drawing.Color.FromArgb(58, 119, 218);
			this.btnConnWIFI.Location = new System.Drawing.Point(100, 10);
			this.btnConnWIFI.Name = "btnConnWIFI";
			this.btnConnWIFI.Size = new System.Drawing.Size(53, 12);
			this.btnConnWIFI.TabIndex = 1;
			this.btnConnWIFI.TabStop = true;
			this.btnConnWIFI.Text = "WIFI连接";
			this.btnConnWIFI.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(btnConnWIFI_LinkClicked);
			this.pictureBox2.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_ConnForm_WifiIco_16_12;
			this.pictureBox2.Location = new System.Drawing.Point(81, 10);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 12);
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			this.label1.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Conn_NoConnText;
			this.label1.Location = new System.Drawing.Point(110, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(447, 62);
			this.label1.TabIndex = 18;
			this.pictureBox1.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Conn_NoConn;
			this.pictureBox1.Location = new System.Drawing.Point(192, 97);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(238, 232);
			this.pictureBox1.TabIndex = 17;
			this.pictureBox1.TabStop = false;
			this.panelConning.ChildMidleCenterPanel = null;
			this.panelConning.Controls.Add(this.mobileConnNormal1);
			this.panelConning.Location = new System.Drawing.Point(0, 0);
			this.panelConning.Name = "panelConning";
			this.panelConning.Size = new System.Drawing.Size(620, 420);
			this.panelConning.TabIndex = 18;
			this.panelConning.MouseDown += new System.Windows.Forms.MouseEventHandler(mobileConnNormal1_MouseDown);
			this.mobileConnNormal1.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
			this.mobileConnNormal1.BackgroundImage = (System.Drawing.Image)resources.GetObject("mobileConnNormal1.BackgroundImage");
			this.mobileConnNormal1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.mobileConnNormal1.ConnState = Zalsato.Zenvolix.Client.MobileMarketBLL.Entity.MobileConnState.Null;
			this.mobileConnNormal1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mobileConnNormal1.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.mobileConnNormal1.Location = new System.Drawing.Point(0, 0);
			this.mobileConnNormal1.Margin = new System.Windows.Forms.Padding(0);
			this.mobileConnNormal1.Msg = "已识别到您的手机,正在连接中,请稍候...";
			this.mobileConnNormal1.Name = "mobileConnNormal1";
			this.mobileConnNormal1.Size = new System.Drawing.Size(620, 420);
			this.mobileConnNormal1.TabIndex = 0;
			this.mobileConnNormal1.MinClicked += new System.EventHandler(mobileConnNormal1_MinClicked);
			this.mobileConnNormal1.CloseClicked += new System.EventHandler(mobileConnNormal1_CloseClicked);
			this.mobileConnNormal1.MouseDown += new System.Windows.Forms.MouseEventHandler(mobileConnNormal1_MouseDown);
			this.wifiConnectionPanel1.BackColor = System.Drawing.Color.White;
			this.wifiConnectionPanel1.Location = new System.Drawing.Point(1, 41);
			this.wifiConnectionPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.wifiConnectionPanel1.Name = "wifiConnectionPanel1";
			this.wifiConnectionPanel1.Size = new System.Drawing.Size(618, 375);
			this.wifiConnectionPanel1.TabIndex = 20;
			this.wifiConnectionPanel1.Visible = false;
			this.wifiConnectionPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(mobileConnNormal1_MouseDown);
			this.btnMin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnMin.BackColor = System.Drawing.Color.Transparent;
			this.btnMin.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Top_Min;
			this.btnMin.BtnText = null;
			this.btnMin.ButtonSize = new System.Drawing.Size(22, 24);
			this.btnMin.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.btnMin.FontColor_Click = System.Drawing.Color.White;
			this.btnMin.IsText = false;
			this.btnMin.Location = new System.Drawing.Point(571, 1);
			this.btnMin.Name = "btnMin";
			this.btnMin.OffSetX = 1;
			this.btnMin.OffSetY = 0;
			this.btnMin.Selected = false;
			this.btnMin.Size = new System.Drawing.Size(22, 24);
			this.btnMin.TabIndex = 25;
			this.btnMin.TextAlign = System.Drawing.StringAlignment.Center;
			this.btnMin.TextMaxWidth = 0;
			this.btnMin.Click += new System.EventHandler(btnMin_Click);
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_CloseButton;
			this.btnClose.BtnText = null;
			this.btnClose.ButtonSize = new System.Drawing.Size(22, 24);
			this.btnClose.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.btnClose.FontColor_Click = System.Drawing.Color.White;
			this.btnClose.IsText = false;
			this.btnClose.Location = new System.Drawing.Point(596, 0);
			this.btnClose.Name = "btnClose";
			this.btnClose.OffSetX = 1;
			this.btnClose.OffSetY = 0;
			this.btnClose.Selected = false;
			this.btnClose.Size = new System.Drawing.Size(22, 24);
			this.btnClose.TabIndex = 14;
			this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
			this.btnClose.TextMaxWidth = 0;
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			this.label2.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Conn_Title;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(620, 40);
			this.label2.TabIndex = 19;
			this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(label2_MouseDown);
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.ClientSize = new System.Drawing.Size(620, 420);
			base.Controls.Add(this.panelNoConn);
			base.Controls.Add(this.panelConning);
			base.Controls.Add(this.wifiConnectionPanel1);
			base.Controls.Add(this.btnMin);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.label2);
			base.Location = new System.Drawing.Point(1, 41);
			base.Name = "MM_ConnectForm";
			base.Padding = new System.Windows.Forms.Padding(1);
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "连接手机到电脑";
			base.TextTitle = "连接手机到电脑";
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(MM_ConnectForm_FormClosed);
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(MM_ConnectForm_FormClosing);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(mobileConnNormal1_MouseDown);
			this.panelNoConn.ResumeLayout(false);
			this.panelNoConn.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox6).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			this.panelConning.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
