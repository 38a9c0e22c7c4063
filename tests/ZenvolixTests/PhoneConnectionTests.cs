/*
 * Drives the phone connection end to end on one STA thread. Each test builds a PhoneBench, which
 * points AndroidManager at temporary phone folders and turns the models' events into
 * connect-window states. A test then writes phone folders, starts the monitor or opens the Wi-Fi
 * page, and waits until the expected state is recorded. The bench's States list keeps every shown
 * state in order, and the tests compare it with expected sequences. Disposing the bench deletes
 * the phone folders, waits until the models drop the phones, stops the monitor, unhooks the events
 * and removes the temporary folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalsato.Android;
using Zalsato.Driver;
using Zalsato.FrameworkBase;
using Zalsato.Hardware;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace ZenvolixTests
{
    /// <summary>
    /// Phone connection on the virtual phones: USB plug and unplug, Wi-Fi through the QR code's
    /// port, the debug-bridge conflict, and the error paths.
    /// </summary>
    public class PhoneConnectionTests
    {
        private static MobileManagerModel Mobiles
        {
            get { return ZenvolixGlobalModel.Instance.MobileManagerModel; }
        }

        [Fact]
        public void PluggedPhoneConnectsAndUnplugDisconnects()
        {
            UiThread.Run(() =>
            {
                using (PhoneBench bench = new PhoneBench())
                {
                    // Passing no extra attributes gives a phone that installs its driver and
                    // connects normally. The folder it returns is deleted later to unplug the
                    // phone.
                    string folder = bench.AddPhone("ZVX0001", "");
                    AndroidManager.Instance.StartMonitor(IntPtr.Zero);
                    Assert.True(UiTestHelper.PumpUntil(() => bench.States.Contains(MobileConnState.Connected)));

                    // The order comes from the bench's handlers. Installing maps to
                    // DriverInstalling and Installed to StartingMonitor. A USB add while no phone
                    // is managed gives Connecting, and the finished connect model gives Connected.
                    Assert.Equal(new[] { MobileConnState.DriverInstalling, MobileConnState.StartingMonitor, MobileConnState.Connecting, MobileConnState.Connected }, bench.States.ToArray());
                    MMMobileModel phone = (MMMobileModel)Mobiles.CurrentMobileModel;
                    Assert.Equal("Virtual ZVX0001", phone.MMMobileDeviceInfo.Model);
                    // The IMEI is "86" plus the serial, as AddPhone writes it into device.xml.
                    Assert.Equal("86ZVX0001", phone.MMMobileDeviceInfo.IMEI);
                    Assert.Equal(MobileConnectType.Usb, phone.MobileConnectType);
                    // The bench's Connect sets the panel message to include the model and IMEI,
                    // and it opens the ConnCompletedForm checked on the next lines.
                    Assert.Contains("86ZVX0001", UiTestHelper.Field<MobileConnNormal>(ConnectInstance.GetInstance(), "mobileConnNormal1").Msg);
                    Assert.True(ConnectInstance.GetInstance().Visible);
                    Assert.Contains(Application.OpenForms.ToList(), form => form is ConnCompletedForm);

                    bool disconnected = false;
                    // Subscribed before the folder is deleted, so the disconnect raised by the
                    // unplug is not missed.
                    phone.SocketModel.OnDisconnect += (sender, e) => disconnected = true;
                    Directory.Delete(folder, true);
                    // A USB remove hides the connect window, and a null current phone also hides
                    // it through the bench's Connect.
                    Assert.True(UiTestHelper.PumpUntil(() => Mobiles.CurrentMobileModel == null && !ConnectInstance.GetInstance().Visible));
                    Assert.True(disconnected);
                    Assert.Equal(0, Mobiles.ItemCount);
                }
            });
        }

        [Fact]
        public void WifiPhoneConnectsThroughTheCodesPort()
        {
            UiThread.Run(() =>
            {
                using (PhoneBench bench = new PhoneBench())
                using (VirtualPhoneAgent agent = new VirtualPhoneAgent(bench.AddPhone("ZVXW01", "", bench.Root)))
                {
                    // With the Null state, the window shows no connection stage yet, and the Wi-Fi
                    // link is clicked from it.
                    ConnectInstance.Show(MobileConnState.Null);
                    // Registered before the click that opens the IP-choosing form, so the form is
                    // answered with its OK button once it appears.
                    UiTestHelper.WhenOpen<WifiChooseIpForm>(form => UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK")));
                    ClickLink(UiTestHelper.Field<LinkLabel>(ConnectInstance.GetInstance(), "btnConnWIFI"));
                    MM_WifiConnectForm wifiForm = (MM_WifiConnectForm)Application.OpenForms.ToList().Find(form => form is MM_WifiConnectForm);
                    WifiPage1_Normal page = UiTestHelper.Field<WifiPage1_Normal>(UiTestHelper.Field<WifiPageManager>(wifiForm, "wifiPageManager1"), "wifiPage1_Normal1");
                    string code = WifiPageUntities.Instance.ConnStr;

                    Assert.False(ConnectInstance.GetInstance().Visible);
                    Assert.NotNull(UiTestHelper.Field<PictureBox>(page, "picQREncode").Image);
                    // The code must carry the chosen PC address and the port the Wi-Fi monitor
                    // listens on, which the agent uses to reach the program.
                    Assert.Contains("pcip=" + WifiPageUntities.Instance.HasChooseIp + "&pcport=" + ZenvolixGlobalModel.Instance.WifiDeviceInfoMonitorModel.Port, code);
                    agent.Connect(code);
                    // The Wi-Fi form is disposed because the bench's completion handler calls
                    // CloseWifiForm once the phone is connected.
                    Assert.True(UiTestHelper.PumpUntil(() => bench.States.Contains(MobileConnState.Connected) && wifiForm.IsDisposed));

                    MMMobileModel phone = (MMMobileModel)Mobiles.CurrentMobileModel;
                    Assert.Equal(MobileConnectType.WIFI, phone.MobileConnectType);
                    Assert.Equal("86ZVXW01", phone.MMMobileDeviceInfo.IMEI);
                    // The app list arrives separately from the connection, so the test waits for a
                    // result before reading it. Entry 0 is the first app written to apps.xml.
                    Assert.True(UiTestHelper.PumpUntil(() => phone.MobileAppInfoModel.MyAppInfoModel.Result != null));
                    Assert.Equal("com.example.notes", phone.MobileAppInfoModel.MyAppInfoModel.Result[0].packageName);
                    phone.SocketModel.Close();
                    // The count is checked right after Close with no waiting, so closing the
                    // socket removes the phone at once.
                    Assert.Equal(0, Mobiles.ItemCount);
                }
            });
        }

        [Fact]
        public void ConflictingProgramIsClosedAndTheConnectionGoesOn()
        {
            UiThread.Run(() =>
            {
                using (PhoneBench bench = new PhoneBench())
                {
                    // Taking the process id modulo 100000 keeps the name short and different
                    // between test runs; for example, id 1234567 gives "zvxadb34567".
                    string name = "zvxadb" + (Process.GetCurrentProcess().Id % 100000);
                    string program = Path.Combine(bench.Root, name);
                    // A copy of /bin/sleep under the chosen name gives a real process with that
                    // name, which runs for 60 seconds unless it is ended.
                    File.Copy("/bin/sleep", program);
                    Process conflicting = Process.Start(new ProcessStartInfo(program, "60") { UseShellExecute = false });
                    try
                    {
                        // The manager looks for processes with this name when it checks for a
                        // debug-bridge conflict.
                        AndroidManager.ConflictProcessName = name;
                        bench.AddPhone("ZVX0002", "");
                        string notice = null;
                        UiTestHelper.WhenOpen<MMAdbConflictForm>(form =>
                        {
                            notice = UiTestHelper.Field<Label>(form, "lblInfo").Text;
                            UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK"));
                        });
                        AndroidManager.Instance.StartMonitor(IntPtr.Zero);
                        Assert.True(UiTestHelper.PumpUntil(() => bench.States.Contains(MobileConnState.Connected)));

                        // Connecting must have ended the conflicting process, so it exits within a
                        // second after Connected is recorded.
                        Assert.True(conflicting.WaitForExit(1000));
                        // Only the first eight characters are checked; for example, "zvxadb34" for
                        // "zvxadb34567".
                        Assert.Contains(name.Substring(0, 8), notice);
                        Assert.Equal(name, MMMainModel.Instance.CurrentADBProcessName);
                        Assert.False(MMMainModel.Instance.IsAdbConflict);
                        Assert.Equal("86ZVX0002", ((MMMobileModel)Mobiles.CurrentMobileModel).MMMobileDeviceInfo.IMEI);
                    }
                    finally
                    {
                        // A failed assertion would otherwise leave the copied program running for
                        // its full 60 seconds.
                        if (!conflicting.HasExited)
                        {
                            conflicting.Kill();
                        }
                    }
                }
            });
        }

        [Fact]
        public void PhoneRefusingAuthorisationIsAskedForIt()
        {
            UiThread.Run(() =>
            {
                using (PhoneBench bench = new PhoneBench())
                {
                    // The leading space is needed because the attributes are appended after
                    // battery="80" in device.xml, giving battery="80" authorize="refuse".
                    bench.AddPhone("ZVX0003", " authorize=\"refuse\"");
                    AndroidManager.Instance.StartMonitor(IntPtr.Zero);
                    // The bench maps the offline-devices event to NeedPhoneAuthorize.
                    Assert.True(UiTestHelper.PumpUntil(() => bench.States.Contains(MobileConnState.NeedPhoneAuthorize)));

                    Assert.Equal(MobileConnState.NeedPhoneAuthorize, ConnectInstance.GetInstance().GetMobileConnState());
                    Assert.Equal(0, Mobiles.ItemCount);
                }
            });
        }

        [Fact]
        public void FailedDriverInstallShowsTheDriverPage()
        {
            UiThread.Run(() =>
            {
                using (PhoneBench bench = new PhoneBench())
                {
                    // Any install status other than Installing or Installed maps to
                    // DriverInstalledFailure in the bench's driver handler.
                    bench.AddPhone("ZVX0004", " driver=\"fail\"");
                    AndroidManager.Instance.StartMonitor(IntPtr.Zero);
                    Assert.True(UiTestHelper.PumpUntil(() => bench.States.Contains(MobileConnState.DriverInstalledFailure)));

                    // Exactly two states are recorded: after the failure no StartingMonitor or
                    // Connecting appears.
                    Assert.Equal(new[] { MobileConnState.DriverInstalling, MobileConnState.DriverInstalledFailure }, bench.States.ToArray());
                    MobileConnNormal panel = UiTestHelper.Field<MobileConnNormal>(ConnectInstance.GetInstance(), "mobileConnNormal1");
                    Assert.True(UiTestHelper.Field<ConnPage2_InstallDrive>(panel, "connPage2").Visible);
                    Assert.Empty(AndroidManager.Instance.GetDevices());
                    Assert.Equal(0, Mobiles.ItemCount);
                }
            });
        }

        [Fact]
        public void WifiCodeExpiresWhenNoPhoneConnects()
        {
            UiThread.Run(() =>
            {
                WifiDeviceInfoMonitorModel monitor = ZenvolixGlobalModel.Instance.WifiDeviceInfoMonitorModel;
                // The monitor is shared by every test, so the short 300 ms timeout is put back to
                // two minutes in the finally block.
                monitor.ListenTimeout = TimeSpan.FromMilliseconds(300);
                try
                {
                    using (PhoneBench bench = new PhoneBench())
                    using (VirtualPhoneAgent agent = new VirtualPhoneAgent(bench.AddPhone("ZVXW02", "", bench.Root)))
                    {
                        UiTestHelper.WhenOpen<WifiChooseIpForm>(form => UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK")));
                        // The Wi-Fi page is opened directly, not through the connect window's
                        // link.
                        WifiPageUntities.Instance.Show();
                        Assert.True(UiTestHelper.PumpUntil(() => WifiPageUntities.Instance.IsOutOfDate));
                        // A condition that never holds lets the helper run for its whole limit of
                        // 200, which gives the page time to show the expired overlay.
                        UiTestHelper.PumpUntil(() => false, 200);

                        Form wifiForm = Application.OpenForms.ToList().Find(form => form is MM_WifiConnectForm);
                        Label overlay = UiTestHelper.Field<Label>(UiTestHelper.Field<WifiPage1_Normal>(UiTestHelper.Field<WifiPageManager>(wifiForm, "wifiPageManager1"), "wifiPage1_Normal1"), "lblQREncodePass");
                        Assert.True(overlay.Visible);
                        Assert.Equal("二维码已过期，请点击刷新", overlay.Text);
                        // Once the code has expired, connecting with it fails with a
                        // SocketException.
                        Assert.Throws<SocketException>(() => agent.Connect(WifiPageUntities.Instance.ConnStr));
                        // No phone connected, so nothing else closes the Wi-Fi form.
                        wifiForm.Close();
                    }
                }
                finally
                {
                    monitor.ListenTimeout = TimeSpan.FromMinutes(2);
                }
            });
        }

        /// <summary>
        /// Raises LinkClicked on a link label, as a click on its link does.
        /// </summary>
        internal static void ClickLink(LinkLabel link)
        {
            // OnLinkClicked is protected, so reflection is used. The link label must have at least
            // one link for Links[0].
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }
    }

    internal static class FormCollectionExtensions
    {
        /// <summary>
        /// The open forms as a list.
        /// </summary>
        public static List<Form> ToList(this FormCollection forms)
        {
            // FormCollection is a non-generic collection, so its forms are copied into a
            // List<Form> to allow Find and lambda-based Contains.
            List<Form> list = new List<Form>();
            foreach (Form form in forms)
            {
                list.Add(form);
            }
            return list;
        }
    }

    /// <summary>
    /// One thread for every form of these tests: the connect window is a single form kept for the
    /// whole run, so it and the forms it talks to must stay on the thread that made it.
    /// </summary>
    internal static class UiThread
    {
        /// <summary>
        /// An unbounded queue of test bodies, consumed in order by the single UI thread.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static UiThread()
        {
            // The loop blocks waiting for work for the life of the process. The thread is a
            // background thread, so it does not keep the test process alive.
            Thread thread = new Thread(() =>
            {
                foreach (Action action in Work.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true, Name = "PhoneConnectionTests UI" };
            // Windows Forms controls require a single-threaded apartment thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs the body on the UI thread and waits for it; its exception comes back here.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                // The wrapped body always signals done, even when it throws, so the caller's Wait
                // returns. Its exception is kept for rethrowing on the calling thread.
                Work.Add(() =>
                {
                    try
                    {
                            body();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
            {
                // ExceptionDispatchInfo rethrows the test's own exception with its original stack
                // trace, so xUnit reports the real failure.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }

    /// <summary>
    /// Temp phone folders for the stand-in, and the main window's part of the connection: it
    /// turns the models' events into connect-window states (recorded in order), connects the
    /// current phone and shows "connected" with its model and IMEI.
    /// </summary>
    internal sealed class PhoneBench : IDisposable
    {
        /// <summary>
        /// A hidden owner form that is never shown. It owns the dialogs, and its handle lets events
        /// from other threads run on the UI thread through Invoke.
        /// </summary>
        private readonly Form _main = new Form { ShowInTaskbar = false };
        /// <summary>
        /// One removal per subscription. Each closure uses the same delegate instance that was
        /// added, so -= removes it.
        /// </summary>
        private readonly List<Action> _unwire = new List<Action>();

        public PhoneBench()
        {
            this.Root = Path.Combine(Path.GetTempPath(), "zvx-phones-" + Guid.NewGuid().ToString("N"));
            this.Work = Path.Combine(this.Root, "work");
            Directory.CreateDirectory(this.Work);
            // PhonesFolder points at Root/none, a path this class never creates.
            AndroidManager.PhonesFolder = Path.Combine(this.Root, "none");
            AndroidManager.WorkFolder = this.Work;
            // Cleared so a conflict name set by an earlier test does not carry over.
            AndroidManager.ConflictProcessName = null;
            // Reading Handle creates the window handle on the UI thread now, which Invoke needs
            // later.
            IntPtr handle = _main.Handle;
            ConnectInstance.Show();
            ConnectInstance.Hide();
            MMMainModel.Instance.Init();

            // Connecting is shown only for the first phone, when no phone is managed yet. A remove
            // hides the window whatever the count.
            ListElementChangedEventHandler<IUsbDevice> usb = (sender, e) => this.OnUi(() =>
            {
                if (e.ChangeType == EnumChangeType.Add && ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 0)
                    this.Show(MobileConnState.Connecting);
                if (e.ChangeType == EnumChangeType.Remove)
                    ConnectInstance.Hide();
            });
            DriverInstallEventHanlder driver = (sender, e) => this.OnUi(() => this.Show(
                e.InstallStatus == EnumDriverInstallStatus.Installing ? MobileConnState.DriverInstalling
                : e.InstallStatus == EnumDriverInstallStatus.Installed ? MobileConnState.StartingMonitor
                : MobileConnState.DriverInstalledFailure));
            EventHandler<CommonEventArgs<List<MobileDeviceInfo>>> offline = (sender, e) => this.OnUi(() => this.Show(MobileConnState.NeedPhoneAuthorize));
            EventHandler conflict = (sender, e) => this.OnUi(() =>
            {
                ConnectInstance.Hide();
                using (MMAdbConflictForm form = new MMAdbConflictForm())
                {
                    form.ShowDialog(_main);
                }
            });
            // The current phone changes to a non-MMMobileModel or to none, giving null, which
            // hides the connect window.
            EventHandler<CommonEventArgs<IMobileModel>> current = (sender, e) => this.OnUi(() => this.Connect(e.Result as MMMobileModel));
            MMMainModel.Instance.OnAndroidUsbDeviceChanged += usb;
            MMMainModel.Instance.OnDriverInstallStatusChanged += driver;
            MMMainModel.Instance.ConflictNoticeModel.OnAdbConflict += conflict;
            ZenvolixGlobalModel.Instance.DeviceInfoMonitorModel.ChangeAddOfflineDevices += offline;
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += current;
            _unwire.Add(() => MMMainModel.Instance.OnAndroidUsbDeviceChanged -= usb);
            _unwire.Add(() => MMMainModel.Instance.OnDriverInstallStatusChanged -= driver);
            _unwire.Add(() => MMMainModel.Instance.ConflictNoticeModel.OnAdbConflict -= conflict);
            _unwire.Add(() => ZenvolixGlobalModel.Instance.DeviceInfoMonitorModel.ChangeAddOfflineDevices -= offline);
            _unwire.Add(() => ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel -= current);
        }

        /// <summary>
        /// The temp folder; the phones plugged in are under Work.
        /// </summary>
        public string Root { get; private set; }

        public string Work { get; private set; }

        /// <summary>
        /// The connect window's states, in the order they were shown.
        /// </summary>
        public List<MobileConnState> States = new List<MobileConnState>();

        /// <summary>
        /// Writes a phone folder (under Work unless another parent is given): device.xml with the
        /// extra attributes, and two apps.
        /// </summary>
        public string AddPhone(string serial, string attributes, string parent = null)
        {
            // A null parent puts the phone under Work; the Wi-Fi tests pass Root instead.
            string folder = Path.Combine(parent ?? this.Work, serial);
            Directory.CreateDirectory(folder);
            // The app sizes are 2097152 bytes (2 MiB) and 5242880 bytes (5 MiB). The first app is
            // on internal storage and the second on the SD card.
            File.WriteAllText(Path.Combine(folder, "apps.xml"), "<apps><app package=\"com.example.notes\" name=\"Notes\" versionName=\"1.2\" versionCode=\"12\" size=\"2097152\" sd=\"false\" /><app package=\"com.example.player\" name=\"Player\" versionName=\"3.0\" versionCode=\"30\" size=\"5242880\" sd=\"true\" /></apps>");
            // For serial ZVX0001 this writes model "Virtual ZVX0001" and IMEI "86ZVX0001", the
            // values the tests assert.
            File.WriteAllText(Path.Combine(folder, "device.xml"), "<device model=\"Virtual " + serial + "\" brand=\"Zalsato\" imei=\"86" + serial + "\" battery=\"80\"" + attributes + " />");
            return folder;
        }

        private void OnUi(MethodInvoker action)
        {
            // Events that arrive after the bench is disposed are dropped instead of invoking on a
            // disposed form.
            if (!_main.IsDisposed)
            {
                _main.Invoke(action);
            }
        }

        private void Show(MobileConnState state)
        {
            ConnectInstance.Show(state);
            // The state the window reports after Show is recorded, not the one requested.
            this.States.Add(ConnectInstance.GetInstance().GetMobileConnState());
        }

        private void Connect(MMMobileModel phone)
        {
            if (phone == null)
            {
                ConnectInstance.Hide();
                return;
            }
            // The handler is attached before the connect model starts, so its completion cannot be
            // missed. A completion carrying an exception records nothing.
            phone.MMobileConnectModel.ZalsatoExecuteAsynCompleted += (sender, e) => this.OnUi(() =>
            {
                if (e.Exception != null)
                {
                    return;
                }
                MobileDeviceInfo info = phone.MMMobileDeviceInfo;
                // Both the static state and the instance's displayed state are set before Show, so
                // the window opens as Connected.
                ConnectInstance.MobileConnState = MobileConnState.Connected;
                ConnectInstance.GetInstance().SetState(MobileConnState.Connected, "手机已连接：" + info.Model + "  IMEI：" + info.IMEI);
                ConnectInstance.Show();
                this.States.Add(ConnectInstance.GetInstance().GetMobileConnState());
                new ConnCompletedForm(_main).Show(_main);
                // Closing the Wi-Fi form here is what the Wi-Fi test waits for as IsDisposed.
                WifiPageUntities.Instance.CloseWifiForm();
            });
            phone.MMobileConnectModel.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// Unplugs the phones left, stops watching, closes the windows and deletes the folders.
        /// </summary>
        public void Dispose()
        {
            // Deleting each remaining phone folder unplugs that phone.
            foreach (string folder in Directory.GetDirectories(this.Work))
            {
                Directory.Delete(folder, true);
            }
            // The wait lets the models and the manager drop the unplugged phones before monitoring
            // stops.
            UiTestHelper.PumpUntil(() => ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 0 && AndroidManager.Instance.GetUsbDevices().Count == 0);
            AndroidManager.Instance.StopMonitor(IntPtr.Zero);
            AndroidManager.ConflictProcessName = null;
            // Unhooked so later benches do not receive this bench's handlers on a disposed form.
            _unwire.ForEach(action => action());
            ConnectInstance.Hide();
            _main.Close();
            _main.Dispose();
            // The whole temporary tree is deleted last, after the windows that used it are closed.
            Directory.Delete(this.Root, true);
        }
    }
}
