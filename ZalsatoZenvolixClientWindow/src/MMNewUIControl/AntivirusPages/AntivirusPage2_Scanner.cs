/*
 * Runs an app scan on the connected phone and then an uninstall of the flagged apps the user
 * selects. VirusScanApp attaches handlers to the current mobile model's AppMD5Model and its
 * managers, then starts the scan; each handler moves to the UI thread and refreshes the counters,
 * item list, progress bar or time label. SetState rearranges the page for each VirusScanState, and
 * the caption it gives btnStop later decides what a click on that button does. btnClear_Click
 * stores the selected items in AppInfoUIModelList, runs their uninstall models through an
 * ExecuteAsynManagerModel and starts a thread that advances the progress bar on a timer. The
 * manager's completion handler reads that same list, removes the cleaned apps from the device and
 * flagged lists, and picks the next state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;
using System.Threading;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages
{
	public partial class AntivirusPage2_Scanner : UserControlBase
	{
		
		#region private -- ChangeUninstallPercent - Reraise
		/// <summary>
		/// Raised on every set of CommandPercentage, which mostly happens on the progress thread,
		/// so subscribers must marshal to the UI thread themselves.
		/// </summary>
		public event EventHandler<CommonEventArgs<int>> ChangeUninstallPercent;
		protected virtual void OnChangeUninstallPercent(CommonEventArgs<int> e)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null reference.
			EventHandler<CommonEventArgs<int>> temp = ChangeUninstallPercent;
			if (temp != null)
			{
				temp(this, e);
			}
		}
		#endregion
		
		#region Fields and Propertys
		/// <summary>
		/// Backing fields; going through the properties keeps each number and its label in step.
		/// </summary>
		int _HasScann;
		
		int _FindScann;
		
		int _NowScann;
		
		/// <summary>  已扫描应用个数  </summary>
		public int HasScann
		{
			get { return _HasScann; }
			set
			{
				_HasScann = value;
				// The setter writes the label directly, so it must run on the UI thread; every
				// shown caller is inside UIThread or a click handler.
				lblHasScann.Text = _HasScann.ToString();
			}
		}
		/// <summary>  发现可疑应用个数  </summary>
		public int FindScann
		{
			get { return _FindScann; }
			set
			{
				_FindScann = value;
				lblFind.Text = _FindScann.ToString();
			}
		}
		/// <summary>  正在扫描的应用个数  </summary>
		public int NowScann
		{
			get { return _NowScann; }
			set
			{
				_NowScann = value;
				// Uses AppTotalCount as it is at the moment of setting, e.g. NowScann = 3 with
				// AppTotalCount = 40 shows "3/40", so the total must be assigned first.
				lblNowScann.Text = _NowScann + "/" + AppTotalCount;
			}
		}
		#region protected
		
		/// <summary>  应用总个数  </summary>
		int AppTotalCount { get; set; }
		
		/// <summary>
		/// Filled on each clear click and read again when the uninstall manager reports completion.
		/// </summary>
		private List<AppInfoUIModel> AppInfoUIModelList { get; set; }
		
		/// <summary>
		/// Milliseconds between progress steps in innerProgress; zero or less makes it jump
		/// straight to 100.
		/// </summary>
		protected int ProgressSleepTime = 1*1000;

		/// <summary>
		/// Thread running innerProgress, replaced on each UninstallStart.
		/// </summary>
		protected Thread tProgress;

		#endregion
		#endregion

		#region 开始扫描
		public AntivirusPage2_Scanner()
		{
			InitializeComponent();
		}

		/// <summary>  开始应用扫描  </summary>
		public void VirusScanApp()
		{
			// With no connected phone the call does nothing.
			if (MMMainModel.Instance.CurrentMobileModel == null) return;

			// Resetting the counters and list before subscribing means stale numbers from an
			// earlier scan are not mixed with new events.
			SetState(VirusScanState.正在扫描);
			#region AppMD5Model

			// Removing before adding keeps exactly one copy of each handler when the scan is
			// restarted through the rescan button, so events are not handled twice.
			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerToxicApp.ChangeAddItem -= ManagerToxicApp_ChangeItem;
			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerToxicApp.ChangeAddItem += ManagerToxicApp_ChangeItem;
			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerToxicApp.ChangeRemoveItem -= ManagerToxicApp_ChangeRemoveItem;
			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerToxicApp.ChangeRemoveItem += ManagerToxicApp_ChangeRemoveItem;

			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ZalsatoExecuteAsynCompleted -= AppMD5Model_ZalsatoExecuteAsynCompleted;
			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ZalsatoExecuteAsynCompleted += AppMD5Model_ZalsatoExecuteAsynCompleted;

			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ChangeProgressPercentage -= AppMD5Model_ChangeProgressPercentage;
			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ChangeProgressPercentage += AppMD5Model_ChangeProgressPercentage;

			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerScanApp.ChangeAddItem -= ManagerScanApp_ChangeAddItem;
			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerScanApp.ChangeAddItem += ManagerScanApp_ChangeAddItem;

			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.CountModel.CurrentTicked -= 
				CountModel_CurrentTicked;
			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.CountModel.CurrentTicked +=
				CountModel_CurrentTicked;

			// Started only after every handler is attached, so no early event is missed.
			MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ZalsatoExecuteAsyn();
			#endregion
		}
		#endregion

		#region CountModel_CurrentTicked  -- 扫描时间改变

		void CountModel_CurrentTicked(object sender, CommonEventArgs<string> e)
		{
			// Scan events may arrive on a worker thread, so label updates go through UIThread.
			this.UIThread(() =>
			{
				lblScannTime.Text = e.Result;
			});
		}
		#endregion

		#region  AppMD5Model_ChangeProgressPercentage  -- 扫描进度
		void AppMD5Model_ChangeProgressPercentage(object sender, CommonEventArgs<int> e)
		{
			this.UIThread(() =>
			{
				antivirusControl_ProgressBar1.Value = e.Result;
			});
		}
		#endregion

		#region ManagerToxicApp_Change  -- 恶意有毒增加可疑软件时触发
		/// <summary>
		/// The count comes from ManagerAllToxicApp, while only the items carried by the event are
		/// passed to the list control.
		/// </summary>
		void ManagerToxicApp_ChangeItem(object sender, CommonEventArgs<List<AppInfoUIModel>> e)
		{
			this.UIThread(() =>
			{
				if (MMMainModel.Instance.CurrentMobileModel != null)
				{
					FindScann =MMMainModel.Instance.CurrentMobileModel.AppMD5Model
						.ManagerAllToxicApp.ItemCount;
					antivirusControl_Items1.SetAppList1(e.Result);
				}
			});
		}

		/// <summary>  恶意有毒 删除UI时触发  </summary>
		void ManagerToxicApp_ChangeRemoveItem(object sender, CommonEventArgs<List<AppInfoUIModel>> e)
		{
			this.UIThread(() =>
			{
				if (MMMainModel.Instance.CurrentMobileModel != null)
				{
					FindScann = MMMainModel.Instance.CurrentMobileModel.AppMD5Model
						.ManagerAllToxicApp.ItemCount;
					// On removal the list is rebuilt from every item currently held by
					// ManagerToxicApp, not from the event's items.
					antivirusControl_Items1.SetAppList(MMMainModel.Instance.CurrentMobileModel
						.AppMD5Model.ManagerToxicApp.GetAllItem());
				}
			});
		}
		#endregion

		#region ManagerScanApp_ChangeAddItem -- 增加扫描完成的应用时
		void ManagerScanApp_ChangeAddItem(object sender, CommonEventArgs<List<AppInfoUIModel>> e)
		{
			this.UIThread(() =>
			{
				if (MMMainModel.Instance.CurrentMobileModel != null)
				{
					// The total is reread on every event, and NowScann and HasScann both end up
					// equal to the number of scanned apps.
					AppTotalCount = MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.MyAppInfo.ItemCount;
					NowScann = MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerScanApp.ItemCount;
					HasScann = NowScann;
				}
			});
		}
		#endregion

		#region AppMD5Model_ZalsatoExecuteAsynCompleted -- 扫描完成
		void AppMD5Model_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
		{
			this.UIThread(() =>
			{
				// If the phone was disconnected during the scan, a message is shown and the page
				// state is left alone.
				if (MMMainModel.Instance.CurrentMobileModel == null)
				{
					MMMsg.Show("请连接手机");
					return;
				}

				// A false result only tells the page host about the failure; this control's own
				// layout is not changed.
				if (e.Result)
				{
					var model = sender as AppMD5Model;
					if (model == null) return;
					// Completed with no flagged apps switches both the page host and this control
					// to the normal state; with flagged apps only this control changes. Model
					// states other than Completed and Canceled do nothing.
					if (model.ModelState == CommonState.Completed)
					{
						if (MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerToxicApp.ItemCount <= 0)
						{
							VirusScanPageUntity.Instance.SetState(VirusScanState.正常_未发现可疑应用);
							SetState(VirusScanState.正常_未发现可疑应用);
						}
						else
						{
							SetState(VirusScanState.发现可疑应用_等待清理);
						}
					}
					else if (model.ModelState == CommonState.Canceled)
					{
						VirusScanPageUntity.Instance.SetState(VirusScanState.取消扫描_已发现可疑应用);
						SetState(VirusScanState.取消扫描_已发现可疑应用);
					}
				}
				else
				{
					VirusScanPageUntity.Instance.SetState(VirusScanState.扫描失败);
				}
			});
		}
		#endregion

		#region btnStop_Click -- 停止扫描|重新扫描|完成
		private void btnStop_Click(object sender, EventArgs e)
		{
			// The caption set by SetState acts as the page state here, so captions in SetState and
			// these case strings must match exactly.
			switch (btnStop.BtnText)
			{
				case "停止扫描":
					{
						if (MMMainModel.Instance.CurrentMobileModel == null) break;
						// The scan's completion event will later report Canceled and set the same
						// state again.
						MMMainModel.Instance.CurrentMobileModel.AppMD5Model.Cancel();
						SetState(VirusScanState.取消扫描_已发现可疑应用);
						break;
					}
				case "重新扫描":
					{
						// VirusScanApp resets the page through SetState before starting again.
						VirusScanApp();
						break;
					}
				case "完成":
					{
						VirusScanPageUntity.Instance.SetState(VirusScanState.默认);
						break;
					}
					
				default:break;
			}
		}
		#endregion

		#region SetState -- 显示0：默认|1：开始|2：停止|4：完成(未发现)|5：完成(发现)|6：扫描失败|7：所有完成清理|8：所有未清理|9：部分清理
		public void SetState(VirusScanState state)
		{
			// All layout changes run on the UI thread, so SetState can be called from scan
			// callbacks.
			this.UIThread(() =>
			{
				switch (state)
				{
						// 0：默认|1：开始
					case VirusScanState.默认:
					// These four states share one reset layout: counters zero, list emptied,
					// progress row shown, time label back at the bottom and the button reading
					// "停止扫描".
					case VirusScanState.正在扫描:
					case VirusScanState.停止扫描:
					case VirusScanState.正常_未发现可疑应用:
						{
							//  显示停止扫描按钮
							btnClear.Visible = false;
							HasScann = 0;
							NowScann = 0;
							FindScann = 0;
							antivirusControl_Items1.SetAppList(null);

							btnStop.BtnText = "停止扫描";
							label3.Visible = true;
							lblNowScann.Visible = true;
							antivirusControl_ProgressBar1.Visible = true;
							label4.Text = "扫描时间:";
							label4.Location = new System.Drawing.Point(235, 454);
							lblScannTime.Location = new System.Drawing.Point(292, 454);

							lblInfo.Text = "正在扫描您的手机中的应用，请稍候...";
							
							lblInfo.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
							lblScannTime.Text = "0分0秒";
							antivirusControl_ProgressBar1.Value = 0;

							btnClear.Enabled = true;
							btnStop.Enabled = true;
							break;
						}
					case VirusScanState.发现可疑应用_等待清理:
							// 发现可疑应用_等待清理
						{
							btnClear.Visible = true;
							btnStop.BtnText = "完成";
							label3.Visible = false;
							lblNowScann.Visible = false;
							antivirusControl_ProgressBar1.Visible = false;
							label4.Text = "使用时间:";
							// With the progress row hidden, the time label pair moves up to y = 72
							// beside the counters.
							label4.Location = new System.Drawing.Point(265, 72);
							lblScannTime.Location = new System.Drawing.Point(322, 72);

							lblInfo.Text = "扫描完成,发现可疑应用,快点来清理吧!";
							lblInfo.ForeColor = System.Drawing.Color.Red;
							break;
						}
					case VirusScanState.清理所有软件失败_还有存在可疑应用:
							// 清理所有软件失败_还有存在可疑应用
						{
							// Leaves the time labels where the previous state put them.
							btnClear.Visible = false;
							btnStop.BtnText = "完成";
							lblInfo.Text = "可疑应用未被彻底清除,请您手动卸载可疑应用!";
							antivirusControl_ProgressBar1.Visible = false;
							break;
						}
					case VirusScanState.st_已清理部分可疑应用但是还有可疑软件存在:
							// 已清理部分可疑应用但是还有可疑软件存在
						{
							btnClear.Visible = true;
							btnStop.BtnText = "重新扫描";
							lblInfo.Text = "扫描完成,发现可疑应用,快点来清理吧!";
							antivirusControl_ProgressBar1.Visible = false;
							// The label is written directly, so the FindScann field keeps its
							// previous value.
							lblFind.Text = MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerToxicApp.ItemCount.ToString();
							break;
						}
					case VirusScanState.取消扫描_已发现可疑应用:
						{
							btnClear.Visible = true;
							btnStop.BtnText = "重新扫描";
							label3.Visible = false;
							lblNowScann.Visible = false;
							antivirusControl_ProgressBar1.Visible = false;
							label4.Text = "使用时间:";
							label4.Location = new System.Drawing.Point(265, 72);
							lblScannTime.Location = new System.Drawing.Point(322, 72);
							// The message depends on whether any flagged app was found before the
							// scan stopped.
							if (MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerToxicApp.ItemCount <= 0)
							{
								lblInfo.Text = "扫描未完成";
								
							}
							else
							{
								lblInfo.Text = "扫描未完成,发现可疑应用";
								lblInfo.ForeColor = System.Drawing.Color.Red;
							}
							break;
						}
					default:
						break;
				}
			});
		}
		#endregion

		#region btnClear_Click

		/// <summary>清理按钮点击事件</summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			// Only item controls that are AntivirusControl_Item, selectable and selected are
			// collected.
			AppInfoUIModelList = new List<AppInfoUIModel>();
			var controls = antivirusControl_Items1.GetPanelItemControls();
			foreach (var c in controls)
			{
				var control = c as AntivirusControl_Item;
				if (control == null) continue;
				if (!control.AppInfoUIModel.CanSelect) continue;
				if (!control.Selected) continue;
				AppInfoUIModelList.Add(control.AppInfoUIModel);
			}
			if (AppInfoUIModelList == null
				|| AppInfoUIModelList.Count<=0)
			{
				// With nothing selected the user is prompted and no uninstall starts.
				MMMsg.Show("请选择需要清理的可疑应用");
				return;
			}

			// A new manager is made per click, each with its own completion subscription.
			var manager = new ExecuteAsynManagerModel<CommonState, bool>(false);
			manager.ChangeModelState -= ExecuteAsynManagerModel_ChangeModelState;
			manager.ChangeModelState += ExecuteAsynManagerModel_ChangeModelState;

			var list = new List<IZalsatoExecuteAsynModel<CommonState, bool>>();
			foreach (var model in AppInfoUIModelList)
			{
				list.Add(model.AppUninstallModel);
			}
			if (list == null
				|| list.Count <= 0)
			{
				return;
			}

			// The progress thread starts before the uninstalls, and both buttons stay disabled
			// until the completion handler enables them.
			UninstallStart();

			manager.Execute(list);
			btnClear.Enabled = false;
			btnStop.Enabled = false;
		}

		#region ExecuteAsynManagerModel_ChangeModelState -- 执行结束
		
		private void ExecuteAsynManagerModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
		{
			#region Completed

			// Only the Completed state is acted on; any other state reported by the manager leaves
			// the page unchanged.
			if (e.Result == CommonState.Completed)
			{
				this.UIThread(() =>
				{
					// 清理全部后执行方法
					if (btnStop.BtnText == "重新扫描")
					{
						antivirusControl_ProgressBar1.Visible = false;
					}
					else
					{
						UninstallCompleted();
					}

					btnClear.Enabled = true;
					btnStop.Enabled = true;

					if (MMMainModel.Instance.CurrentMobileModel == null) return;

					 List<AppInfoUIModel> list = AppInfoUIModelList;

					List<AppInfo> cmds = new List<AppInfo>();
					var cleanList = new List<AppInfoUIModel>();
					var noClearList = new List<AppInfoUIModel>();

					// Each item is sorted by its own uninstall state: Completed goes to the
					// removal lists, Exception to the failed list, and any other state to neither.
					foreach (var each in list)
					{
						if (each.AppUninstallModel.ModelState == CommonState.Completed)
						{
							cmds.Add(each.AppInfo);
							cleanList.Add(each);
						}
						else if (each.AppUninstallModel.ModelState == CommonState.Exception)
						{
							noClearList.Add(each);
						}
					}
					if (MMMainModel.Instance.CurrentMobileModel != null)
					{
						// Cleaned apps are removed from both device app lists and from both
						// flagged-app managers, so later counts reflect them.
						MMMainModel.Instance.CurrentMobileModel.MMMobileDeviceInfo.MyAppInfo.RemoveListItem(cmds);
						MMMainModel.Instance.CurrentMobileModel.AppMD5Model.MobileModel.MobileDeviceInfo.MyAppInfo.RemoveListItem(cmds);
						MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerToxicApp.RemoveListItem(cleanList);
						MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerAllToxicApp.RemoveListItem(cleanList);
					}
					// Any failed uninstall takes priority over every other outcome.
					if (noClearList.Count > 0)
					{
						SetState(VirusScanState.清理所有软件失败_还有存在可疑应用);
						return;
					}
					// Either manager being empty counts as all cleaned, e.g. three flagged apps
					// with all three uninstalled leaves 0 and reports the all-clean state to the
					// page host.
					if (MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerAllToxicApp.ItemCount <= 0)
					{
						VirusScanPageUntity.Instance.SetState(VirusScanState.清除所有可疑应用_正常);
						return;
					}
					if (MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerToxicApp.ItemCount <= 0)
					{
						VirusScanPageUntity.Instance.SetState(VirusScanState.清除所有可疑应用_正常);
						return;
					}
					// Flagged apps still remaining lead to the partial-clean layout with the
					// rescan button.
					if (0 < MMMainModel.Instance.CurrentMobileModel.AppMD5Model.ManagerAllToxicApp.ItemCount)
					{
						SetState(VirusScanState.st_已清理部分可疑应用但是还有可疑软件存在);
					}
				});
			}
			#endregion
		}
		#endregion

		#endregion

		#region UninstallStart - Method
		/// <summary>  开始清理  </summary>
		public void UninstallStart()
		{
			// The handler is attached only while the event has no subscribers, so repeated cleans
			// do not stack copies of it.
			if (this.ChangeUninstallPercent == null)
				this.ChangeUninstallPercent += AntivirusPage2_Scanner_ChangeUninstallPercent;

			antivirusControl_ProgressBar1.Visible = true;
			// A new thread is created on every call, and the field then refers to the newest one.
			tProgress = new Thread(this.innerProgress);
			tProgress.Start();
		}
		void AntivirusPage2_Scanner_ChangeUninstallPercent(object sender, CommonEventArgs<int> e)
		{
			this.UIThread(() =>
			{
				antivirusControl_ProgressBar1.Value = e.Result;
			});
		}

		/// <summary>  清理结束  </summary>
		public void UninstallCompleted()
		{
			// Setting 100 raises the event first, so the bar reaches full before the thread is
			// aborted; any exception from Abort is ignored.
			CommandPercentage = 100;
			if (tProgress != null)
			{
				try
				{
					tProgress.Abort();
				}
				catch { }
				tProgress = null;
			}
		}
		protected void CloseThreadProgress()
		{
			// Unlike UninstallCompleted, this keeps the thread reference after aborting it.
			if (tProgress != null) 
			{
				if (tProgress.IsAlive)
				{
					try
					{
						tProgress.Abort();
					}
					catch { }
				}
			}
		}
		#endregion

		#region private

		int _commandPercentage;
		/// <summary>  清理进度改变触发 </summary>
		int CommandPercentage
		{
			get { return _commandPercentage; }
			set
			{
				_commandPercentage = value;
				// Each set raises the event on the calling thread, including the += steps in
				// innerProgress.
				OnChangeUninstallPercent(new CommonEventArgs<int>(value, null));
			}
		}
		/// <summary>  清理进度  </summary>
		protected virtual void innerProgress()
		{
			// With the default 1000 ms the value goes 1, 6, 11 … 91, 96 and stops after 19 steps,
			// since 96 is no longer below 95; only UninstallCompleted brings it to 100.
			CommandPercentage = 1;
			if (ProgressSleepTime <= 0)
			{
				CommandPercentage = 100;
				return;
			}

			do
			{
				System.Threading.Thread.Sleep(ProgressSleepTime);

				CommandPercentage += 5;

			} while (CommandPercentage < 95);
		}
		#endregion
		
	}
}
