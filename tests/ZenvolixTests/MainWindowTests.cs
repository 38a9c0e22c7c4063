/*
 * Runs the program's real Main, found by reflection, on the UI thread and steers it with a queue
 * of steps: a 50 ms timer hands each step the next visible, enabled window of its type, and Main
 * returns only when a step ends the program. The tests chain the login, main, settings, upgrade
 * and task windows this way, collecting what they see into a list that is asserted after Main
 * returns. Phones are simulated by folders under AndroidManager.WorkFolder, created by PlugPhone
 * and deleted to unplug them. Every test except the upgrade one first stores an upgrade config so
 * that no upgrade window interrupts the steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.MobileMarketNewUI;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace ZenvolixTests
{
    /// <summary>
    /// The program's start: the login window, then the main window, and what follows it.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// New for each test; it holds the Config files and the Phones work folder.
        /// </summary>
        private readonly ProgramDataFolder _data = new ProgramDataFolder();

        /// <summary>
        /// No phone is plugged in.
        /// </summary>
        public MainWindowTests()
        {
            // An empty Phones folder inside the test's data folder becomes the phone work folder,
            // so the program starts with no phone until PlugPhone adds one.
            AndroidManager.WorkFolder = Directory.CreateDirectory(Path.Combine(_data.Folder, "Phones")).FullName;
        }

        public void Dispose()
        {
            // The upgrade test sets this singleton flag; resetting it keeps it from carrying over
            // to later tests that share the singleton.
            MMApplicationModel.Instance.IsUpgrade = false;
            _data.Dispose();
        }

        /// <summary>
        /// What to do with the next window of type T that opens.
        /// </summary>
        private static KeyValuePair<Type, Action<Form>> On<T>(Action<T> action) where T : Form
        {
            // Pairs the window type with a wrapper that casts the Form back to T, so steps for
            // different window types fit into one queue.
            return new KeyValuePair<Type, Action<Form>>(typeof(T), form => action((T)form));
        }

        /// <summary>
        /// Runs the program's Main on the UI thread, doing the steps in turn as their windows open.
        /// </summary>
        private static void RunProgram(params KeyValuePair<Type, Action<Form>>[] steps)
        {
            // Steps are consumed strictly in order; only the head of the queue is ever matched
            // against open windows.
            Queue<KeyValuePair<Type, Action<Form>>> queue = new Queue<KeyValuePair<Type, Action<Form>>>(steps);
            Form last = null;
            UiThread.Run(() =>
            {
                // A WinForms timer ticks on the UI thread inside the message loop that Main runs,
                // so steps can act while the call to Main is still blocked.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (sender, args) =>
                {
                    // Not while the program pumps messages itself (the phone page's menu does, as
                    // the main window loads).
                    if (queue.Count == 0 || new StackTrace().ToString().Contains("DoEvents"))
                    {
                        return;
                    }
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        Form form = Application.OpenForms[i];
                        // Only a visible, enabled window qualifies, so a form disabled behind a
                        // modal dialog is passed over; last keeps the window that took the
                        // previous step from also taking the next when both steps want the same
                        // type.
                        if (form.Visible && form.Enabled && form != last && queue.Peek().Key.IsInstanceOfType(form))
                        {
                            // Run after this tick, so that a window it opens gets ticks too.
                            last = form;
                            Action<Form> step = queue.Dequeue().Value;
                            form.BeginInvoke(new MethodInvoker(() => step(form)));
                            return;
                        }
                    }
                };
                timer.Start();
                // Program is not public, so its type is looked up by its full name in the assembly
                // that holds MM_MainForm.
                Type program = typeof(MM_MainForm).Assembly.GetType("Zalsato.Zenvolix.Client.MobileMarketNewUIExe.Program");
                // Main is static and non-public and is called with no arguments; the call returns
                // only when the program ends, so each run's final step must end it.
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                timer.Dispose();
            });
            // Any step left in the queue means its window never appeared before the program ended.
            Assert.Empty(queue);
        }

        private static void LogIn(MM_LoginForm login, bool autoLogin)
        {
            // Auto-login is set by the caller: true only for the first login of the account-switch
            // test.
            UiTestHelper.Field<CheckBoxEx>(login, "chkAutoLogin").Checked = autoLogin;
            // The user name goes into the inner text box Tbx, and the password goes through the
            // PasswordControl's Password property.
            UiTestHelper.Field<TextBoxMask>(login, "tbxUserName").Tbx.Text = "zhangsan";
            UiTestHelper.Field<PasswordControl>(login, "tbxPassword").Password = "abc123";
            UiTestHelper.Click(UiTestHelper.Field<Control>(login, "btnLogin"));
        }

        /// <summary>
        /// Clicks a menu item once the window's upgrade check has answered, so that the answer
        /// does not wait for a window that is gone.
        /// </summary>
        private static void Menu(MM_MainForm main, string item)
        {
            Assert.True(UiTestHelper.PumpUntil(() => UpgradeModel.Instance.ModelState != CommonState.Executing));
            // The menu item is taken from the form's private field and clicked with PerformClick.
            UiTestHelper.Field<ToolStripItem>(main, item).PerformClick();
        }

        /// <summary>
        /// The newest version was offered here before, so no upgrade window opens.
        /// </summary>
        private static void UpgradeOfferedBefore()
        {
            // Written into the fresh data folder before Main starts, so the upgrade check finds
            // this version already handled.
            XmlFileStore.Save(XmlFileStore.ConfigPath("Upgrade.xml"), new UpgradeConfigEntity { Version = "1.1.0", IsPerformOver = true });
        }

        [Fact]
        public void StartOpensTheMainWindowAfterLoginAndAgainAfterASwitchOfAccount()
        {
            UpgradeOfferedBefore();
            List<string> seen = new List<string>();
            RunProgram(
                On<MM_LoginForm>(login => LogIn(login, true)),
                On<MM_MainForm>(main =>
                {
                    // Each visibility is recorded right after its click: the home page at start,
                    // the store browser after btnAppCenter, the phone page after btnMobileManager.
                    seen.Add("home:" + UiTestHelper.Field<Control>(main, "pageDefault1").Visible);
                    UiTestHelper.Click(UiTestHelper.Field<Control>(main, "btnAppCenter"));
                    seen.Add("store:" + UiTestHelper.Field<Control>(main, "webBrowser1").Visible);
                    UiTestHelper.Click(UiTestHelper.Field<Control>(main, "btnMobileManager"));
                    seen.Add("phone:" + UiTestHelper.Field<Control>(main, "pageMobileManager1").Visible);
                    // Switching account closes the main window and brings back a login window,
                    // which the next step takes.
                    Menu(main, "切换账号ToolStripMenuItem");
                }),
                On<MM_LoginForm>(login =>
                {
                    // The first login had auto-login ticked, yet after the switch the model
                    // reports it off, recorded as False in the expected list.
                    seen.Add("login, auto:" + MMApplicationModel.Instance.AutoLoginModel.IsAutoLogin);
                    LogIn(login, false);
                }),
                On<MM_MainForm>(main => Menu(main, "menuItemExit")));

            Assert.Equal(new[] { "home:True", "store:True", "phone:True", "login, auto:False" }, seen);
        }

        /// <summary>
        /// Plugs in a virtual phone with no apps, modelled "Virtual " and its serial; its folder.
        /// </summary>
        private static string PlugPhone(string serial)
        {
            string phone = Directory.CreateDirectory(Path.Combine(AndroidManager.WorkFolder, serial)).FullName;
            // Writes the device description and an empty app list; serial ZVXM01 gives the model
            // Virtual ZVXM01, which the connect button later shows.
            File.WriteAllText(Path.Combine(phone, "device.xml"), "<device model=\"Virtual " + serial + "\" brand=\"Zalsato\" imei=\"86" + serial + "\" battery=\"80\" />");
            File.WriteAllText(Path.Combine(phone, "apps.xml"), "<apps />");
            return phone;
        }

        [Fact]
        public void PhonePluggedInAtTheStartIsConnectedByTheMainWindow()
        {
            UpgradeOfferedBefore();
            string phone = PlugPhone("ZVXM01");
            List<string> seen = new List<string>();
            RunProgram(
                On<MM_LoginForm>(login => LogIn(login, false)),
                On<ConnCompletedForm>(popup => seen.Add("popup")),
                On<MM_MainForm>(main =>
                {
                    // Connecting finishes asynchronously, so the test pumps until
                    // IsConnectionCompleted before reading the button text.
                    Assert.True(UiTestHelper.PumpUntil(() => main.IsConnectionCompleted));
                    seen.Add(UiTestHelper.Field<Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase>(main, "btnMobileConn").BtnText);
                    // Deleting the folder unplugs the phone; the test waits until the current
                    // mobile model clears before exiting.
                    Directory.Delete(phone, true);
                    Assert.True(UiTestHelper.PumpUntil(() => ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null));
                    Menu(main, "menuItemExit");
                }));

            Assert.Equal(new[] { "popup", "Virtual ZVXM01" }, seen);
        }

        /// <summary>
        /// The program and arguments of a process, each ended by a zero.
        /// </summary>
        private static string CommandLine(Process process)
        {
            try
            {
                // On Linux, /proc/<pid>/cmdline holds the program and its arguments, separated and
                // ended by NUL characters.
                return File.ReadAllText("/proc/" + process.Id + "/cmdline");
            }
            catch (Exception)
            {
                // A process that has ended or cannot be read yields an empty string and so never
                // matches.
                return "";
            }
        }

        [Fact]
        public void ChosenUpgradeIsDownloadedAndHandedToThePatchProgram()
        {
            MM_UpgradeForm shown = null;
            RunProgram(
                On<MM_LoginForm>(login => LogIn(login, false)),
                On<MM_UpgradeForm>(upgrade =>
                {
                    shown = upgrade;
                    // Accepting the upgrade downloads it and ends the program, so this is the last
                    // step.
                    UiTestHelper.Click(UiTestHelper.Field<Control>(upgrade, "btnOK"));
                }));
            // The program has ended here: its upgrade window, which watches the upgrade model,
            // goes with it.
            UiThread.Run(shown.Dispose);

            // UpgradeExe holds the download folder, which must lie inside the test's data folder
            // and contain files.
            string folder = MMApplicationModel.Instance.UpgradeExe;
            Assert.True(MMApplicationModel.Instance.IsUpgrade);
            Assert.StartsWith(_data.Folder, folder);
            Assert.NotEmpty(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
            // The patch program waits five seconds before it closes programs and copies; it is
            // stopped here, after its arguments are read.
            Process patch = Array.Find(Process.GetProcesses(), p => CommandLine(p).Contains("PatchUpgrade.exe\0" + folder));
            Assert.NotNull(patch);
            string[] arguments = CommandLine(patch).Split('\0');
            patch.Kill();
            Assert.Contains(folder, arguments);
            // The other argument is the program's base directory without its trailing slash.
            Assert.Contains(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'), arguments);
        }

        [Fact]
        public void CancelledExitPromptKeepsTheWindowAndItsPhoneMonitoring()
        {
            UpgradeOfferedBefore();
            string config = Path.Combine(_data.Folder, "Config", "ConfigData.xml");
            XDocument document = XDocument.Load(config);
            // Setting ExitPrompt to true in the stored ConfigData.xml makes closing ask first.
            document.Root.Element("ExitPrompt").Value = "true";
            document.Save(config);
            List<string> seen = new List<string>();
            RunProgram(
                On<MM_LoginForm>(login => LogIn(login, false)),
                On<MM_MainForm>(main =>
                {
                    // The same wait as in Menu, needed here because btnClose is clicked directly
                    // instead of a menu item.
                    Assert.True(UiTestHelper.PumpUntil(() => UpgradeModel.Instance.ModelState != CommonState.Executing));
                    UiTestHelper.WhenOpen<MMMsgBox>(box =>
                    {
                        // Records whether the prompt shows both OK and Cancel, then cancels it.
                        seen.Add(UiTestHelper.Field<Control>(box, "btnOK").Visible + ", " + UiTestHelper.Field<Control>(box, "btnCancel").Visible);
                        UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnCancel"));
                    });
                    UiTestHelper.Click(UiTestHelper.Field<Control>(main, "btnClose"));
                    // After Cancel the main window is still visible.
                    seen.Add("open: " + main.Visible);

                    string phone = PlugPhone("ZVXM02");
                    // A phone plugged in after the cancelled close must still be noticed, showing
                    // that phone monitoring kept running.
                    seen.Add("phone: " + UiTestHelper.PumpUntil(() => ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel != null));
                    Directory.Delete(phone, true);
                    // The result is not asserted; the test only waits for the unplug to settle
                    // before exiting.
                    UiTestHelper.PumpUntil(() => ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null);
                    // Exiting asks too, because ExitPrompt is still on; this time OK is clicked.
                    UiTestHelper.WhenOpen<MMMsgBox>(box => UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")));
                    Menu(main, "menuItemExit");
                }));

            Assert.Equal(new[] { "True, True", "open: True", "phone: True" }, seen);
        }

        [Fact]
        public void TaskManagerClosedWithItsCrossOpensAgainFromTheTaskButton()
        {
            UpgradeOfferedBefore();
            List<bool> seen = new List<bool>();
            RunProgram(
                On<MM_LoginForm>(login => LogIn(login, false)),
                On<MM_MainForm>(main =>
                {
                    // Two rounds of opening and closing with the cross must give true, false,
                    // true, false, so a close does not stop the window reopening.
                    for (int i = 0; i < 2; i++)
                    {
                        UiTestHelper.Click(UiTestHelper.Field<Control>(main, "btnRwManage"));
                        seen.Add(main.MMTaskManagerForm.Visible);
                        UiTestHelper.Click(UiTestHelper.Field<Control>(main.MMTaskManagerForm, "_btnClose"));
                        seen.Add(main.MMTaskManagerForm.Visible);
                    }
                    Menu(main, "menuItemExit");
                }));

            Assert.Equal(new[] { true, false, true, false }, seen);
        }

        [Fact]
        public void OfflineRecordsWaitingAtAnOnlineStartAreUploadedUnderATipThatGoes()
        {
            UpgradeOfferedBefore();
            // One offline record is queued before Main runs, so an upload is due as soon as the
            // online start completes.
            ZenvolixGlobalModel.Instance.SyncServerDB.AddItem(new ExportEntity { PackageID = "1" }, true);
            List<string> seen = new List<string>();
            RunProgram(
                On<MM_LoginForm>(login => LogIn(login, false)),
                On<MM_MainForm>(main =>
                {
                    // PackageCount reaching 0 means the queued record was uploaded and removed.
                    seen.Add("uploaded: " + UiTestHelper.PumpUntil(() => ZenvolixGlobalModel.Instance.SyncServerDB.PackageCount == 0));
                    // Each tip counts down from two seconds and goes.
                    seen.Add("tips gone: " + UiTestHelper.PumpUntil(() => !Application.OpenForms.OfType<MMTooltipForm>().Any(), 8000));
                    Menu(main, "menuItemExit");
                }));

            Assert.Equal(new[] { "uploaded: True", "tips gone: True" }, seen);
        }

        [Fact]
        public void SettingsAreSavedAndClosingThenHidesToTheTray()
        {
            UpgradeOfferedBefore();
            bool hidden = false;
            RunProgram(
                On<MM_LoginForm>(login => LogIn(login, false)),
                On<MM_MainForm>(main => Menu(main, "设置ToolStripMenuItem")),
                On<MM_SettingForm>(settings =>
                {
                    // Close-to-tray and run-at-start are ticked, then saved with OK.
                    UiTestHelper.Field<CheckBoxEx>(settings, "_chkMinClose").Checked = true;
                    UiTestHelper.Field<CheckBoxEx>(settings, "_chkRunStart").Checked = true;
                    UiTestHelper.Click(UiTestHelper.Field<Control>(settings, "_btnOK"));
                }),
                On<MM_MainForm>(main =>
                {
                    UiTestHelper.Click(UiTestHelper.Field<Control>(main, "btnClose"));
                    // Closing now hides the window and leaves the tray icon visible.
                    hidden = !main.Visible && UiTestHelper.Field<NotifyIcon>(main, "notifyIcon1").Visible;
                    Menu(main, "menuItemExit");
                }));

            Assert.True(hidden);
            XElement config = XDocument.Load(Path.Combine(_data.Folder, "Config", "ConfigData.xml")).Root;
            // Both settings are stored as the text true in ConfigData.xml.
            Assert.Equal("true", (string)config.Element("IsMinClose"));
            Assert.Equal("true", (string)config.Element("RunComputerStart"));
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true))
            {
                // Run-at-start writes a MobileMarketStart value holding the executable path under
                // the user's Run key; the test deletes it so it does not outlive the test.
                Assert.Contains(Application.ExecutablePath, (string)run.GetValue("MobileMarketStart"));
                run.DeleteValue("MobileMarketStart");
            }
        }
    }
}
