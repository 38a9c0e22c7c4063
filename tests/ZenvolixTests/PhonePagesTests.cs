/*
 * Drives the phone management pages against a copy of a virtual phone stored as folders and XML
 * files, and checks both what the pages show and what changed in the phone's files. Each test runs
 * on the UI thread through UiThread.Run and opens a PageBench. It shows a page in the bench's
 * window and plugs a phone in, in whichever order the case needs. It then clicks controls found by
 * field name and pumps messages until a condition holds. PageBench copies the stub phone and lets
 * an optional action change the copy before the phone is seen. It waits for the connected state,
 * and on disposal it removes the window, the Wi-Fi link, the agent, the phone folders and the data
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;
using Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew;
using Zalsato.Zenvolix.Client.ShadowWindows;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTreeViewFolder;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace ZenvolixTests
{
    /// <summary>
    /// The phone management pages on a connected virtual phone (a copy of stubs/phones/VPHONE001):
    /// overview and screenshots, apps, upgrades, music, memory cleaning, virus scan, phone number.
    /// </summary>
    public class PhonePagesTests
    {
        [Fact]
        public void OverviewShowsModelBatteryStorageAndCounts()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    // The page is shown before the phone is plugged, so the overview must fill
                    // itself in when the connection arrives after it has loaded.
                    MyMobileManager page = bench.Show(new MyMobileManager());
                    bench.Plug();
                    // The book and app counts are the wait condition; the labels below are read
                    // straight after it without more pumping, so they must already be set by then.
                    Assert.True(UiTestHelper.PumpUntil(() => Item(page, "ItemBook") == "图书(2)" && Item(page, "ItemApp") == "应用(3)"));

                    Assert.Equal("Virtual X1", UiTestHelper.Field<Label>(page, "lblMobileName").Text);
                    Assert.Equal(76, UiTestHelper.Field<Battery>(page, "battery1").Value);
                    // The expected texts are built with ToString("0.00") so the decimal separator
                    // follows the current culture, as the page's own formatting does; in an
                    // invariant culture this is 5.00G/8.00G.
                    Assert.Equal("内存:" + 5.ToString("0.00") + "G/" + 8.ToString("0.00") + "G", UiTestHelper.Field<Label>(page, "lblMemory").Text);
                    Assert.Equal("SD卡1:" + 12.ToString("0.00") + "G/" + 32.ToString("0.00") + "G", UiTestHelper.Field<Label>(page, "lblSd1").Text);
                    Assert.Equal(new[] { "短信(6)", "通迅录(4)", "音乐(4)", "图片(3)", "视频(1)" },
                        new[] { "ItemSMS", "ItemContact", "ItemMusic", "ItemPicture", "ItemMovie" }.Select(name => Item(page, name)).ToArray());
                    // This item panel stays hidden for this phone.
                    Assert.False(UiTestHelper.Field<Control>(page, "myMobileManagerItem1").Visible);
                }
            });
        }

        [Fact]
        public void OverviewShowsAFullSingleSdCard()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    MyMobileManager page = bench.Show(new MyMobileManager());
                    // With sdFree set to 1000, the free space is so small that the used figure
                    // rounds to the whole 32.00G card.
                    bench.Plug(folder => SetDevice(folder, "sdFree", "1000"));
                    Label sd1 = UiTestHelper.Field<Label>(page, "lblSd1");
                    Assert.True(UiTestHelper.PumpUntil(() => sd1.Text == "SD卡1:" + 32.ToString("0.00") + "G/" + 32.ToString("0.00") + "G"));

                    // A full card drives the SD progress bar to 100.
                    Assert.Equal(100, UiTestHelper.Field<Zalsato.Zenvolix.Client.Window.Controls.ProgressBar>(page, "progressBar2").Value);
                    // The stub phone has one card, so the second SD label stays hidden.
                    Assert.False(UiTestHelper.Field<Label>(page, "lblSd2").Visible);
                }
            });
        }

        [Fact]
        public void ScreenshotOverWifiIsShownAndSaved()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    MyMobileManager page = bench.Show(new MyMobileManager());
                    bench.PlugWifi();
                    PlayStopFuction buttons = UiTestHelper.Field<PlayStopFuction>(page, "playStopFuction1");
                    PictureBox screen = UiTestHelper.Field<PictureBox>(page, "picScreen");
                    // Over Wi-Fi the screenshot buttons are enabled as soon as the phone is
                    // connected.
                    Assert.True(buttons.Enabled);

                    // Refresh saves the small screenshot to a file and points the picture box at
                    // it, so the wait checks that ImageLocation names a file that exists.
                    UiTestHelper.Click(UiTestHelper.Field<Control>(buttons, "btnRefresh"));
                    Assert.True(UiTestHelper.PumpUntil(() => screen.ImageLocation != null && File.Exists(screen.ImageLocation)));
                    UiTestHelper.Click(UiTestHelper.Field<Control>(buttons, "btnMax"));
                    // The maximize button opens a separate ScreenShotForm, which is found among
                    // the application's open forms.
                    ScreenShotForm form = (ScreenShotForm)Application.OpenForms.ToList().Find(f => f is ScreenShotForm);
                    UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnRefresh"));
                    PictureBox large = UiTestHelper.Field<PictureBox>(form, "picScreen");
                    // The large view needs its own refresh; a width of 180 matches the size
                    // checked on the saved file below.
                    Assert.True(UiTestHelper.PumpUntil(() => large.Image != null && large.Image.Width == 180));
                    UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnSave"));
                    form.Close();

                    // SavedPath is read after Close, so the form keeps it past closing; the file
                    // lies under the data folder's Screenshot path.
                    Assert.StartsWith(Path.Combine(bench.Data.Folder, "Screenshot"), form.SavedPath);
                    using (Image saved = Image.FromFile(form.SavedPath))
                    {
                        Assert.Equal(new Size(180, 320), saved.Size);
                    }
                }
            });
        }

        [Fact]
        public void AppsPageUninstallsAndMovesApps()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    // Here the phone is plugged before the page is shown, so the page loads with
                    // the phone already connected; the stub lists three apps.
                    bench.Plug();
                    MobileInstallApp page = bench.Show(new MobileInstallApp());
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 3));

                    // Checking the row's box selects the app. WhenOpen is registered before the
                    // click, so the confirmation box that the uninstall raises is accepted as soon
                    // as it opens.
                    UiTestHelper.Click(UiTestHelper.Field<Control>(Row(page, "com.example.flashlight"), "ckb"));
                    UiTestHelper.WhenOpen<MMMsgBox>(box => UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")));
                    UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnUninstall"));
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 2));
                    // App reads apps.xml again, and it returns null once the app's element is
                    // gone.
                    Assert.Null(bench.App("com.example.flashlight"));

                    // The row is kept from before the click; it updates in place rather than being
                    // replaced.
                    MobileInstallAppItem notes = Row(page, "com.example.notes");
                    UiTestHelper.Click(UiTestHelper.Field<Control>(notes, "ckb"));
                    UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnMoveToSD"));
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Label>(notes, "lblPosition").Text == "SD卡"));
                    // The move is also written to the phone's apps.xml as sd="true".
                    Assert.Equal("true", (string)bench.App("com.example.notes").Attribute("sd"));

                    // The phone leaves: its apps leave the list.
                    Directory.Delete(bench.PhoneFolder, true);
                    // The folder is deleted recursively while the page is still open, and the list
                    // empties with no click.
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 0));
                }
            });
        }

        [Fact]
        public void AppsPageSearchFindsByNameWhateverTheCase()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    bench.Plug();
                    MobileInstallApp page = bench.Show(new MobileInstallApp());
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 3));

                    // An upper-case search text still finds the player app alone, so the search
                    // ignores case.
                    UiTestHelper.Field<SearchControl>(page, "searchControl1").SearchString = "PLAY";
                    UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnSearch"));
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 1));
                    Assert.Equal("com.example.player", Rows<MobileInstallAppItem>(page)[0].AppInfoUIModel.AppInfo.packageName);
                }
            });
        }

        [Fact]
        public void UpgradePageListsNewerVersionsAndUpgrades()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    bench.Plug();
                    MobileUpgradeApp page = bench.Show(new MobileUpgradeApp());
                    // Of the three apps only the notes app has a newer version, 1.5, so it is the
                    // one row.
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileUpgradeAppItem>(page).Count == 1));
                    MobileUpgradeAppItem notes = Rows<MobileUpgradeAppItem>(page)[0];
                    Assert.Equal("最新:v1.5", UiTestHelper.Field<Label>(notes, "lblNewVersion").Text);

                    // After the upgrade the row leaves the list, and apps.xml carries versionCode
                    // 15 and versionName 1.5.
                    UiTestHelper.Click(UiTestHelper.Field<Control>(notes, "btnUpgrade"));
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileUpgradeAppItem>(page).Count == 0));
                    Assert.Equal("15", (string)bench.App("com.example.notes").Attribute("versionCode"));
                    Assert.Equal("1.5", (string)bench.App("com.example.notes").Attribute("versionName"));
                }
            });
        }

        [Fact]
        public void PluggedPhonesAppListChangesOnlyOnceItsReadHasCompleted()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    // The upgrade search starts on this change and asks the market only when the read has completed.
                    List<CommonState> states = new List<CommonState>();
                    // For each new current phone, subscribes to its app list's ChangeItemCount and
                    // records the app list model's ModelState at every count change.
                    EventHandler<CommonEventArgs<IMobileModel>> current = (sender, e) =>
                    {
                        MMMobileModel mobile = e.Result as MMMobileModel;
                        if (mobile != null)
                        {
                            // The state is read at the very moment the count changes; a change
                            // raised while the read is still running would add a state other than
                            // Completed.
                            mobile.MobileDeviceInfo.MyAppInfo.ChangeItemCount += (s, count) => states.Add(mobile.MobileAppInfoModel.MyAppInfoModel.ModelState);
                        }
                    };
                    // Attached before Plug so the first current-phone change is caught; Plug waits
                    // for the connection, so every change made while connecting lands in states.
                    ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += current;
                    try
                    {
                        bench.Plug();
                    }
                    finally
                    {
                        // Removed in finally because the global model is a process-wide singleton
                        // and would otherwise keep the handler in later tests.
                        ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel -= current;
                    }
                    // Assert.Single fails on zero changes or on several, so the list must change
                    // exactly once, and at that point already be Completed.
                    Assert.Equal(CommonState.Completed, Assert.Single(states));
                }
            });
        }

        [Fact]
        public void MusicPageListsSetsRingtoneAndDeletes()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    bench.Plug();
                    MobileMusicManager page = bench.Show(new MobileMusicManager());
                    // The singer name is part of the wait because the song's tag fields can fill
                    // in after its row has appeared.
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileMusicManagerItem>(page).Count == 4
                        && UiTestHelper.Field<Label>(MusicRow(page, "rain.mp3"), "lblSingerName").Text == "Chen Wei"));
                    Assert.Equal("Rain Song", UiTestHelper.Field<Label>(MusicRow(page, "rain.mp3"), "lblMusicName").Text);

                    string message = null;
                    // The box text is captured before OK is clicked; message stays null until a
                    // box opens, which is the wait condition below.
                    UiTestHelper.WhenOpen<MMMsgBox>(box => { message = UiTestHelper.Field<Label>(box, "lblInfo").Text; UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")); });
                    UiTestHelper.Click(UiTestHelper.Field<Control>(MusicRow(page, "morning.mp3"), "btnSetSing"));
                    Assert.True(UiTestHelper.PumpUntil(() => message != null));
                    Assert.Equal("设置振铃成功", message);
                    // The ringtone is stored on device.xml's root as the song's path on the phone.
                    Assert.Equal("/sdcard/Music/morning.mp3", (string)bench.Device().Attribute("ringtone"));

                    UiTestHelper.Click(UiTestHelper.Field<Control>(MusicRow(page, "rain.mp3"), "ckb"));
                    UiTestHelper.WhenOpen<MMMsgBox>(box => UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")));
                    UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnDelete"));
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileMusicManagerItem>(page).Count == 3));
                    // Deleting removes the file from the phone copy's sdcard/Music folder, not
                    // just the row.
                    Assert.False(File.Exists(Path.Combine(bench.PhoneFolder, "sdcard", "Music", "rain.mp3")));
                }
            });
        }

        [Fact]
        public void RingtoneRefusesFormatsOtherThanMp3AndOgg()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    bench.Plug();
                    MobileMusicManager page = bench.Show(new MobileMusicManager());
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileMusicManagerItem>(page).Count == 4));

                    string message = null;
                    UiTestHelper.WhenOpen<MMMsgBox>(box => { message = UiTestHelper.Field<Label>(box, "lblInfo").Text; UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")); });
                    // A WAV file is refused with a message, and device.xml gets no ringtone
                    // attribute at all.
                    UiTestHelper.Click(UiTestHelper.Field<Control>(MusicRow(page, "note.wav"), "btnSetSing"));
                    Assert.True(UiTestHelper.PumpUntil(() => message != null));
                    Assert.Equal("当前歌曲格式暂不支持设为振铃，请尝试其他歌曲", message);
                    Assert.Null(bench.Device().Attribute("ringtone"));
                }
            });
        }

        [Fact]
        public void CleaningStopsBackgroundProcessesAndReportsTheFreedMemory()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    MobileClear page = bench.Show(new MobileClear());
                    bench.Plug();
                    Control button = UiTestHelper.Field<Control>(page, "btnClear");
                    // Cleaning is possible only once the clear panel is visible and the button
                    // enabled.
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Control>(page, "panelClear").Visible && button.Enabled));

                    string message = null;
                    UiTestHelper.WhenOpen<MMMsgBox>(box => { message = UiTestHelper.Field<Label>(box, "lblInfo").Text; UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")); });
                    UiTestHelper.Click(button);
                    Assert.True(UiTestHelper.PumpUntil(() => message != null));

                    // Built with f2 for the same culture reason as the overview texts; two
                    // processes are stopped, freeing 117 MB.
                    Assert.Equal("恭喜您,内存清理完成,共关闭2个进程,已帮您清理" + 117.ToString("f2") + "MB内存", message);
                    Assert.Equal("当前运行1个程序,内存剩余" + 629.ToString("f2") + "MB", UiTestHelper.Field<Label>(page, "lblInfo").Text);
                    // Of the processes in device.xml only system_server is left after cleaning.
                    Assert.Equal(new[] { "system_server" }, bench.Device().Elements("process").Select(p => (string)p.Attribute("name")).ToArray());
                }
            });
        }

        [Fact]
        public void FailedCleaningLetsTheUserCleanAgain()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    MobileClear page = bench.Show(new MobileClear());
                    bench.Plug();
                    Control button = UiTestHelper.Field<Control>(page, "btnClear");
                    Label info = UiTestHelper.Field<Label>(page, "lblInfo");
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Control>(page, "panelClear").Visible && button.Enabled));
                    // The info text is kept to show that a failed clean leaves it unchanged.
                    string before = info.Text;

                    string device = Path.Combine(bench.PhoneFolder, "device.xml");
                    string saved = File.ReadAllText(device);
                    // An unterminated root element makes device.xml unreadable, so the next clean
                    // fails.
                    File.WriteAllText(device, "<device");
                    UiTestHelper.Click(button);
                    // The button is enabled again once the failed clean has finished.
                    Assert.True(UiTestHelper.PumpUntil(() => button.Enabled));
                    Assert.Equal(before, info.Text);

                    // With the file restored, a second clean reports the same figures as a first
                    // clean, which shows that the failed attempt stopped nothing.
                    File.WriteAllText(device, saved);
                    string message = null;
                    UiTestHelper.WhenOpen<MMMsgBox>(box => { message = UiTestHelper.Field<Label>(box, "lblInfo").Text; UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")); });
                    UiTestHelper.Click(button);
                    Assert.True(UiTestHelper.PumpUntil(() => message != null));
                    Assert.Equal("恭喜您,内存清理完成,共关闭2个进程,已帮您清理" + 117.ToString("f2") + "MB内存", message);
                }
            });
        }

        [Fact]
        public void MovingToAFullCardFailsAndLeavesTheAppInPlace()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    // The connected model from Plug is used without any page; sdFree 1000 leaves
                    // too little room on the card for the move.
                    MMMobileModel phone = bench.Plug(folder => SetDevice(folder, "sdFree", "1000"));
                    AppInfoUIModel notes = phone.GetAppInfoUIModel(phone.MobileDeviceInfo.MyAppInfo.Find(a => a.packageName == "com.example.notes"));
                    CommonException error = null;
                    // The failure is reported through ChangeCommonException and ModelState, and
                    // the test continues after the call, so ZalsatoExecute returns rather than
                    // throwing.
                    notes.AppMoveModel.ChangeCommonException += (sender, e) => error = e.Result;

                    // Runs the move on this thread, so the assertions below see its final state.
                    notes.AppMoveModel.ZalsatoExecute();

                    Assert.Equal(CommonState.Fail, notes.AppMoveModel.ModelState);
                    Assert.Equal("AppMove_InsufficientStorage", error.ExceptionCode);
                    Assert.False(notes.AppInfo.isInstalledSD);
                    // CanSelect is true again, so the app can be picked once more after the
                    // failure.
                    Assert.True(notes.CanSelect);
                    Assert.Equal("false", (string)bench.App("com.example.notes").Attribute("sd"));
                }
            });
        }

        [Fact]
        public void UninstallOfAnAppGoneFromThePhoneFails()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    MMMobileModel phone = bench.Plug();
                    AppInfoUIModel player = phone.GetAppInfoUIModel(phone.MobileDeviceInfo.MyAppInfo.Find(a => a.packageName == "com.example.player"));
                    // The package is removed through the device's shell behind the model, so the
                    // model's own uninstall finds nothing to remove.
                    phone.AndroidDevice.ExecuteShellCommand("pm uninstall com.example.player");

                    ((ZalsatoExecuteAsynModel<bool>)player.AppUninstallModel).ZalsatoExecute();

                    // A package that is already gone ends in Exception, not in Fail as the
                    // full-card move does.
                    Assert.Equal(CommonState.Exception, player.AppUninstallModel.ModelState);
                    Assert.True(player.CanSelect);
                }
            });
        }

        [Fact]
        public void ExpandingAMenuRecordsItsPageViewWhenOnline()
        {
            UiThread.Run(() =>
            {
                // No PageBench here: only a data folder, as no phone is needed.
                using (ProgramDataFolder data = new ProgramDataFolder())
                {
                    RecordingLoginView view = new RecordingLoginView();
                    using (new LoginViewPresenter(view))
                    {
                        // The login outlasts the presenter's disposal, because the page view line
                        // below carries the logged-in user name.
                        view.Login("zhangsan", "abc123");
                    }
                    MMTreeViewItem tools = new MMTreeViewItem();
                    // A root menu with one child; clicking it expands the menu and writes one page
                    // view line.
                    tools.SetMenuItem(new MenuItemModel("工具箱", new List<MenuItemModel> { new MenuItemModel("截屏") }) { IsRoot = true });
                    string log = Path.Combine(MMZebraWS.DataFolder, "pv.txt");

                    UiTestHelper.Click(tools);
                    Assert.True(UiTestHelper.PumpUntil(() => File.Exists(log)));
                    // Single requires exactly one line in the log, ending with the user name and
                    // the ToolOfBox key for this menu.
                    Assert.EndsWith(" zhangsan ToolOfBox", File.ReadAllLines(log).Single());

                    // IsOffline is set on the shared application model. Result false, together
                    // with the log still holding one line, shows that the offline record was
                    // refused.
                    MMApplicationModel.Instance.IsOffline = true;
                    MMPVModel offline = new MMPVModel(MMPVType.TM);
                    offline.ZalsatoExecute();
                    Assert.False(offline.Result);
                    Assert.Single(File.ReadAllLines(log));
                }
            });
        }

        [Fact]
        public void ToolPagesShowAPhonePluggedInBeforeTheyAreOpened()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    // Init runs before the phone is plugged, and each tool page is reached by Goto
                    // only after the connection, so each page must pick up a phone that was
                    // already there.
                    PageMobileManager manager = bench.Show(new PageMobileManager());
                    manager.Init();
                    bench.Plug();
                    Dictionary<string, Control> pages = UiTestHelper.Field<Dictionary<string, Control>>(manager, "_pages");

                    manager.Goto("内存清理");
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Control>(pages["内存清理"], "panelClear").Visible && UiTestHelper.Field<Control>(pages["内存清理"], "btnClear").Enabled));
                    manager.Goto("一键搬家");
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Label>(pages["一键搬家"], "lblBackupMobileName").Text == bench.Mobile.MobileName));
                    // The backup panel holds seven items for the connected phone.
                    Assert.Equal(7, UiTestHelper.Field<OKMPanel>(pages["一键搬家"], "backupPanel").Items.Count);
                    manager.Goto("彩云备份");
                    Control caiyun = UiTestHelper.Field<Control>(pages["彩云备份"], "_caiyunBackupPanel1");
                    // The cloud backup panel's seven items arrive later than the page, hence the
                    // wait.
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<OKMPanel>(caiyun, "okmPanel1").CaiyunPanelItems.Count == 7));
                    Assert.Equal(bench.Mobile.MobileName, UiTestHelper.Field<Label>(caiyun, "lblBackupMobileName").Text);
                }
            });
        }

        [Fact]
        public void VirusScanPageScansWhenOpenedAndShowsTheOutcomeOfCleaning()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    PageMobileManager manager = bench.Show(new PageMobileManager());
                    manager.Init();
                    bench.Plug();

                    manager.Goto("病毒查杀");
                    // The page is taken from the manager's _pages dictionary under the same key
                    // that was passed to Goto.
                    AntivirusPage2_Scanner page = (AntivirusPage2_Scanner)UiTestHelper.Field<Dictionary<string, Control>>(manager, "_pages")["病毒查杀"];
                    // Goto alone starts the scan; the test waits only until the stop button shows
                    // its end-of-scan text.
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase>(page, "btnStop").BtnText == "完成"));
                    List<AntivirusControl_Item> found = UiTestHelper.Field<AntivirusControl_Items>(page, "antivirusControl_Items1").GetPanelItemControls().OfType<AntivirusControl_Item>().ToList();
                    Assert.Equal(new[] { "com.example.flashlight" }, found.Select(item => item.AppInfoUIModel.AppInfo.packageName).ToArray());
                    // One suspicious app is found among the three apps scanned.
                    Assert.Equal("1", UiTestHelper.Field<Label>(page, "lblFind").Text);
                    Assert.Equal("3", UiTestHelper.Field<Label>(page, "lblHasScann").Text);

                    UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnClear"));
                    // The outcome is shown by a label on the manager, while the scanner page hides
                    // itself.
                    Label outcome = UiTestHelper.Field<Label>(manager, "_lblVirusScanResult");
                    Assert.True(UiTestHelper.PumpUntil(() => outcome.Visible));
                    Assert.Equal("可疑应用已全部清除", outcome.Text);
                    Assert.False(page.Visible);
                    Assert.Null(bench.App("com.example.flashlight"));
                }
            });
        }

        [Fact]
        public void VirusScanCleaningOneOfTwoSuspiciousAppsReportsThatOneRemains()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    PageMobileManager manager = bench.Show(new PageMobileManager());
                    manager.Init();
                    // A second suspicious app: the market lists com.fake.coinminer by package name.
                    bench.Plug(folder =>
                    {
                        string apps = Path.Combine(folder, "apps.xml");
                        XDocument document = XDocument.Load(apps);
                        document.Root.Add(new XElement("app", new XAttribute("package", "com.fake.coinminer"), new XAttribute("name", "Coin Miner"),
                            new XAttribute("versionName", "1.0"), new XAttribute("versionCode", "1"), new XAttribute("size", "1048576"), new XAttribute("sd", "false")));
                        document.Save(apps);
                    });

                    manager.Goto("病毒查杀");
                    AntivirusPage2_Scanner page = (AntivirusPage2_Scanner)UiTestHelper.Field<Dictionary<string, Control>>(manager, "_pages")["病毒查杀"];
                    Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase stop = UiTestHelper.Field<Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase>(page, "btnStop");
                    Assert.True(UiTestHelper.PumpUntil(() => stop.BtnText == "完成"));
                    List<AntivirusControl_Item> found = UiTestHelper.Field<AntivirusControl_Items>(page, "antivirusControl_Items1").GetPanelItemControls().OfType<AntivirusControl_Item>().ToList();
                    Assert.Equal(2, found.Count);
                    // Deselecting the coin miner leaves only the flashlight app to clean, so one
                    // suspicious app remains afterwards.
                    found.Single(item => item.AppInfoUIModel.AppInfo.packageName == "com.fake.coinminer").Selected = false;

                    UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnClear"));
                    Label outcome = UiTestHelper.Field<Label>(manager, "_lblVirusScanResult");
                    // Waits for either ending: the manager's outcome label, or the stop button
                    // changing to its rescan text. The assertions after it tell which ending
                    // happened.
                    Assert.True(UiTestHelper.PumpUntil(() => outcome.Visible || stop.BtnText == "重新扫描"));
                    Assert.False(outcome.Visible);
                    Assert.True(page.Visible);
                    Assert.Equal("1", UiTestHelper.Field<Label>(page, "lblFind").Text);
                    Assert.Null(bench.App("com.example.flashlight"));
                    Assert.NotNull(bench.App("com.fake.coinminer"));
                }
            });
        }

        /// <summary>
        /// Returns the ItemName text of an overview item panel found by its field name, such as
        /// ItemBook.
        /// </summary>
        private static string Item(MyMobileManager page, string name)
        {
            return UiTestHelper.Field<MobilePageItemPanel>(page, name).ItemName;
        }

        [Fact]
        public void AppsPageTurnsToTheLastOfManyPages()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    // 331 apps at 30 a page: 12 pages, more than the pager shows at once.
                    bench.Plug(folder => WriteApps(folder, Enumerable.Range(0, 331).Select(i => "App" + i.ToString("000"))));
                    // With the phone plugged first, the list loads when the page is shown, and the
                    // first page holds 30 rows.
                    MobileInstallApp page = bench.Show(new MobileInstallApp());
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 30));

                    MMTurnPage pager = UiTestHelper.Field<MMTurnPage>(page, "mmTurnPage1");
                    // Button 12 is the last page: 11 full pages take 330 apps, so page 12 holds
                    // only App330.
                    UiTestHelper.Click(PageButton(pager, "12"));
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 1));
                    Assert.Equal("App330", Rows<MobileInstallAppItem>(page)[0].AppInfoUIModel.AppInfo.appName);
                    // NowIndex counts pages from 1.
                    Assert.Equal(12, pager.NowIndex);
                }
            });
        }

        [Fact]
        public void AppsPageSearchShowsTheFirstPageOfTheNewResult()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    // 40 Alpha names and 21 Beta names make 61 apps, on pages of 30, 30 and 1.
                    bench.Plug(folder => WriteApps(folder, Enumerable.Range(0, 40).Select(i => "Alpha" + i.ToString("00"))
                        .Concat(Enumerable.Range(0, 21).Select(i => "Beta" + i.ToString("00")))));
                    MobileInstallApp page = bench.Show(new MobileInstallApp());
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 30));
                    // Page 3 holds the one app left over.
                    UiTestHelper.Click(PageButton(UiTestHelper.Field<MMTurnPage>(page, "mmTurnPage1"), "3"));
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 1));

                    // The lower-case text matches the 40 Alpha apps, with 30 of them on the first
                    // page, and the pager must go back to page 1 rather than stay on page 3.
                    UiTestHelper.Field<SearchControl>(page, "searchControl1").SearchString = "alpha";
                    UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnSearch"));
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileInstallAppItem>(page).Count == 30));
                    Assert.Equal("Alpha00", Rows<MobileInstallAppItem>(page)[0].AppInfoUIModel.AppInfo.appName);
                    Assert.Equal(1, UiTestHelper.Field<MMTurnPage>(page, "mmTurnPage1").NowIndex);
                }
            });
        }

        [Fact]
        public void MusicPageSearchShowsTheFirstPageOfTheNewResult()
        {
            UiThread.Run(() =>
            {
                using (PageBench bench = new PageBench())
                {
                    // 25 songs at 10 a page.
                    bench.Plug(folder =>
                    {
                        string music = Path.Combine(folder, "sdcard", "Music");
                        for (int i = 0; i < 21; i++)
                        {
                            // Each copy of song.mp3 adds one song, which gives pages of 10, 10 and
                            // 5.
                            File.Copy(Path.Combine(music, "song.mp3"), Path.Combine(music, "extra" + i + ".mp3"));
                        }
                    });
                    MobileMusicManager page = bench.Show(new MobileMusicManager());
                    MMTurnPage pager = UiTestHelper.Field<MMTurnPage>(page, "mmTurnPage1");
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileMusicManagerItem>(page).Count == 10));
                    UiTestHelper.Click(PageButton(pager, "3"));
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileMusicManagerItem>(page).Count == 5));

                    // extra1 and extra10 to extra19: 11 songs, 2 pages.
                    UiTestHelper.Field<SearchControl>(page, "searchControl1").SearchString = "extra1";
                    UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnSearch"));
                    Assert.True(UiTestHelper.PumpUntil(() => Rows<MobileMusicManagerItem>(page).Count == 10));
                    // The search returns to page 1, and the pager shrinks to the 2 pages of the
                    // result.
                    Assert.Equal(1, pager.NowIndex);
                    Assert.Equal(2, pager.PageCount);
                }
            });
        }

        /// <summary>
        /// Returns the rows of type T inside the page's panelItem field, in the panel's control
        /// order. Other control types are skipped, so an empty or still-loading list counts as zero
        /// rows.
        /// </summary>
        private static List<T> Rows<T>(Control page) where T : Control
        {
            return UiTestHelper.Field<Control>(page, "panelItem").Controls.OfType<T>().ToList();
        }

        /// <summary>
        /// Single throws when no row or more than one row has the package, so a missing app fails
        /// the test at this point.
        /// </summary>
        private static MobileInstallAppItem Row(MobileInstallApp page, string package)
        {
            return Rows<MobileInstallAppItem>(page).Single(row => row.AppInfoUIModel.AppInfo.packageName == package);
        }

        /// <summary>
        /// Matches on a slash plus the file name at the end of the path, so rain.mp3 cannot match a
        /// name such as xrain.mp3; Single throws on zero or several matches.
        /// </summary>
        private static MobileMusicManagerItem MusicRow(MobileMusicManager page, string fileName)
        {
            return Rows<MobileMusicManagerItem>(page).Single(row => row.MobileMusicUIModel.MobileFileData.path.EndsWith("/" + fileName));
        }

        /// <summary>
        /// Finds a numbered page button among the MMButtonWin8 controls in the pager's panelEx1 by
        /// its TextShow; First throws if the pager is not showing that number.
        /// </summary>
        private static Control PageButton(MMTurnPage pager, string text)
        {
            return UiTestHelper.Field<Control>(pager, "panelEx1").Controls.OfType<MMButtonWin8>().First(button => button.TextShow == text);
        }

        /// <summary>
        /// Replaces apps.xml with one app per name, in order. The i-th name gets package
        /// com.example.app plus i, so App330 becomes com.example.app330; each app has version 1.0,
        /// code 1, and is not on SD.
        /// </summary>
        private static void WriteApps(string folder, IEnumerable<string> names)
        {
            new XDocument(new XElement("apps", names.Select((name, i) => new XElement("app",
                new XAttribute("package", "com.example.app" + i), new XAttribute("name", name), new XAttribute("versionName", "1.0"),
                new XAttribute("versionCode", "1"), new XAttribute("size", "1048576"), new XAttribute("sd", "false")))))
                .Save(Path.Combine(folder, "apps.xml"));
        }

        /// <summary>
        /// Sets or adds an attribute on device.xml's root and saves the file back; it is used
        /// inside Plug's change action, which runs before the phone is seen.
        /// </summary>
        private static void SetDevice(string folder, string attribute, string value)
        {
            XDocument device = XDocument.Load(Path.Combine(folder, "device.xml"));
            device.Root.SetAttributeValue(attribute, value);
            device.Save(Path.Combine(folder, "device.xml"));
        }
    }

    /// <summary>
    /// A program data folder, a window for the page under test, and a copy of the virtual phone
    /// VPHONE001 plugged in on USB or connected over Wi-Fi.
    /// </summary>
    internal sealed class PageBench : IDisposable
    {
        /// <summary>
        /// Kept out of the taskbar and sized to hold the pages; Show adds each page to it, and
        /// Dispose closes it first.
        /// </summary>
        private readonly Form _host = new Form { ShowInTaskbar = false, Size = new Size(840, 640) };
        /// <summary>
        /// Created on the first CopyPhone and shared by every phone that this bench plugs.
        /// </summary>
        private PhoneBench _phones;
        /// <summary>
        /// Set only by PlugWifi.
        /// </summary>
        private VirtualPhoneAgent _agent;

        public PageBench()
        {
            // The data folder is opened at construction, so it exists before any page or phone;
            // Dispose releases it last.
            this.Data = new ProgramDataFolder();
        }

        public ProgramDataFolder Data { get; private set; }

        /// <summary>
        /// The phone's folder.
        /// </summary>
        public string PhoneFolder { get; private set; }

        /// <summary>
        /// The connected phone.
        /// </summary>
        public MMMobileModel Mobile { get; private set; }

        /// <summary>
        /// Shows the page in the window, as the main window shows it. The page's window is made
        /// hidden first: a page starts its work when it loads, and Mono marshals the results to
        /// this thread only once the window is complete, which is not yet so while a visible
        /// window is being made.
        /// </summary>
        public T Show<T>(T page) where T : Control
        {
            page.Visible = false;
            // Reading Handle creates the page's window while the page is still hidden; the
            // variable exists only to force that.
            IntPtr window = page.Handle;
            _host.Controls.Add(page);
            _host.Show();
            page.Visible = true;
            // The condition never holds, so PumpUntil just pumps messages for its limit of 100
            // while the page loads, and its result is ignored.
            UiTestHelper.PumpUntil(() => false, 100);
            return page;
        }

        /// <summary>
        /// Plugs a copy of VPHONE001 in (changed first by the action) and waits until it is connected.
        /// </summary>
        public MMMobileModel Plug(Action<string> change = null)
        {
            // The serial is ZVP plus six hex digits of a new Guid, so each plug gets a fresh phone
            // folder.
            string copy = this.CopyPhone("ZVP" + Guid.NewGuid().ToString("N").Substring(0, 6), change);
            this.PhoneFolder = Path.Combine(_phones.Work, Path.GetFileName(copy));
            // The copy is built and changed under Root, and only then moved into Work, so the
            // phone appears there whole and already changed.
            Directory.Move(copy, this.PhoneFolder);
            // Monitoring is started once the phone's folder is in place.
            AndroidManager.Instance.StartMonitor(IntPtr.Zero);
            return this.WaitConnected();
        }

        /// <summary>
        /// Connects a copy of VPHONE001 over Wi-Fi, through the agent on it.
        /// </summary>
        public MMMobileModel PlugWifi()
        {
            // The Wi-Fi copy keeps a ZVW serial and stays under Root, not Work; it is reached
            // through the agent instead.
            this.PhoneFolder = this.CopyPhone("ZVW" + Guid.NewGuid().ToString("N").Substring(0, 6), null);
            WifiDeviceInfoMonitorModel monitor = ZenvolixGlobalModel.Instance.WifiDeviceInfoMonitorModel;
            // The monitor is given its device info factory before Init.
            monitor.MobileDeviceInfoFactory = new TMobileDeviceInfoFactory();
            monitor.Init();
            _agent = new VirtualPhoneAgent(this.PhoneFolder);
            // The agent connects back to the monitor's port on the loopback address through a
            // connect link.
            _agent.Connect("zenvolix://connect?pcip=127.0.0.1&pcport=" + monitor.Port);
            return this.WaitConnected();
        }

        /// <summary>
        /// An app in the phone's apps.xml; null when it is not installed.
        /// </summary>
        public XElement App(string package)
        {
            // The file is read again on each call, so the result shows what has been written so
            // far; FirstOrDefault gives null for a missing package.
            return XDocument.Load(Path.Combine(this.PhoneFolder, "apps.xml")).Root.Elements("app").FirstOrDefault(a => (string)a.Attribute("package") == package);
        }

        /// <summary>
        /// The phone's device.xml.
        /// </summary>
        public XElement Device()
        {
            // Like App, this loads the file afresh, so a test sees attributes written after the
            // phone connected.
            return XDocument.Load(Path.Combine(this.PhoneFolder, "device.xml")).Root;
        }

        private string CopyPhone(string serial, Action<string> change)
        {
            // PhoneBench is created lazily, the first time a phone is copied, so a bench that
            // never plugs a phone never makes one.
            if (_phones == null)
            {
                _phones = new PhoneBench();
            }
            string copy = Path.Combine(_phones.Root, serial);
            // The stub phone is taken from stubs/phones under the test's base directory.
            CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs", "phones", "VPHONE001"), copy);
            if (change != null)
            {
                // The action gets the copy's path before the phone is connected, so its edits are
                // what the phone shows from the start.
                change(copy);
            }
            return copy;
        }

        private MMMobileModel WaitConnected()
        {
            // Waits until the bench's recorded connection states include Connected, then takes the
            // current phone from MMMainModel.
            Assert.True(UiTestHelper.PumpUntil(() => _phones.States.Contains(Zalsato.Zenvolix.Client.MobileMarketBLL.Entity.MobileConnState.Connected)));
            this.Mobile = MMMainModel.Instance.CurrentMobileModel;
            return this.Mobile;
        }

        /// <summary>
        /// Copies the files of a folder, then recurses into each subfolder; File.Copy throws if a
        /// file of the same name already exists in the target.
        /// </summary>
        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string folder in Directory.GetDirectories(from))
            {
                CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
            }
        }

        /// <summary>
        /// The window goes first, so the pages are gone before their phone is removed. A Wi-Fi
        /// phone's socket is closed before its agent is disposed, then the phone folders go, and
        /// the data folder goes last.
        /// </summary>
        public void Dispose()
        {
            _host.Close();
            _host.Dispose();
            if (this.Mobile != null && this.Mobile.MobileConnectType == MobileConnectType.WIFI)
            {
                this.Mobile.SocketModel.Close();
            }
            if (_agent != null)
            {
                _agent.Dispose();
            }
            if (_phones != null)
            {
                _phones.Dispose();
            }
            this.Data.Dispose();
        }
    }
}
