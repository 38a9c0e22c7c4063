/*
 * Turns events from the upgrade, device-connection, exception and phone models into changes on the
 * main form: the upgrade dialog, the connection-state window, the IMEI icon, error notices and
 * install summaries. Most handlers run their body through UIThread and return early once the form
 * is closing. MainForm_Shown subscribes the global handlers.
 * MobileManagerModel_ChangeCurrentMobileModel re-subscribes the per-phone handlers each time the
 * current phone changes. Its connect-completion handler sets IsConnectionCompleted, which the USB,
 * driver and offline-device handlers read so they stop showing connecting prompts. The upgrade
 * path stores a file path and flag on MMApplicationModel and closes the form after the modal
 * dialog returns.
 */
namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    using Zalsato.Zenvolix.Client.ZenvolixBase;
    using Zalsato.Zenvolix.Client.MobileMarketBLL;
    using Zalsato.Zenvolix.Client.Window;
    using Zalsato.Zenvolix.Client.Window.ControlBase;
    using Zalsato.Zenvolix.Client.Window.MMForms;
    using Zalsato.Zenvolix.Client.Window.MMNewUIControl;
    using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage;
    using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
    using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
    using Zalsato.Driver;
    using Zalsato.FrameworkBase;
    using Zalsato.Hardware;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// 新UI的MM应用程序主窗体
    /// </summary>
    public partial class MM_MainForm : MainFormBase, ITaskShowMessageView
    {
        #region ==更新==
        /// <summary>
        /// 升级状态改变
        /// </summary>
        private void Instance_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // The event can be raised off the UI thread, so UIThread runs the body on the form's
            // thread; every control and dialog call below depends on that.
            this.UIThread(delegate()
            {
                //关闭状态中
                if (this.IsClose)
                {
                    return;
                }
                //如果升级可用，表示不检查升级之后的错误，只要检查到了升级可用
                if (e.Exception == null)
                {
                    //UpgradeModel
                    UpgradeModel um = ZenvolixGlobalModel.Instance.UpgradeModel as UpgradeModel;
                    //升级模块升级存在
                    if (um.UpgradeConfigEntity != null)
                    {
                        //如果升级版本号一致，则不提示
                        if (um.UpgradeConfigEntity.Version == ZenvolixGlobalModel.Instance.CurrentVersion)
                        {
                            // An offered version equal to the running version shows nothing, even
                            // though the check itself succeeded.
                            return;
                        }

                        //如果本次升级就跳过吧
                        if (um.UpgradeConfigEntity.Frequency == "-1" && um.UpgradeConfigEntity.IsPerformOver == true)
                        {
                            // With Frequency "-1", the prompt is suppressed once IsPerformOver is
                            // true, so it appears only the first time. With any other Frequency
                            // value, the dialog is shown each time this handler reaches this
                            // point.
                            return;
                        }
                        //设置升级状态
                        um.SetPerformOverStatus();
                        MM_UpgradeForm form = new MM_UpgradeForm(um.UpgradeConfigEntity);
                        form.UpgradeNow += UpgradeForm_UpgradeNow;
                        // ShowDialog blocks until the dialog closes; UpgradeForm_UpgradeNow may
                        // set IsUpgrade during that time, and the check below reads it afterwards.
                        form.ShowDialog(this);
                        // Upgrade now: the main form closes once the dialog's loop has ended.
                        if (MMApplicationModel.Instance.IsUpgrade) this.Close();
                    }
                }
            });
        }

        void UpgradeForm_UpgradeNow(object sender, EventArgs e)
        {
            this.UIThread(delegate()
            {
                //关闭状态中
                if (this.IsClose)
                {
                    return;
                }
                UpgradeModel upgradeModel = ZenvolixGlobalModel.Instance.UpgradeModel as UpgradeModel;
                // While the upgrade model's state is Required, the user is only told to wait.
                // IsUpgrade stays false and the dialog stays open, so the main form does not
                // close.
                if (ZenvolixGlobalModel.Instance.UpgradeModel.ModelState == CommonState.Required)
                {
                    MMMsg.Show("客户端正在升级，请稍后...", "升级");
                    return;
                }
                // The main form only records the upgrade file and flag; closing the form hands
                // control to whatever reads these values after exit. Only the modal upgrade window
                // closes here: under Mono a window that it disables ignores Close, and a main form
                // closed inside the dialog's loop leaves the program's loop running; the main form
                // closes when ShowDialog has returned.
                MMApplicationModel.Instance.UpgradeExe = upgradeModel.UpgradeFilePath;
                MMApplicationModel.Instance.IsUpgrade = true;
                ((Form)sender).Close();
            });
        }

        #endregion

        #region ==启动后==
        /// <summary>
        /// 如果程序启动后
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // LocalIP is taken from the global config before anything else runs on first display.
            LocalIP = ZenvolixGlobalModel.Instance.ConfigData.Ip;
            // Setting ObjectForScripting to this form lets script in the default page's browser
            // call the form's public members.
            pageDefault1.WebBrowser.ObjectForScripting = this;
            //6、执行显示的按钮点击事件
            this.btnDefault_Click(sender, e);
            //7、显示的账户
            SetUserName(MMApplicationModel.Instance.ZenvolixGlobalModel.LoginModel.UserName);
            //当前版本
            NowVersion = String.Format(MMApplicationModel.Instance.ZenvolixGlobalModel.Globalization.GetString("Main_Version"),
                MMApplicationModel.Instance.ZenvolixGlobalModel.DisplayCurrentVersion);
            // These subscriptions are made in the Shown handler, which WinForms raises on the
            // form's first display. Handlers for the connection menu, phone switching, install
            // counters and global exceptions are attached here.
            this.cmenuConn.MobileConnection += new EventHandler(cmenuConn_MobileConnection);
            this.cmenuConn.MobileDisConnection += new EventHandler(cmenuConn_MobileDisConnection);
            MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.ChangeCurrentMobileModel += new EventHandler<CommonEventArgs<IMobileModel>>(MobileManagerModel_ChangeCurrentMobileModel);
            MMMainModel.Instance.ClientInstallInfoModel.ChangeDownloadCount += new EventHandler<CommonEventArgs<int>>(ClientInstallInfoModel_ChangeDownloadCount);
            MMMainModel.Instance.ClientInstallInfoModel.ChangeQuotaCount += new EventHandler<CommonEventArgs<long>>(ClientInstallInfoModel_ChangeQuotaCount);
            MMMainModel.Instance.ClientInstallInfoModel.ChangeUserCount += new EventHandler<CommonEventArgs<int>>(ClientInstallInfoModel_ChangeUserCount);
            ZalsatoGlobalModel.Instance.ZalsatoExceptionManagerModel.ChangeAddItem += new EventHandler<CommonEventArgs<List<ZalsatoException>>>(ZalsatoExceptionManagerModel_ChangeAddItem);
            // Calling Show and then Hide at once creates the task window without leaving it on
            // screen. TaskManagerIsShow is then forced to false.
            if (TaskManagerIsShow == false)
            {
                //加载圆圈
                this.MMTaskManagerForm.Show();
                this.MMTaskManagerForm.Hide();

            }
            //连接窗体
            ConnectInstance.Show();
            // The connection window gets the same Show/Hide treatment, so later
            // ConnectInstance.Show calls find it already created.
            ConnectInstance.Hide();

            TaskManagerIsShow = false;
            // Starts the asynchronous experience-rank work; its results are handled outside this
            // file.
            MMMainModel.Instance.MMExperienceRankModel.ZalsatoExecuteAsyn();
            ZenvolixGlobalModel.Instance.DeviceInfoMonitorModel.FormActive += new EventHandler(DeviceInfoMonitorModel_FormActive);
            #region == 执行离线登录 ==
            // Offline login runs last, after every subscription above, so any model changes it
            // triggers reach those handlers.
            this.OfflineLogin();
            #endregion
        }

        private void Instance_OnAndroidUsbDeviceChanged(object sender, ListElementChangedEventArgs<IUsbDevice> e)
        {
            // An added USB device shows the Connecting state only if no phone is managed and no
            // connection has completed. A removed device always hides the connection window.
            this.UIThread(delegate()
            {
                //如果是添加设备
                if (e.ChangeType == EnumChangeType.Add)
                {
                    //如果当前设备已连上了就退出
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount > 0)
                    {
                        return;
                    }
                    //如果已连上连接操作
                    if (IsConnectionCompleted)
                    {
                        return;
                    }
                    ConnectInstance.Show(Client.MobileMarketBLL.Entity.MobileConnState.Connecting);
                    return;
                }
                if (e.ChangeType == EnumChangeType.Remove)
                {
                    ConnectInstance.Hide();
                }
            });
        }

        private void Instance_OnAndroidDeviceChanged(object sender, ListElementChangedEventArgs<Android.IAndroidDevice> e)
        {
            // Only removals matter here; an added Android device leaves the connection window as
            // it is.
            this.UIThread(delegate()
            {
                //如果是删除设备
                if (e.ChangeType == EnumChangeType.Remove)
                {
                    ConnectInstance.Hide();
                }
            });
        }

        private void MMMainModel_ChangeIsAdbConflict(object sender, Zalsato.FrameworkBase.CommonEventArgs<bool> e)
        {
        }

        private void Instance_OnAdbPortListenStatusChanged(object sender, ValueChangedEventArgs<Zalsato.Android.Adb.AdbPortListenStatus> e)
        {

        }

        private void DeviceInfoMonitorModel_ChangeAddOfflineDevices(object sender, Zalsato.FrameworkBase.CommonEventArgs<List<Client.ZenvolixBase.MobileDeviceInfo>> e)
        {
            // Devices reported offline show the NeedPhoneAuthorize state unless a connection has
            // already completed.
            this.UIThread(delegate()
            {
                //如果已连上连接操作
                if (IsConnectionCompleted)
                {
                    return;
                }
                //连接窗体
                ConnectInstance.Show(Client.MobileMarketBLL.Entity.MobileConnState.NeedPhoneAuthorize);
            });
        }

        private void MMMainModel_OnUsbDeviceChanged(object sender, ListElementChangedEventArgs<IUsbDevice> e)
        {
            
        }

        private void MMMainModel_OnPossibleAndroidDeviceChanged(object sender, ListElementChangedEventArgs<IUsbDevice> e)
        {

        }

        private void MMMainModel_OnDriverInstallStatusChanged(object sender, DriverInstallEventArgs e)
        {
            // Maps driver install status to a connection-window state: Installing to
            // DriverInstalling, Installed to StartingMonitor, Failure to DriverInstalledFailure.
            // Any other status changes nothing. All of this is skipped once a connection has
            // completed.
            this.UIThread(delegate()
            {
                //如果已连上连接操作
                if (IsConnectionCompleted)
                {
                    return;
                }
                //是否正在安装
                if (e.InstallStatus == EnumDriverInstallStatus.Installing)
                {
                    ConnectInstance.Show(Client.MobileMarketBLL.Entity.MobileConnState.DriverInstalling);
                    return;
                }
                //如果是安装成功
                if (e.InstallStatus == EnumDriverInstallStatus.Installed)
                {
                    ConnectInstance.Show(Client.MobileMarketBLL.Entity.MobileConnState.StartingMonitor);
                    return;
                }
                if (e.InstallStatus == EnumDriverInstallStatus.Failure)
                {
                    ConnectInstance.Show(Client.MobileMarketBLL.Entity.MobileConnState.DriverInstalledFailure);
                }
            });
        }

        void DeviceInfoMonitorModel_FormActive(object sender, EventArgs e)
        {
            // Brings the main form to the front when the device monitor asks for it, unless the
            // form is closing.
            this.UIThread(delegate()
            {
                //关闭状态中
                if (this.IsClose)
                {
                    return;
                }
                this.Activate();
            });
        }

        /// <summary>
        /// 清除最后的错误
        /// </summary>
        private void ClearExceptionCode()
        {
            // With the stored code cleared, the next exception is shown even if its code matches
            // the last one displayed.
            _oldExceptionCode = String.Empty;
        }

        void ZalsatoExceptionManagerModel_ChangeAddItem(object sender, CommonEventArgs<List<ZalsatoException>> e)
        {
            // Only the first exception in the list is used. Consecutive repeats of the same code
            // are suppressed: codes A, A, B, A show notices for A, B, A.
            this.UIThread(delegate()
            {
                //关闭状态中
                if (this.IsClose)
                {
                    return;
                }
                //内容为空的
                if (e.Result.Count == 0)
                {
                    return;
                }
                //如果重复的错误，不再显示
                if (_oldExceptionCode == e.Result[0].ExceptionCode)
                {
                    return;
                }
                //==提示框类型==
                NoticeType type = NoticeType.Success;
                if (e.Result[0].ZalsatoExceptionLevel == ZalsatoExceptionLevel.Error)
                {
                    type = NoticeType.Failure;
                }
                // The code is recorded before the notice is shown, so the same code arriving while
                // the notice is up is already suppressed.
                _oldExceptionCode = e.Result[0].ExceptionCode;
                //显示错误
                MMMsg.Show(this, type, MMApplicationModel.Instance.ZenvolixGlobalModel.Globalization.GetString(e.Result[0].ExceptionCode), "提示");
            });
        }
        #endregion

        /// <summary>
        /// 手机连接管理器　当前手机改变
        /// </summary>
        /// <param name="sender">主题</param>
        /// <param name="e">参数</param>
        private void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            // The log line is written on the raising thread, before the switch to the UI thread.
            ZalsatoGlobalModel.Instance.Logger.WriteDebugLog("MobileManagerModel_ChangeCurrentMobileModel");
            this.UIThread(delegate()
            {
                //关闭状态中
                if (this.IsClose)
                {
                    return;
                }
                //==隐藏连接==
                this.HideConn();
                //如果是断开连接，重置任务数
                if (this.MobileModel != null && e.Result == null)
                {
                    this.taskDoingControl1.TaskCount = ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount;
                }
                // Set to true on every phone change, including disconnects.
                MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer = true;
                // The cast uses as, so a result that is not an MMMobileModel becomes null and is
                // handled as a removal.
                MobileModel = e.Result as MMMobileModel;
                //如果是删除，重置
                if (MobileModel == null)
                {
                    //如果连接的是空的
                    InfoReset();
                    // When no phone remains, InfoReset clears the display and no per-phone wiring
                    // is done.
                    return;
                }
                //如果连接的不是空的
                //==连接管理窗体==
                ConnectInstance.Hide();
                //==手机任务改变==
                if (this.MobileModel != null)
                {
                    // These removals run on the phone just assigned. Followed by the additions,
                    // they leave exactly one subscription of each handler on that phone if the
                    // same phone is reported again.
                    this.MobileModel.DoingManagerModel.ChangeRemoveItem -= new EventHandler<CommonEventArgs<List<IDisposable>>>(MMDoingManagerModel_ChangeRemoveItem);
                    this.MobileModel.DoingManagerModel.ChangeItemCount -= new EventHandler<CommonEventArgs<int>>(MMDoingManagerModel_ChangeItemCount);
                    this.MobileModel.DoingManagerModel.ChangeAddItem -= new EventHandler<CommonEventArgs<List<IDisposable>>>(MMDoingManagerModel_ChangeAddItem);
                }
                this.MobileModel.DoingManagerModel.ChangeRemoveItem += new EventHandler<CommonEventArgs<List<IDisposable>>>(MMDoingManagerModel_ChangeRemoveItem);
                this.MobileModel.DoingManagerModel.ChangeItemCount += new EventHandler<CommonEventArgs<int>>(MMDoingManagerModel_ChangeItemCount);
                this.MobileModel.DoingManagerModel.ChangeAddItem += new EventHandler<CommonEventArgs<List<IDisposable>>>(MMDoingManagerModel_ChangeAddItem);
                //如果连接了多台手机，则重置所有内容
                if (MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.ItemCount > 1)
                {
                    // With more than one managed phone, the display is reset even though a current
                    // phone exists.
                    InfoReset();
                }

                //这个事件需要先进行删除事件
                ((MobileModel)MobileModel).MobileAppInfoModel.MyAppInfoModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<List<AppInfo>>>(MyAppInfoModel_ZalsatoExecuteAsynCompleted);
                this.MobileModel.MMobileConnectModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(MMobileConnectModel_ZalsatoExecuteAsynCompleted);

                this.MobileModel.ShowTotalResourceModel -= new EventHandler<CommonEventArgs<List<IResourceModel>>>(MobileModel_ShowTotalResourceModel);
                this.MobileModel.SocketModel.OnDisconnect -= new EventHandler(SocketModel_OnDisconnect);
                this.MobileModel.ChangeIsImeiSuccess -= new EventHandler<CommonEventArgs<bool>>(MMMobileDeviceInfo_ChangeIMEISuccess);
                ((MobileDeviceInfo)this.MobileModel.MMMobileDeviceInfo).ChangeIMEI -= new EventHandler<CommonEventArgs<string>>(MMMobileDeviceInfo_ChangeIMEI);


                //==手机连接==
                this.MobileModel.MMobileConnectModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(MMobileConnectModel_ZalsatoExecuteAsynCompleted);
                //应用改变事件
                ((MobileModel)MobileModel).MobileAppInfoModel.MyAppInfoModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<List<AppInfo>>>(MyAppInfoModel_ZalsatoExecuteAsynCompleted);

                // Each remove-then-add pair keeps the resource-summary, socket-disconnect and IMEI
                // handlers subscribed once on the current phone.
                this.MobileModel.ShowTotalResourceModel += new EventHandler<CommonEventArgs<List<IResourceModel>>>(MobileModel_ShowTotalResourceModel);
                ((MobileModel)MobileModel).SocketModel.OnDisconnect += new EventHandler(SocketModel_OnDisconnect);
                this.MobileModel.ChangeIsImeiSuccess += new EventHandler<CommonEventArgs<bool>>(MMMobileDeviceInfo_ChangeIMEISuccess);
                //IMEI的改变
                ((MobileDeviceInfo)this.MobileModel.MMMobileDeviceInfo).ChangeIMEI += new EventHandler<CommonEventArgs<string>>(MMMobileDeviceInfo_ChangeIMEI);
                //==连接信息==
                this.btnMobileConn.BtnText = MobileModel.MobileName;
                // The button text is updated again whenever the phone reports a new name; this
                // handler is a lambda with no matching removal.
                this.MobileModel.ChangeMobileName += (o, args) =>
                    {
                        btnMobileConn.BtnText = MobileModel.MobileName;
                    };
                
                //==菜单==
                this.cmenuConn.MobileConn = true;

                // The form is activated before ShowHasConn positions the connection popup under
                // the connect button.
                this.Activate();
                this.ShowHasConn();
                
                //IMEI的
                picIMEI.Visible = true;
                // An empty or null IMEI on the device info shows the failure icon; any other value
                // shows the success icon.
                picIMEIChild.Image = string.IsNullOrEmpty(((MobileDeviceInfo)MobileModel.MMMobileDeviceInfo).IMEI) ? Client.MobileMarketNewUI.Properties.Resources.Png_BtnConn_IMEIFailure_16_17 : Client.MobileMarketNewUI.Properties.Resources.Png_BtnConn_IMEISuccess_16_17;
                
                // A USB connection uses the plain mobile background; every other connect type uses
                // the Wi-Fi background.
                this.btnMobileConn.Background = ((MobileModel)MobileModel).MobileConnectType == ZenvolixBase.MobileConnectType.Usb ? Window.Properties.Resources.Png_Btn_Top_Mobile : Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Top_Mobile_Wifi;
                //关闭Wifi连接窗体
                WifiPageUntities.Instance.CloseWifiForm();

                // The asynchronous connect starts only when the state is neither Completed nor
                // Required, so a finished or already requested connect is not started again.
                if (MobileModel.MMobileConnectModel.ModelState != CommonState.Completed &&
                    MobileModel.MMobileConnectModel.ModelState != CommonState.Required)
                {
                    MobileModel.MMobileConnectModel.ZalsatoExecuteAsyn();
                }
            });
        }

        void MMMobileDeviceInfo_ChangeIMEI(object sender, CommonEventArgs<string> e)
        {
            this.UIThread(() =>
            {
                // Re-evaluates the icon from the IMEI string itself, with the same empty test used
                // when a phone is attached.
                picIMEIChild.Image = string.IsNullOrEmpty(((MobileDeviceInfo)MobileModel.MMMobileDeviceInfo).IMEI) ? Properties.Resources.Png_BtnConn_IMEIFailure_16_17 : Client.MobileMarketNewUI.Properties.Resources.Png_BtnConn_IMEISuccess_16_17;
            });
        }

        void MMMobileDeviceInfo_ChangeIMEISuccess(object sender, CommonEventArgs<bool> e)
        {
            // Here the icon follows the event's bool rather than the IMEI string: true gives the
            // success image, anything else the failure image.
            this.UIThread(
                delegate()
                {
                    //==IMEI取得==
                    picIMEIChild.Image = (e.Result == true) ? Client.MobileMarketNewUI.Properties.Resources.Png_BtnConn_IMEISuccess_16_17 : Client.MobileMarketNewUI.Properties.Resources.Png_BtnConn_IMEIFailure_16_17;
                }
            );
        }

        private void HideConn()
        {
            //==将连接窗体销毁==
            try
            {
                // Any exception from Dispose is swallowed, including the one raised when
                // ConnCompletedForm is still null before ShowHasConn has ever run.
                ConnCompletedForm.Dispose();
            }
            catch
            { 
            }
        }

        private MMMsgBox_Socket MMMsgBox_Socket { get; set; }
        private void MMMsgBox_SocketShow()
        {
            // A previous socket message box is torn down before a new one is made; errors during
            // teardown are ignored.
            if (MMMsgBox_Socket != null)
            {
                try
                {
                    MMMsgBox_Socket.Dispose();
                    MMMsgBox_Socket.Close();
                }
                catch
                { 
                }
            }

            //隐藏连接提示
            ConnectInstance.Hide();
            MMMsgBox_Socket = new MMMsgBox_Socket();
            // Shown modally, so this call blocks the UI-thread delegate that invoked it until the
            // box closes.
            MMMsgBox_Socket.ShowDialog(this);
        }

        void SocketModel_OnDisconnect(object sender, EventArgs e)
        {
            // Reacts only while at least one phone is managed. A current ADB conflict shows the
            // socket box at once. Otherwise the box is shown only if a conflict was recorded less
            // than 10 seconds ago.
            this.UIThread(delegate()
            {
                //状态中时
                if (MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.ItemCount > 0)
                {
                    if (MMMainModel.Instance.IsAdbConflict)
                    {
                        MMMsgBox_SocketShow();
                        return;
                    }
                    if (MMMainModel.Instance.ConflictADBTicks != 0)
                    {
                        //如果连接的Ticks
                        long ticks = DateTime.Now.Ticks - MMMainModel.Instance.ConflictADBTicks;
                        // Ticks are 100 ns units. A conflict recorded 3 s ago gives 30,000,000
                        // ticks, so TotalSeconds is 3 and the box is shown; 12 s ago shows
                        // nothing. A stored value of 0 means no conflict time and skips the check.
                        TimeSpan ts = new TimeSpan(ticks);
                        if (ts.TotalSeconds < 10)
                        {
                            MMMsgBox_SocketShow();
                        }

                    }
                }
            });
        }

        private ConnCompletedForm ConnCompletedForm { get; set; }
        /// <summary>
        /// 显示连接
        /// </summary>
        private void ShowHasConn()
        {
            // A new popup is created on every call, with this form as owner. It is placed at the
            // button's screen position shifted down by the button height plus 4 px: a button at
            // (100,20) with height 30 puts it at (100,54).
            ConnCompletedForm = new ConnCompletedForm(this);
            Point point = btnMobileConn.PointToScreen(Point.Empty);
            ConnCompletedForm.Location = new System.Drawing.Point(point.X, point.Y + btnMobileConn.Height + 4);
            ConnCompletedForm.Show(this);
        }

        void MobileModel_ShowTotalResourceModel(object sender, CommonEventArgs<List<IResourceModel>> e)
        {
            this.UIThread(
                delegate()
                {
                    //关闭状态中
                    if (this.IsClose)
                    {
                        return;
                    }
                    //本次任务应用数
                    string taskResultMsg = "您本次共安装了{0}个应用,其中成功{1}个,失败{2}个。欢迎您再次使用！";

                    // Every resource counts toward the total. Completed ones count as successes
                    // and any other state counts as a failure: five items with three Completed
                    // give 5, 3 and 2.
                    IEnumerable<IResourceModel> resModels = e.Result;
                    //有一个应用安装成功吧
                    int AryCount = 0, successCount = 0, failedCount = 0;
                    foreach (IResourceModel resModel in resModels)
                    {
                        AryCount++;
                        if (resModel.ModelState == CommonState.Completed)
                        {
                            successCount++;
                        }
                        else
                        {
                            failedCount++;
                        }
                    }
                    // An empty result list shows no message.
                    if (AryCount > 0)
                    {
                        taskResultMsg = String.Format(taskResultMsg,
                            AryCount,
                            successCount,
                            failedCount
                        );
                        MMMsg.Show(this, NoticeType.Success,
                            taskResultMsg, "提示", true
                        );
                    }
                });
        }

        private void MMobileConnectModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(delegate()
            {
                //关闭状态中
                if (this.IsClose)
                {
                    return;
                }
                // The flag is cleared first, so a failed connect leaves IsConnectionCompleted
                // false and the prompt handlers above become active again.
                IsConnectionCompleted = false;
                //如果连接失败了
                if (e.Exception != null)
                {
                    // The failure text is looked up by the exception code in the globalization
                    // strings, and the notice closes on its own.
                    MMMsg.Show(this, NoticeType.Failure, MMApplicationModel.Instance.ZenvolixGlobalModel.Globalization.GetString(e.Exception.ExceptionCode), "连接失败", new MMsgEnum { AutoClose = true });
                }else{
                    IsConnectionCompleted = true;
                    if (MobileModel != null)
                    {
                        picIMEIChild.Image = string.IsNullOrEmpty(((MobileDeviceInfo)MobileModel.MMMobileDeviceInfo).IMEI) ? Client.MobileMarketNewUI.Properties.Resources.Png_BtnConn_IMEIFailure_16_17 : Client.MobileMarketNewUI.Properties.Resources.Png_BtnConn_IMEISuccess_16_17;
                    }
                    else
                    {
                        // With no current phone after a successful connect, the IMEI icon is
                        // cleared instead of showing either state.
                        picIMEIChild.Image = null;
                    }
                }
            }
            );
        }

        private void MyAppInfoModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<List<AppInfo>> e)
        {
        }
    }
}
