/*
 * Handles the main window's own events. Anime and video buttons either open a signed URL in the
 * embedded browser or, when offline, switch to the offline panel. A user-info popup and an IMEI
 * tooltip are shown and hidden as the pointer moves, and the window toggles between a fixed
 * 1004x720 size and the full working area. On closing, the form decides whether to go to the tray,
 * register start-up or ask for confirmation. Nested helpers fetch a resource's details on worker
 * threads and queue it with the form's state handlers attached, and GetResourceName maps the many
 * download and install model types to a display name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.FormMethod;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
	public partial class MM_MainForm : MainFormBase, ITaskShowMessageView
	{
		#region 动漫、视频
		/// <summary>
		/// When offline, only the offline panel is shown. Otherwise nothing happens unless AnimeUrl
		/// is configured. The appended parameters begin with '&amp;', so they are added to a query
		/// the configured URL already has.
		/// </summary>
		private void btnAnime_Click(object sender, EventArgs e)
		{
			if (MMApplicationModel.Instance.IsOffline)
			{
				OfflineSet(OfflinePanel.PageEnum.Anime);
				return;
			}
			if (!string.IsNullOrEmpty(MMApplicationModel.Instance.ConfigData.AnimeUrl))
			{
				// One validateTime value feeds both the hash and the Timestamp parameter, so the
				// receiving side can rebuild Key from userId, Timestamp and the shared
				// InnerUrlKey. The MD5 input is the three strings joined with no separator.
				string validateTime = MMApplicationModel.Instance.GetvalidateTime();
				string Key = CommonUtility.MD5Encoding(ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id + validateTime + MMApplicationModel.Instance.InnerUrlKey);
				string url = "";
				url = MMApplicationModel.Instance.ConfigData.AnimeUrl + "&userId={0}&Timestamp={1}&Key={2}";
				url = String.Format(url, ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validateTime, Key);
				this.webBrowser1.Navigate(url);
				// The default page's browser is blanked and IsClickDefault cleared, so only
				// webBrowser1 keeps showing content after the switch.
				this.pageDefault1.WebBrowser.Navigate("about:blank");
				IsClickDefault = false;
				this.panelPagesMain.Show(this.webBrowser1);
			}
		}

		/// <summary>
		/// Same flow as the anime button, using VideoUrl and the offline panel's Video page.
		/// </summary>
		private void btnVideo_Click(object sender, EventArgs e)
		{
			if (MMApplicationModel.Instance.IsOffline)
			{
				OfflineSet(OfflinePanel.PageEnum.Video);
				return;
			}
			if (!string.IsNullOrEmpty(MMApplicationModel.Instance.ConfigData.VideoUrl))
			{
				string validateTime = MMApplicationModel.Instance.GetvalidateTime();
				string Key = CommonUtility.MD5Encoding(ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id + validateTime + MMApplicationModel.Instance.InnerUrlKey);
				string url = "";
				url = MMApplicationModel.Instance.ConfigData.VideoUrl + "&userId={0}&Timestamp={1}&Key={2}";
				url = String.Format(url, ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validateTime, Key);
				this.webBrowser1.Navigate(url);
				this.pageDefault1.WebBrowser.Navigate("about:blank");
				IsClickDefault = false;
				this.panelPagesMain.Show(this.webBrowser1);
			}
		}

		/// <summary>
		/// ClickItem is set before Show so the panel opens on the requested page.
		/// </summary>
		private void OfflineSet(OfflinePanel.PageEnum page)
		{
			offlinePanel1.ClickItem = page;
			this.panelPagesMain.Show(offlinePanel1);
		}
		#endregion

		/// <summary>
		/// The popup is created on the first call only, so later calls ignore the text arguments
		/// and just reposition and show it. Left is the label's centre minus (Width −
		/// PointArrow.X), which places the arrow under that centre. Example: label Left 100 and
		/// Width 60 give a centre of 130; a panel 200 wide with its arrow at X 170 gets Left 130 −
		/// 30 = 100.
		/// </summary>
		private void ShowUserInfo(string username, string cometence, string province, string city)
		{
			if (PanelUserInfo == null)
			{
				PanelUserInfo = new PanelWithArrow()
				{
					UserName = username,
					Competence = cometence,
					ProText = province,
					CityText = city
				};
				// The popup is a child control of the form, so Left and Top are form client
				// coordinates.
				this.Controls.Add(PanelUserInfo);
			}
			else
			{
				PanelUserInfo.Left = lblUserName.Left + lblUserName.Width / 2 - (PanelUserInfo.Width - PanelUserInfo.PointArrow.X);
				PanelUserInfo.Top = lblUserName.Bottom + 2;
				PanelUserInfo.BringToFront();
				PanelUserInfo.Show();
				return;
			}
			PanelUserInfo.Left = lblUserName.Left + lblUserName.Width / 2 - (PanelUserInfo.Width - PanelUserInfo.PointArrow.X);
			PanelUserInfo.Top = lblUserName.Bottom + 2;
			PanelUserInfo.BringToFront();
			// _lblUserRect is set only when the popup is created. It spans the label plus the
			// popup's height below it.
			_lblUserRect = new Rectangle(lblUserName.Location, new Size(lblUserName.Width, lblUserName.Height + PanelUserInfo.Height));
		}

		private void MM_MainForm_MouseMove(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Hides the popup when the pointer leaves the name label. Before the first ShowUserInfo
		/// call there is nothing to hide.
		/// </summary>
		private void lblUserName_MouseLeave(object sender, EventArgs e)
		{
			if (PanelUserInfo != null)
			{
				PanelUserInfo.Hide();
			}
		}

		/// <summary>
		/// Every message goes to MMMainModel first. Because m is passed by ref, that model can
		/// change it before the base form handles it.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			MMMainModel.Instance.WndProc(ref m);
			base.WndProc(ref m);
		}

		/// <summary>
		/// LockWindowUpdate suppresses repainting while the size, location and browser refresh
		/// change. ReleaseLockWindowUpdate runs after all three.
		/// </summary>
		private void btnMax_Click(object sender, EventArgs e)
		{
			Size ss = SystemInformation.WorkingArea.Size;
			NativeMethods.LockWindowUpdate(this.Handle);
			if (_isFullScreen)
			{
				this.Size = new Size(1004, 720);
				// Centres the 1004x720 window using the working area's size. Example: with a
				// 1920x1040 working area the window moves to (960 − 502, 520 − 360) = (458, 160).
				this.Location = new Point((ss.Width / 2 - this.Width / 2), (ss.Height / 2 - this.Height / 2));
				_isFullScreen = false;
			}
			else
			{
				this.Size = ss;
				this.Location = Point.Empty;
				_isFullScreen = true;
			}
			RefreshWeb();

			NativeMethods.ReleaseLockWindowUpdate();
		}

		/// <summary>
		/// A restart or an upgrade closes with no prompts. If the user did not choose Exit,
		/// IsMinClose cancels the close and sends the window to the tray. Otherwise self-start is
		/// registered when RunComputerStart is set. The exit prompt then applies both to that case
		/// and to an explicit exit.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (MMApplicationModel.Instance.IsReStart == true)
			{
				return;
			}

			if (MMApplicationModel.Instance.IsUpgrade)
			{
				return;
			}

			if (!ExitByUser)
			{
				if (MMApplicationModel.Instance.ConfigData.IsMinClose)
				{
					e.Cancel = true;
					this.WindowState = FormWindowState.Minimized;
					this.Hide();
					this.notifyIcon1.Visible = true;
					return;
				}

				if (MMApplicationModel.Instance.ConfigData.RunComputerStart == true)
				{
					MM_SettingForm.SetSelfStarting("MobileMarketStart");
				}
			}

			if (MMApplicationModel.Instance.ConfigData.ExitPrompt == true)
			{
				// Only a Cancel result keeps the window open. Any other result lets the close
				// proceed.
				DialogResult dr = MMMsg.Show(this, NoticeType.Help, "确认要退出MM手机助手？", "退出确认", Buttons.RepeatCancel, "确认", "取消");
				if (dr == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// A left click restores the window from the tray and hides the icon. Other buttons are
		/// ignored here.
		/// </summary>
		private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.Show();
				this.WindowState = FormWindowState.Normal;
				this.notifyIcon1.Visible = false;
			}
		}

		/// <summary>
		/// ExitByUser is set before Close so FormClosing skips the minimise-to-tray branch and
		/// really closes.
		/// </summary>
		private void menuItemExit_Click(object sender, EventArgs e)
		{
			ExitByUser = true;
			this.Close();
		}

		/// <summary>
		/// Marks the form closed, stops the Android monitor registered with this window's handle
		/// and shuts down the screenshot model.
		/// </summary>
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			IsClose = true;
			AndroidManager.Instance.StopMonitor(Handle);
			ScreenshotModelCSharp.Instance.exit();
		}

		private void pageDefault1_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Builds an AddOperationLog model and runs it asynchronously. The click does not wait for
		/// the result.
		/// </summary>
		private void btnTest_Click(object sender, EventArgs e)
		{
			MMPVModel mp = new MMPVModel(MMPVType.AddOperationLog);
			mp.ZalsatoExecuteAsyn();
		}
		/// <summary>
		/// Returns "" for null, for APKInstallModel, for unmatched types and for download entities
		/// of unlisted types. IDownloadModel is tested first, so an object that also matches a
		/// later branch is named by its download entity.
		/// </summary>
		public string GetResourceName(object CommonModel)
		{
			string name = "";

			if (CommonModel == null)
				return name;
			if (CommonModel is IDownloadModel)
			{
				IDownloadModel util = CommonModel as IDownloadModel;

				if (util.DownloadEntity is ResourceEntity)
				{
					ResourceEntity re = util.DownloadEntity as ResourceEntity;
					name = re.ResourceName;
				}
				else if (util.DownloadEntity is AnimeEntity)
				{
					AnimeEntity re = util.DownloadEntity as AnimeEntity;
					name = re.FileName;
				}
				else if (util.DownloadEntity is ReadEntity)
				{
					ReadEntity re = util.DownloadEntity as ReadEntity;
					name = re.FileName;
				}
				else if (util.DownloadEntity is MusicEntity)
				{
					MusicEntity re = util.DownloadEntity as MusicEntity;
					name = re.FileName;
				}
				else if (util.DownloadEntity is VideoEntity)
				{
					VideoEntity re = util.DownloadEntity as VideoEntity;
					name = re.FileName;
				}
			}
			else if (CommonModel is IResourceInstallModel)
			{
				IResourceInstallModel resourceInstallModel = CommonModel as IResourceInstallModel;
				// The install model's entity is cast with 'as' and its ResourceName read directly.
				ResourceEntity resourceEntity = resourceInstallModel.ResourceEntity as ResourceEntity;
				name = resourceEntity.ResourceName;
			}
			else if (CommonModel is AnimeInstallModel)
			{
				AnimeInstallModel animeInstallModel = CommonModel as AnimeInstallModel;
				AnimeEntity animeEntity = animeInstallModel.AnimeEntity;
				name = animeEntity.FileName;
			}
			else if (CommonModel is ReadInstallModel)
			{
				ReadInstallModel readInstallModel = CommonModel as ReadInstallModel;
				ReadEntity readEntity = readInstallModel.ReadEntity;
				name = readEntity.FileName;
			}
			else if (CommonModel is MusicInstallModel)
			{
				MusicInstallModel musicInstallModel = CommonModel as MusicInstallModel;
				MusicEntity musicEntity = musicInstallModel.MusicEntity;
				name = musicEntity.FileName;
			}
			else if (CommonModel is APKInstallModel)
			{
			}
			else if (CommonModel is LocalFilePushModel)
			{
				LocalFilePushModel lApp = CommonModel as LocalFilePushModel;
				LocalFileEntity lf = lApp.LocalFileEntity;
				name = lf.Name;
			}
			return name;
		}
		/// <summary>
		/// Shows a fixed upload-failure message beside btnRwManage.
		/// </summary>
		private void btnTestMsg_Click(object sender, EventArgs e)
		{
			MMTooltip.Show(this, "离线数据上传失败了，稍后为您重新上传", btnRwManage, MMToolTipDirction.Right);
		}
		/// <summary>
		/// Carries a resource id together with the score, column id and install type that
		/// InstallClass copies onto the fetched entity.
		/// </summary>
		public class ResourceIds
		{
			public string ResourceID { get; set; }
			public int Score { get; set; }
			public int ColumnId { get; set; }
			public string InstallType { get; set; }
		}
		/// <summary>
		/// Which constructor is used decides whether res is set (null with the first) and whether
		/// isActivity can be true (only with the third).
		/// </summary>
		private class InstallClass
		{
			private MM_MainForm mmMainForm;
			private string resourceID;
			private string packageID;
			private ResourceIds res;
			private bool isActivity = false;
			public static void Dispose()
			{
			}
			public InstallClass(MM_MainForm mmMainForm, string resourceID, string packageID)
			{
				this.mmMainForm = mmMainForm;
				this.resourceID = resourceID;
				this.packageID = packageID;
			}
			public InstallClass(MM_MainForm mmMainForm, ResourceIds res, string packageID)
			{
				this.mmMainForm = mmMainForm;
				this.res = res;
				this.resourceID = res.ResourceID;
				this.packageID = packageID;
			}
			public InstallClass(MM_MainForm mmMainForm, ResourceIds res, bool isActivity, string packageID)
			{
				this.mmMainForm = mmMainForm;
				this.res = res;
				this.resourceID = res.ResourceID;
				this.packageID = packageID;
				this.isActivity = isActivity;
			}
			/// <summary>
			/// Each call starts a new thread running InnserInstall and returns at once.
			/// </summary>
			public void Install()
			{
				Thread thd = new Thread(new ThreadStart(InnserInstall));
				thd.Start();
			}
			private void InnserInstall()
			{
				// Locking on the type serialises installs across all instances, so only one
				// phone-number dialog or resource lookup runs at a time.
				lock (typeof(InstallClass))
				{
					// The dialog needs both config flags and a non-activity install. It is modal
					// on this worker thread, so the install waits until it is closed.
					if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer
						&& MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber
						&& isActivity == false)
					{
						PhoneNumForm phoneNumForm = new PhoneNumForm();
						phoneNumForm.ShowDialog();
					}

					ResourceEntity resourceEntity = null;
					try
					{
						MMLoginModel loginModel = ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;
						// Looks up the resource by province and city code, resource id, user id
						// and speed flag. If the call throws, the failure is logged and the method
						// returns without changing the resource's shown state.
						resourceEntity = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetSingleResourceSpeed(loginModel.UserInfoChannelEntity.ProvinceCode, loginModel.UserInfoChannelEntity.CityCode, this.resourceID, loginModel.UserEntity.Id, loginModel.SpeedFlag, MMApplicationModel.Instance.GetAuthInfo());
					}
					catch (Exception ex)
					{
						ZalsatoException zalsatoException = new ZalsatoException("MM_MainForm", "ConnectServer_Failure", ZalsatoExceptionLevel.Unusual, ex);
						ZalsatoGlobalModel.Instance.ZalsatoExceptionManagerModel.AddItem(zalsatoException);
						return;
					}

					// A null result is reported to the form as "无法下载" for this resource id.
					if (resourceEntity == null)
					{
						this.mmMainForm.SetResourceState(resourceID, "无法下载");
						return;
					}

					// An entity without an APK package name is logged and dropped with no state
					// change.
					if (string.IsNullOrEmpty(resourceEntity.ApkPackageName))
					{
						ZalsatoException zalsatoException = new ZalsatoException("MM_MainForm", "ApkPackageName_null", ZalsatoExceptionLevel.Unusual);
						ZalsatoGlobalModel.Instance.ZalsatoExceptionManagerModel.AddItem(zalsatoException);
						return;
					}

					#region 更新积分和栏目id
					// The score, column and install type from ResourceIds override the server's
					// values only when the helper was built from a ResourceIds.
					if (this.res != null)
					{
						resourceEntity.Score = this.res.Score;
						resourceEntity.ColumnId = this.res.ColumnId;
						resourceEntity.InstallType = this.res.InstallType;
					}
					#endregion
					// The package id is always copied, even when it is null.
					resourceEntity.MMPackageID = this.packageID;
					// Without a connected device model the fetched entity is discarded and nothing
					// is queued.
					if (this.mmMainForm.MobileModel != null)
					{
						ResourceModel resourceModel = (mmMainForm.MobileModel.ResourceManagerModel.CreateModel(resourceEntity)) as ResourceModel;
						// The form's handlers are attached, and "等待下载" is set, before
						// ZalsatoExecuteAsyn starts the model, so its first state changes reach
						// the form.
						resourceModel.DownloadModel.ChangeModelState += mmMainForm.DownloadModel_ChangeModelState;
						resourceModel.ResourceInstallModel.ChangeModelState += mmMainForm.ResourceInstallModel_ChangeModelState;
						mmMainForm.SetResourceState(resourceID, "等待下载");
						resourceModel.ZalsatoExecuteAsyn();
					}
				}
			}
		}

		private partial class DownloadClass
		{
			private MM_MainForm mmMainForm;
			private string resourceID;
			private string packageID;
			private ResourceIds res;
			private bool isActivity;
			private PriorityType PriorityType;
			public static void Dispose()
			{
			}
			/// <summary>
			/// Mirrors InstallClass's constructors and also stores the priority for the download.
			/// </summary>
			public DownloadClass(MM_MainForm mmMainForm, string resourceID, string packageID, PriorityType priorityType)
			{
				this.mmMainForm = mmMainForm;
				this.resourceID = resourceID;
				this.packageID = packageID;
				this.PriorityType = priorityType;
			}
			public DownloadClass(MM_MainForm mmMainForm, ResourceIds res, string packageID, PriorityType priorityType)
			{
				this.mmMainForm = mmMainForm;
				this.res = res;
				this.resourceID = res.ResourceID;
				this.packageID = packageID;
				this.PriorityType = priorityType;
			}
			public DownloadClass(MM_MainForm mmMainForm, ResourceIds res, bool isActivity, string packageID, PriorityType priorityType)
			{
				this.mmMainForm = mmMainForm;
				this.res = res;
				this.isActivity = isActivity;
				this.resourceID = res.ResourceID;
				this.packageID = packageID;
				this.PriorityType = priorityType;
			}
			/// <summary>
			/// Each call starts a new thread running InnserDownload and returns immediately.
			/// </summary>
			public void Download()
			{
				Thread thd = new Thread(new ThreadStart(InnserDownload));
				thd.Start();
			}
		}

		/// <summary>
		/// The tooltip reports whether the device's IMEI is non-empty. Nothing is shown while no
		/// device model exists.
		/// </summary>
		private void picIMEI_MouseEnter(object sender, EventArgs e)
		{
			if (MobileModel != null)
			{
				ShowIMEIInfo(string.IsNullOrEmpty(MobileModel.MMMobileDeviceInfo.IMEI) == false ? "IMEI获取成功" : "IMEI获取失败", false);
			}
		}

		private void picIMEI_MouseLeave(object sender, EventArgs e)
		{
			CloseIMEIInfo();
		}
		private void picIMEIChild_LostFocus(object sender, EventArgs e)
		{
			CloseIMEIInfo();
		}

		/// <summary>
		/// All work is marshalled to the UI thread. A deserialisation exception and a failed field
		/// check show the same message. The check requires the package id, the name, both menu
		/// names and both ad image URLs to be non-empty, plus at least one resource id, before
		/// PackageForm exports.
		/// </summary>
		public void ExportPackage(string exportEntity)
		{
			this.UIThread(delegate
			{
				ZalsatoGlobalModel.Instance.Logger.WriteSysErrorLog("测试导出离线包参数：", exportEntity);
				ExportEntity entity = null;
				try
				{
					entity = Json.JavaScriptConvert.DeserializeObject<ExportEntity>(exportEntity);
					if (entity == null
						|| string.IsNullOrEmpty(entity.PackageID)
						|| string.IsNullOrEmpty(entity.PackageName)
						|| string.IsNullOrEmpty(entity.MenuName_1)
						|| string.IsNullOrEmpty(entity.MenuName_2)
						|| string.IsNullOrEmpty(entity.ADImageUrl_1)
						|| string.IsNullOrEmpty(entity.ADImageUrl_2)
						|| entity.ResourceIDs == null
						|| entity.ResourceIDs.Count <= 0
						)
					{
						MMMsg.Show("导出的离线包参数格式不对");
						return;
					}
				}
				catch
				{
					MMMsg.Show("导出的离线包参数格式不对");
					return;
				}
				PackageForm form = new PackageForm(entity, this);
				form.Export();
			});
		}

		/// <summary>
		/// Marshals the tooltip to the UI thread, so worker threads can call this safely.
		/// </summary>
		public void ShowMessage(string Message)
		{
			this.UIThread(delegate
			{
				MMTooltip.Show(this, Message, btnRwManage, MMToolTipDirction.Right, 2);
			});
		}

		#region IMEI信息
		protected MMTooltipForm tooltip { get; set; }
		/// <summary>
		/// Does nothing while already shown. The tooltip form is built once, and later calls
		/// replace only its text and position. The position comes from FixPoisition against
		/// picIMEIChild, shifted 3 pixels right.
		/// </summary>
		private void ShowIMEIInfo(string text, bool b)
		{

			if (tooltipShown) return;
			CloseIMEIInfo();

			if (tooltip == null)
			{
				tooltip = new MMTooltipForm();
				tooltip.Tips = text;
				tooltip.TopMost = true;
				tooltip.Dirction = MMToolTipDirction.Left;
				tooltip.MoveModel = new MagneticMagnager(this, tooltip);
			}
			{
				if (!tooltip.Tips.Equals(text))
					tooltip.Tips = text;
				Point p = tooltip.FixPoisition(picIMEIChild);
				tooltip.Location = new Point(p.X + 3, p.Y);
			}
			tooltipShown = true;
			tooltip.Show();
		}
		/// <summary>
		/// Hides the tooltip and clears tooltipShown so the next pointer entry can show it again.
		/// Before the tooltip exists, the flag is left unchanged.
		/// </summary>
		private void CloseIMEIInfo()
		{
			if (tooltip != null)
			{
				tooltip.Hide();
				tooltipShown = false;
			}
		}
		#endregion
		private void btnTestConnState_Click(object sender, EventArgs e)
		{
			ConnectInstance.Show();
		}
	}
}
