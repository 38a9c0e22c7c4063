/*
 * Sets up the new-UI main form and keeps its task status control in step with the shared download
 * queue and the phone install queue. The constructor subscribes to shared singleton events:
 * navigation, download-queue changes, main-model init and ADB conflicts. The device-monitoring
 * events are wired only once the main model reports that init is complete. Each queue handler
 * returns early once IsClose is set. Each one updates taskDoingControl1's text, progress and
 * count, and MobileModel may be null, so it is checked before its queue is read. SearchFalse runs
 * after most queue changes, so a label becomes "任务失败" whenever every queued item has aborted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reflection;
using Zalsato;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.FrameworkBase;
using Zalsato.Android;
using Zalsato.Hardware;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    /// <summary>
    /// 新版UI，主窗体
    /// </summary>
    public partial class MM_MainForm : Zalsato.Zenvolix.Client.Window.MainFormBase, Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel.ITaskShowMessageView
    {
        /// <summary>
        /// 操作任务NewUI
        /// </summary>
        public MMTaskManagerForm MMTaskManagerForm { get; protected set; }

        /// <summary>
        /// 设备管理模型
        /// </summary>
        public MMMobileModel MobileModel { get; private set; }

        /// <summary>
        /// 窗体关闭状态
        /// </summary>
        public bool IsClose { get; set; }

        /// <summary>
        /// 新版UI，主窗体
        /// </summary>
        public MM_MainForm()
        {
            // InitializeComponent has to come first, because every following line uses the
            // designer-created controls, such as webBrowser1, pageDefault1 and taskDoingControl1.
            InitializeComponent();
            // With ObjectForScripting set to the form, script in the loaded page can call the
            // form's public members through window.external. The next line does the same for
            // pageDefault1's browser.
            webBrowser1.ObjectForScripting = this;
            pageDefault1.WebBrowser.ObjectForScripting = this;
            pageDefault1.SetClickGoto();
            btnHot.ClearClickEvent();
            btnProvincesPrefecture.ClearClickEvent();
            // Navigation requests raised through the shared MainFormPageClickGoto instance are
            // routed to this form's Goto_ClickGoTo and Instance_ClickMainMenu handlers.
            MainFormPageClickGoto.Instance.ClickGoTo += Goto_ClickGoTo;
            MainFormPageClickGoto.Instance.ClickMainMenu += Instance_ClickMainMenu;
            //资源下载完成事件
            ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeRemoveItem += new EventHandler<CommonEventArgs<List<IDownloadModel>>>(DoingManagerModel_ChangeRemoveItem);
            //监听资源添加到任务管理器的事件
            ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeItemCount += new EventHandler<CommonEventArgs<int>>(DoingManagerModel_ChangeItemCount);

            //监听添加任务事件
            ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeAddItem += new EventHandler<CommonEventArgs<List<IDownloadModel>>>(DoingManagerModel_ChangeAddItem);

            //监听任务控件状态切换事件
            taskDoingControl1.ChangeState += new EventHandler<CommonEventArgs<TaskDoingControl.State>>(taskDoingControl1_ChangeState);
            base.SetSystemAction();
        
            // No device events are subscribed in the constructor. They are hooked in
            // MMMainModel_MainModelInitCompleted, so this subscription is what starts device
            // monitoring.
            MMMainModel.Instance.MainModelInitCompleted += new EventHandler<CommonEventArgs<bool>>(MMMainModel_MainModelInitCompleted);

            //冲突检测
            MMMainModel.Instance.ConflictNoticeModel.OnAdbConflict += new EventHandler(ConflictNoticeModel_OnAdbConflict);
            // Conflict detection and its clearing are paired. OnAdbConflict opens the modal
            // conflict dialog, and OnDisAdbConflict closes that dialog and the socket message box.
            MMMainModel.Instance.ConflictNoticeModel.OnDisAdbConflict += new EventHandler(ConflictNoticeModel_OnDisAdbConflict);
            picIMEIChild.LostFocus += new EventHandler(picIMEIChild_LostFocus);
        }

        #region 冲突提示
        /// <summary>
        /// Runs when the ADB conflict ends and closes whichever of the two conflict-related forms
        /// is still alive. Each form has its own empty catch, so a failure while closing one still
        /// lets the other be closed.
        /// </summary>
        private void ConflictNoticeModel_OnDisAdbConflict(object sender, EventArgs e)
        {
            ControlExtensions.UIThread(this, () =>
            {
                // The IsDisposed check skips a dialog that was already closed, for example by the
                // user, while the reference is still held.
                if (MMAdbConflictForm != null && !MMAdbConflictForm.IsDisposed)
                {
                    try
                    {
                        MMAdbConflictForm.Dispose();
                        MMAdbConflictForm.Close();
                    }
                    catch { }
                }
                if (MMMsgBox_Socket != null && !MMMsgBox_Socket.IsDisposed)
                {
                    try
                    {
                        MMMsgBox_Socket.Dispose();
                        MMMsgBox_Socket.Close();
                    }
                    catch { }
                }
            });
        }

        /// <summary>
        /// Holds the conflict dialog that is currently open, so a repeated conflict or the
        /// end-of-conflict handler can find it and close it.
        /// </summary>
        private MMAdbConflictForm MMAdbConflictForm { get; set; }

        /// <summary>
        /// Closes any earlier conflict dialog before creating a new one, so repeated conflict
        /// events leave only one open. The connection prompt is hidden first. ShowDialog(this)
        /// makes the dialog modal and owned by the main form, and the call returns only when the
        /// dialog closes.
        /// </summary>
        private void MMAdbConflictFormShow()
        {
            if (MMAdbConflictForm != null)
            {
                try
                {
                    MMAdbConflictForm.Dispose();
                    MMAdbConflictForm.Close();
                }
                catch { }
            }
            ConnectInstance.Hide();
            MMAdbConflictForm = new MMAdbConflictForm();
            MMAdbConflictForm.ShowDialog(this);
        }

        private void ConflictNoticeModel_OnAdbConflict(object sender, EventArgs e)
        {
            // The ADB conflict event is passed through ControlExtensions.UIThread with this form,
            // so the dialog is created through the same helper the other handlers use for form
            // work.
            ControlExtensions.UIThread(this, MMAdbConflictFormShow);
        }
        #endregion 冲突提示

        /// <summary>
        /// 模型初始化完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MMMainModel_MainModelInitCompleted(object sender, CommonEventArgs<bool> e)
        {
            // Device handlers are subscribed before AndroidManager.StartMonitor and
            // PossibleAndroidDeviceModel.Init run, so anything those calls raise reaches this
            // form. StartMonitor is given this form's window Handle.
            ControlExtensions.UIThread(this, () =>
            {
                //监听手机添加到离线设备
                ZenvolixGlobalModel.Instance.DeviceInfoMonitorModel.ChangeAddOfflineDevices += new EventHandler<CommonEventArgs<List<MobileDeviceInfo>>>(DeviceInfoMonitorModel_ChangeAddOfflineDevices);
                MMMainModel.Instance.OnUsbDeviceChanged += new ListElementChangedEventHandler<IUsbDevice>(MMMainModel_OnUsbDeviceChanged);
                MMMainModel.Instance.OnPossibleAndroidDeviceChanged += new ListElementChangedEventHandler<IUsbDevice>(MMMainModel_OnPossibleAndroidDeviceChanged);
                MMMainModel.Instance.OnDriverInstallStatusChanged += new Zalsato.Driver.DriverInstallEventHanlder(MMMainModel_OnDriverInstallStatusChanged);
                MMMainModel.Instance.OnAdbPortListenStatusChanged += new ValueChangedEventHandler<Zalsato.Android.Adb.AdbPortListenStatus>(Instance_OnAdbPortListenStatusChanged);
                MMMainModel.Instance.OnAndroidDeviceChanged += new ListElementChangedEventHandler<Zalsato.Android.IAndroidDevice>(Instance_OnAndroidDeviceChanged);
                MMMainModel.Instance.OnAndroidUsbDeviceChanged += new ListElementChangedEventHandler<Hardware.IUsbDevice>(Instance_OnAndroidUsbDeviceChanged);
                AndroidManager.Instance.StartMonitor(Handle);
                // The PossibleAndroidDeviceModel singleton is stored on the global model before
                // its add and remove events are hooked and before Init is called.
                ZenvolixGlobalModel.Instance.PossibleAndroidDeviceModel = PossibleAndroidDeviceModel.Instance;
                ZenvolixGlobalModel.Instance.PossibleAndroidDeviceModel.OnAddPossibleAndroidDevice += PossibleAndroidDeviceModel_OnAddPossibleAndroidDevice;
                ZenvolixGlobalModel.Instance.PossibleAndroidDeviceModel.OnRemovePossibleAndroidDevice += PossibleAndroidDeviceModel_OnRemovePossibleAndroidDevice;
                ZenvolixGlobalModel.Instance.PossibleAndroidDeviceModel.Init();
                // An init error is shown only after all the wiring is done, so monitoring is in
                // place even when e.Exception carries a failure. The user sees its ExceptionCode.
                if (e.Exception != null)
                {
                    MMMsg.Show(e.Exception.ExceptionCode);
                }
            });
        }

        /// <summary>
        /// Whenever a possible Android device goes away, the connection prompt is hidden.
        /// </summary>
        private void PossibleAndroidDeviceModel_OnRemovePossibleAndroidDevice(object sender, EventArgs e)
        {
            ControlExtensions.UIThread(this, () =>
            {
                ConnectInstance.Hide();
            });
        }

        /// <summary>
        /// Shows the reconnect prompt only when a possible Android device appears while the monitor
        /// lists no Android device, that is, while AndroidDevices.ItemCount is 0.
        /// </summary>
        private void PossibleAndroidDeviceModel_OnAddPossibleAndroidDevice(object sender, EventArgs e)
        {
            ControlExtensions.UIThread(this, () =>
            {
                var deviceInfoModel = MMApplicationModel.Instance.ZenvolixGlobalModel.DeviceInfoMonitorModel as DeviceInfoMonitorModel;
                // If the global monitor is not the concrete DeviceInfoMonitorModel, the cast gives
                // null and no prompt is shown.
                if (deviceInfoModel == null) { return; }
                if (deviceInfoModel.AndroidDevices.ItemCount == 0)
                {
                    ConnectInstance.Show(Zalsato.Zenvolix.Client.MobileMarketBLL.Entity.MobileConnState.ADBConnectFailReconnect);
                }
            });
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        /// <summary>
        /// 状态切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void taskDoingControl1_ChangeState(object sender, CommonEventArgs<TaskDoingControl.State> e)
        {
            // State.One shows the detailed task control and hides the image. Every other state
            // reverses this, so exactly one of the two is visible.
            if (e.Result == TaskDoingControl.State.One)
            {
                taskDoingControl1.Visible = true;
                taskDoingImg.Visible = false;
            }
            else
            {
                taskDoingControl1.Visible = false;
                taskDoingImg.Visible = true;
            }
        }

        /// <summary>
        /// The arrow is queued with BeginInvoke, so it runs on the form's thread after the current
        /// handler returns. Each call builds a fresh MM_Arrow bound to this form.
        /// </summary>
        private void ArrowAction()
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                MM_Arrow mm_arrow = new MM_Arrow(this);
                mm_arrow.Action();
            }));
        }

        /// <summary>
        /// 下载管理器添加资源集合的对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoingManagerModel_ChangeAddItem(object sender, CommonEventArgs<List<IDownloadModel>> e)
        {
            // For each batch added to the download queue, the arrow is played, progress is reset
            // to 0, and the progress and state events of every new resource are subscribed.
            ControlExtensions.UIThread(this, () =>
            {
                if (IsClose) { return; }
                ArrowAction();
                taskDoingControl1.Value = 0;
                foreach (IDownloadModel resource in e.Result)
                {
                    resource.ChangeProgressPercentage += new EventHandler<CommonEventArgs<int>>(o_ChangeProgressPercentage);
                    resource.ChangeModelState += new EventHandler<CommonEventArgs<CommonState>>(o_ChangeModelState);
                }
            });
        }

        /// <summary>
        /// 资源状态发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void o_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            // Handles state changes for both downloads and installs, because both add handlers
            // subscribe it. Only CommonState.Abort is acted on, and every other state leaves the
            // control as it is.
            ControlExtensions.UIThread(this, () =>
            {
                var iresour = sender as IZalsatoExtensionsAsynModel<CommonState, bool>;
                if (e.Result == CommonState.Abort)
                {
                    // SearchFalse runs first. If nothing is still downloading or installing, its
                    // "任务失败" text stays in place. Otherwise the lines below overwrite it with the
                    // next active item.
                    SearchFalse();
                    // The download queue is searched first. The install queue is consulted only
                    // when no download is in the Downloading state.
                    var iresourList = ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.GetAllItem().FindAll(item => item.ModelState == CommonState.Downloading);
                    if (iresourList.Count > 0)
                    {
                        var state = " 正在下载";
                        var resourceName = GetResourceName(iresourList[0]);
                        // Names longer than four characters are cut to four and followed by "...".
                        // For example, "Weather" becomes "Weat...", while a four-character name is
                        // kept unchanged. Every label in this file uses the same rule.
                        if (resourceName.Length > 4)
                        {
                            resourceName = resourceName.Substring(0, 4) + "...";
                        }
                        taskDoingControl1.TypeStr = resourceName + state;
                        // The progress value comes from sender, the resource whose state just
                        // changed. It does not come from the item now named in the label.
                        taskDoingControl1.Value = iresour.ProgressPercentage;
                    }
                    else
                    {
                        if (MobileModel != null)
                        {
                            var apkList = MobileModel.DoingManagerModel.GetAllItem().FindAll(item =>
                            {
                                var iresour2 = item as IZalsatoExtensionsAsynModel<CommonState, bool>;
                                // Install-queue items are plain objects, so any item that does not
                                // implement the async model interface is treated as not
                                // downloading.
                                return (iresour2 != null) && (iresour2.ModelState == CommonState.Downloading);
                            });
                            if (apkList.Count > 0)
                            {
                                var state = " 正在安装";
                                var resourceName = GetResourceName(apkList[0]);
                                if (resourceName.Length > 4)
                                {
                                    resourceName = resourceName.Substring(0, 4) + "...";
                                }
                                taskDoingControl1.TypeStr = resourceName + state;
                                taskDoingControl1.Value = iresour.ProgressPercentage;
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// 离开下载管理器的对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoingManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IDownloadModel>> e)
        {
            // Runs when items leave the download queue and chooses what the label names next. It
            // prefers the first remaining download, then the first item in the install queue. It
            // resets progress to 0 and checks for total failure.
            ControlExtensions.UIThread(this, () =>
            {
                if (IsClose) { return; }
                object irosur = null;
                string state = string.Empty;
                if (ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount == 0)
                {
                    // When both queues are empty, or MobileModel is null, the method returns
                    // before anything is changed. The label keeps its last text and SearchFalse is
                    // not run.
                    if (MobileModel == null)
                    {
                        return;
                    }
                    else if (MobileModel.DoingManagerModel.ItemCount != 0)
                    {
                        irosur = MobileModel.DoingManagerModel.GetAllItem()[0];
                        state = " 正在安装";
                    }else return;
                }
                else
                {
                    irosur = ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.GetAllItem()[0];
                    state = " 正在下载";
                }
                var resourceName = GetResourceName(irosur);
                if (resourceName.Length > 4)
                {
                    resourceName = resourceName.Substring(0, 4) + "...";
                }
                taskDoingControl1.TypeStr = resourceName + state;
                taskDoingControl1.Value = 0;
                SearchFalse();
            });
        }

        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void o_ChangeProgressPercentage(object sender, CommonEventArgs<int> e)
        {
            ControlExtensions.UIThread(this, () =>
            {
                if (IsClose) { return; }
                // && binds tighter than ||, so the label updates on every report when there is one
                // task, but only at multiples of 20 when there are several. For example, with
                // TaskCount 3 a report of 35 is skipped and a report of 40 is shown.
                if (e.Result % 20 == 0 && taskDoingControl1.TaskCount > 1 || taskDoingControl1.TaskCount == 1)
                {
                    var resourceName = GetResourceName(sender);
                    if (resourceName.Length > 4)
                    {
                        resourceName = resourceName.Substring(0, 4) + "...";
                    }
                    taskDoingControl1.TypeStr = resourceName + " 正在下载";
                    taskDoingControl1.Value = e.Result;
                }
            });
        }

        /// <summary>
        /// 资源下载管理器发生改变 正在下载的资源个数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoingManagerModel_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            // e.Result is the number of items now in the download queue. When it is exactly 1,
            // that single download is named right away, without waiting for its first progress
            // report.
            ControlExtensions.UIThread(this, () =>
            {
                if (IsClose) { return; }
                if (e.Result == 1)
                {
                    var iresour = ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.GetAllItem()[0];
                    var resourceName = GetResourceName(iresour);
                    if (resourceName.Length > 4)
                    {
                        resourceName = resourceName.Substring(0, 4) + "...";
                    }
                    taskDoingControl1.TypeStr = resourceName + " 正在下载";
                }
                // The count shown is downloads plus installs. For example, 2 downloads and 1
                // install give a TaskCount of 3, and without MobileModel only the 2 downloads are
                // counted.
                if (MobileModel != null)
                    taskDoingControl1.TaskCount = e.Result + MobileModel.DoingManagerModel.ItemCount;
                else
                    taskDoingControl1.TaskCount = e.Result;
                SearchFalse();
            });
        }

        /// <summary>
        /// MM下载管理器添加里面的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MMDoingManagerModel_ChangeAddItem(object sender, CommonEventArgs<List<IDisposable>> e)
        {
            // Handles additions to the install queue. ArrowAction runs before the MobileModel
            // check, so the arrow plays even when MobileModel is null.
            ControlExtensions.UIThread(this, () =>
            {
                if (IsClose) { return; }
                ArrowAction();
                if (MobileModel == null) return;
                foreach (var item in e.Result)
                {
                    // Items that do not implement the async model interface are skipped, so they
                    // never report progress or state to the label.
                    var iresour = item as IZalsatoExtensionsAsynModel<CommonState, bool>;
                    if (iresour != null)
                    {
                        iresour.ChangeProgressPercentage += new EventHandler<CommonEventArgs<int>>(iresour_ChangeProgressPercentage);
                        iresour.ChangeModelState += new EventHandler<CommonEventArgs<CommonState>>(o_ChangeModelState);
                    }
                }
            });
        }

        /// <summary>
        /// 进度更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void iresour_ChangeProgressPercentage(object sender, CommonEventArgs<int> e)
        {
            ControlExtensions.UIThread(this, () =>
            {
                if (IsClose) { return; }
                // Install progress is shown at multiples of 20 when several tasks are pending. It
                // is shown at every step once the download queue is empty, so an install does not
                // overwrite an active download's label on every report.
                if (e.Result % 20 == 0 && taskDoingControl1.TaskCount > 1 || ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount == 0)
                {
                    var resourceName = GetResourceName(sender);
                    if (resourceName.Length > 4)
                    {
                        resourceName = resourceName.Substring(0, 4) + "...";
                    }
                    taskDoingControl1.TypeStr = resourceName + " 正在安装";
                    taskDoingControl1.Value = e.Result;
                }
            });
        }

        /// <summary>
        /// MM安装完毕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MMDoingManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IDisposable>> e)
        {
            // Mirrors DoingManagerModel_ChangeRemoveItem with the priority reversed. The first
            // remaining install is named first, then the first download. If both queues are empty,
            // the label is left untouched.
            ControlExtensions.UIThread(this, () =>
            {
                if (IsClose) { return; }
                object irosur = null;
                string state = string.Empty;
                if (MobileModel == null) return;
                if (MobileModel.DoingManagerModel.ItemCount == 0)
                {
                    if (ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount != 0)
                    {
                        irosur = ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.GetAllItem()[0];
                        state = " 正在下载";
                    }else 
                        return;
                }
                else
                {
                    irosur = MobileModel.DoingManagerModel.GetAllItem()[0];
                    state = " 正在安装";
                }
                var resourceName = GetResourceName(irosur);
                if (resourceName.Length > 4)
                {
                    resourceName = resourceName.Substring(0, 4) + "...";
                }
                taskDoingControl1.TypeStr = resourceName + state;
                taskDoingControl1.Value = 0;
                SearchFalse();
            });
        }

        /// <summary>
        /// Keeps TaskCount as the install count from the event plus the current download count, and
        /// then checks whether everything has failed.
        /// </summary>
        private void MMDoingManagerModel_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            ControlExtensions.UIThread(this, () =>
            {
                if (IsClose) { return; }
                taskDoingControl1.TaskCount = e.Result + ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount;
                SearchFalse();
            });

        }

        /// <summary>
        /// Sets "任务失败" and zero progress only when every item in the download queue, and in the
        /// install queue if MobileModel exists, has aborted. For example, 2 aborted downloads with
        /// 1 install still running leave the label as it is.
        /// </summary>
        private void SearchFalse()
        {
            var iresourList = ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.GetAllItem().FindAll(item => item.ModelState == CommonState.Abort);
            if (MobileModel != null)
            {
                var apkList = MobileModel.DoingManagerModel.GetAllItem().FindAll(item =>
                {
                    var iresour2 = item as IZalsatoExtensionsAsynModel<CommonState, bool>;
                    return (iresour2 != null) && (iresour2.ModelState == CommonState.Abort);
                });
                // Requiring at least one aborted item stops two empty queues, where 0 equals 0,
                // from being reported as failed.
                if (iresourList.Count > 0 || apkList.Count > 0)
                {
                    if (ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.GetAllItem().Count == iresourList.Count &&
                        MobileModel.DoingManagerModel.GetAllItem().Count == apkList.Count)
                    {
                        taskDoingControl1.TypeStr = "任务失败";
                        taskDoingControl1.Value = 0;
                    }
                }
            }
            else
            {
                // Without an install queue, only the download queue is checked. The label changes
                // only when that queue is non-empty and all of its items have aborted.
                if (iresourList.Count == ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.GetAllItem().Count && iresourList.Count > 0)
                {
                    taskDoingControl1.TypeStr = " 任务失败";
                    taskDoingControl1.Value = 0;
                }
            }
        }

        private string _oldExceptionCode = "";



        /// <summary>
        /// Builds the parts of the form that need the loaded window. These are the menu state,
        /// screenshot init, the task manager form, event hooks, browser frame sizing, the offline
        /// or online panels and the pending-package sync.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            SetterMenuShow(ZenvolixGlobalModel.Instance.IsOffline);

            // ScreenshotModelCSharp is initialised on a separate thread so Load does not wait for
            // it. A new Thread is a foreground thread by default, so it keeps the process alive
            // until Init finishes.
            new Thread(() =>
            {
                ScreenshotModelCSharp.Instance.Init();
            }).Start();

            // MMTaskManagerForm is created here, not in the constructor, so it is null until Load
            // has run. The online branch below reads its TaskDoingPanelView.
            this.MMTaskManagerForm = new MMTaskManagerForm(this);
            this.Activated += new EventHandler(MainForm_Activated);
            pageDefault1.WebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(WebBrowser_DocumentCompleted);


            UpgradeModel.Instance.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(Instance_ZalsatoExecuteAsynCompleted);

            MMMainModel.Instance.UINoticeManagerModel.ChangeAddItem += new EventHandler<CommonEventArgs<List<UINoticeEntity>>>(UINoticeManagerModel_ChangeAddItem);

            MMMainModel.Instance.ChangeIsAdbConflict += new EventHandler<CommonEventArgs<bool>>(MMMainModel_ChangeIsAdbConflict);

            pageDefault1.SetFrame();
            // With a WebBrowser major version of 6, the browser is moved to (-2, -2) and grown by
            // 4 in width and height, so it extends 2 pixels past each edge of its original area.
            if (webBrowser1.Version.Major == 6)
            {
                webBrowser1.Location = new Point(-2, -2);
                webBrowser1.Width += 4;
                webBrowser1.Height += 4;
            }

            CaiyunResourceHistoryModel.Instance.InstallCaiyun += new EventHandler<CommonEventArgs<string>>(Instance_InstallCaiyun);

            pageMobileManager1.Init();
            
            #region 初始化离线面板
            // Offline mode puts the two offline package pages in the main panel's top-center slot
            // and initialises them as pages 1 and 2. Online mode instead connects an upload
            // presenter to the task panel and to this form as its message view.
            if (MMApplicationModel.Instance.IsOffline)
            {
                panelPagesMain.ChildTopCenterPanel = new Control[] { offPackagePage1, offPackagePage2 };
                offPackagePage1.Init(1);
                offPackagePage2.Init(2);
            }
            else
            {
                var offLineUpViewPresenter = new OffLineUpViewPresenter(ZenvolixGlobalModel.Instance.SyncServerDB, MMApplicationModel.Instance.OfflineDataUploadModel);
                offLineUpViewPresenter.TaskDoingPanelView = this.MMTaskManagerForm.TaskDoingPanelView;
                offLineUpViewPresenter.TaskShowMessageView = this;
            }
            #endregion

            // DoubleBuffered is a protected property of Control, so it can only be set on
            // panelMenu through reflection with the NonPublic and Instance flags. Double buffering
            // cuts flicker when the menu panel repaints.
            this.panelMenu.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.panelMenu, true, null);

            // Stored packages are sent to the server only when some exist and the app is online;
            // from the message loop, so that the upload's tip is made on this form's thread.
            if (ZenvolixGlobalModel.Instance.SyncServerDB.PackageCount > 0 && !ZenvolixGlobalModel.Instance.IsOffline)
            {
                this.BeginInvoke(new MethodInvoker(ZenvolixGlobalModel.Instance.SyncServerDB.SyncServer));
            }
        }

        #region 自助采播单
        /// <summary>
        /// A Caiyun install request installs the configured Caiyun APK by its Id, and the string
        /// carried by the event is not used.
        /// </summary>
        private void Instance_InstallCaiyun(object sender, CommonEventArgs<string> e)
        {
            Install(CaiyunResourceHistoryModel.Instance.CaiyunApkConfig.Id);
        }
        #endregion

        #region 通知消息

        private void UINoticeManagerModel_ChangeAddItem(object sender, CommonEventArgs<List<UINoticeEntity>> e)
        {
            ControlExtensions.UIThread(this, () =>
            {
                if (IsClose) { return; }
            });
        }
        #endregion

        /// <summary>
        /// 主窗体激活事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MainForm_Activated(object sender, EventArgs e)
        {
            // Whenever the main form is activated while the task manager is showing, the task
            // manager window is minimised, so the main form is not left behind it.
            if (TaskManagerIsShow)
            {
                MMTaskManagerForm.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// 设置菜单三个按钮是否显示
        /// </summary>
        /// <param name="isoffline"></param>
        private void SetterMenuShow(bool isoffline)
        {
            // In offline mode, password change, update check and exception report are disabled and
            // their text is greyed to RGB 191, 191, 191. In online mode the three items are simply
            // enabled.
            ControlExtensions.UIThread(this, () =>
            {
                this.修改密码toolStripMenuItem.Enabled = !isoffline;
                this.检查更新ToolStripMenuItem.Enabled = !isoffline;
                this.异常上报ToolStripMenuItem.Enabled = !isoffline;
                if (isoffline)
                {
                    this.修改密码toolStripMenuItem.ForeColor = Color.FromArgb(191, 191, 191);
                    this.检查更新ToolStripMenuItem.ForeColor = Color.FromArgb(191, 191, 191);
                    this.异常上报ToolStripMenuItem.ForeColor = Color.FromArgb(191, 191, 191);
                }
            });
        }
    }
}
