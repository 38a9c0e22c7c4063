/*
 * Drives the cloud backup and restore pages and the one-key moving page end to end, on phones
 * written as folders and plugged into a PhoneBench. Each test runs through OnPage, which gives it
 * a fresh program data folder, a shown host window and a bench on the UI thread. Phones are
 * written outside the bench's work folder by DataPhone, then moved in by Plug; monitoring starts
 * once per test, and later phones are found by SwapPhone or PlugTwo without starting it again.
 * Tests register window handlers with UiTestHelper.WhenOpen or Answer before the click that opens
 * the window, then pump messages until the awaited state holds. Results are checked against the
 * phone folders, the downloaded cloud content and the usage record in the data folder.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup;
using Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;

namespace ZenvolixTests
{
    /// <summary>
    /// Cloud backup and restore (Caiyun) and one-key moving, on virtual phones holding contacts,
    /// SMS and pictures, with the Caiyun cloud stand-in.
    /// </summary>
    public class BackupTests
    {
        /// <summary>
        /// The one cloud account used by every login here, both through the login window and
        /// through CaiyunLogin; the first test checks it comes back as the logged-in msisdn.
        /// </summary>
        private const string Account = "13800138000";

        /// <summary>
        /// Read anew on each use, so it follows phones being plugged and unplugged; it is null
        /// while no phone is connected.
        /// </summary>
        private static MMMobileModel Current
        {
            get { return MMMainModel.Instance.CurrentMobileModel; }
        }

        [Fact]
        public void CaiyunLoginWithTheSmsPasswordThenBackupPutsThePhoneInTheCloud()
        {
            OnPage(() => new CaiyunBackupReduce(), (data, page, bench) =>
            {
                CaiyunBackupPanel panel = UiTestHelper.Field<CaiyunBackupPanel>(page, "_caiyunBackupPanel1");
                Plug(bench, DataPhone(bench, "ZVXC01", true));
                // Monitoring is started only after the first phone is in the work folder; later
                // phones in a test are plugged without calling it again.
                AndroidManager.Instance.StartMonitor(IntPtr.Zero);
                OKMPanel items = UiTestHelper.Field<OKMPanel>(panel, "okmPanel1");
                // The login must not start before the panel holds its 7 items.
                Assert.True(UiTestHelper.PumpUntil(() => items.CaiyunPanelItems.Count == 7));

                string refused = null;
                // The login window and its message boxes open during the clicks below, so their
                // handlers are chained here before any click.
                UiTestHelper.WhenOpen<CaiyunLoginForm>(login =>
                {
                    UiTestHelper.Field<TextBoxMask>(login, "tbxPhoneNum").Tbx.Text = Account;
                    UiTestHelper.WhenOpen<MMMsgBox>(box =>
                    {
                        UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK"));
                        // The code must be read after the OK click on the sent-code box, once the
                        // request has written its line.
                        string code = LastCaiyunCode();
                        // BeginInvoke queues the wrong-code login behind the current handler, so
                        // the message box has closed before the next login runs.
                        login.BeginInvoke((MethodInvoker)delegate
                        {
                            // Handles the refusal: keeps its text, closes it, then queues the
                            // login with the right code.
                            UiTestHelper.WhenOpen<MMMsgBox>(failed =>
                            {
                                refused = UiTestHelper.Field<Label>(failed, "lblInfo").Text;
                                UiTestHelper.Click(UiTestHelper.Field<Control>(failed, "btnOK"));
                                login.BeginInvoke((MethodInvoker)(() => CaiyunFormLogin(login, code)));
                            });
                            // Picks a six-digit code that differs from the sent one, so the first
                            // login is sure to be refused.
                            CaiyunFormLogin(login, code == "123456" ? "654321" : "123456");
                        });
                    });
                    PhoneConnectionTests.ClickLink(UiTestHelper.Field<LinkLabel>(login, "btnGetVerify"));
                });
                UiTestHelper.Click(UiTestHelper.Field<Control>(UiTestHelper.Field<CaiyunBackupMain>(page, "_caiyunBackupMain1"), "btnLogin"));
                // After the login window closes, the hosting form must be usable again.
                Assert.True(page.FindForm().Enabled);
                Assert.True(panel.Visible);
                MobileCaiyunModel caiyun = Current.MobileCaiyunModel;
                // Waiting for both the login flag and the finished scan, since the backup below
                // needs the scanned cloud state.
                Assert.True(UiTestHelper.PumpUntil(() => panel.HasLogin && caiyun.CaiyunScanFileModel.ModelState == CommonState.Completed));
                // The refused first attempt must have shown this text before the second attempt
                // succeeded.
                Assert.Equal("登录失败", refused);
                Assert.Equal(Account, caiyun.GetThirdResultModel.ResultEntity.msisdn);

                foreach (OKMType type in new[] { OKMType.SMS, OKMType.Contact, OKMType.Picture })
                {
                    items.CaiyunPanelItems[type].Checked = true;
                }
                // Cancel declines the question in the success box; the returned function stays
                // null until the box shows.
                Func<string> notice = Answer("btnCancel");
                UiTestHelper.Click(UiTestHelper.Field<Control>(panel, "btnBackup"));
                // The scan must also finish, since the checks below read the scanned catalogs.
                Assert.True(UiTestHelper.PumpUntil(() => notice() != null && caiyun.CaiyunScanFileModel.ModelState == CommonState.Completed));

                Assert.Equal("备份成功！您是否安装彩云客户端？", notice());
                MMDiskResEntity cloud = caiyun.CaiyunScanFileModel.MMDiskResEntity;
                Assert.True(cloud.IsHaveSms && cloud.IsHaveContact);
                // Exactly one backup catalog exists, named after the virtual phone.
                CatalogInfoEntity backup = Assert.Single(cloud.catalogList);
                Assert.Contains("Virtual ZVXC01", backup.catalogName);
                string zip = Path.Combine(data.Folder, "Picture.zip");
                // Pictures are stored as one content named Picture in the catalog; it is
                // downloaded as a zip to check its entries.
                caiyun.Download(caiyun.FindContent(backup.catalogID, "Picture").contentID, zip);
                using (ZipArchive pictures = ZipFile.OpenRead(zip))
                {
                    // Entry names are sorted so the comparison does not depend on zip order; both
                    // pictures written by DataPhone must be there under their phone paths.
                    Assert.Equal(new[] { "sdcard/DCIM/ZVXC01_1.jpg", "sdcard/DCIM/ZVXC01_2.jpg" }, pictures.Entries.Select(e => e.FullName).OrderBy(n => n).ToArray());
                }
            });
        }

        [Fact]
        public void CaiyunRestoreWritesTheChosenBackupToAnotherPhone()
        {
            OnPage(() => new CaiyunBackupPanel(), (data, panel, bench) =>
            {
                // The first phone's messages and pictures are backed up to the cloud through the
                // models, without the UI.
                string first = PlugAndLoad(bench, "ZVXC02", true);
                CaiyunLogin(Current);
                BackupToCaiyun(Current, new SMSModel(), new PictureModel());
                // Each phone has its own cloud model, so the second phone logs in again.
                string second = SwapPhone(bench, first, "ZVXC03", true);
                CaiyunLogin(Current);

                // Assigned only inside the restore window's handler; the wait below checks it for
                // null first.
                Func<string> notice = null;
                UiTestHelper.WhenOpen<CaiyunReduceForm>(form =>
                {
                    CaiyunReducePanel list = UiTestHelper.Field<CaiyunReducePanel>(form, "caiyunReducePanel1");
                    // Chooses messages at the list level, then pictures inside the expanded backup
                    // item, whose check boxes appear only after it loads.
                    list.Controls.OfType<CheckBoxEx>().Single(c => c.CheckText == "短信").Checked = true;
                    CaiyunReduceItem backup = UiTestHelper.Field<PanelBasePanel>(list, "panelItems").Controls.OfType<CaiyunReduceItem>().Single();
                    backup.Expansion = true;
                    Assert.True(UiTestHelper.PumpUntil(() => backup.Controls.OfType<CheckBoxEx>().Any()));
                    backup.Controls.OfType<CheckBoxEx>().Single(c => c.CheckText == "Picture").Checked = true;
                    notice = Answer("btnCancel");
                    UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK"));
                });
                UiTestHelper.Click(UiTestHelper.Field<Control>(panel, "btnReduce"));
                Assert.True(UiTestHelper.PumpUntil(() => notice != null && notice() != null));

                Assert.Equal("还原成功！您是否安装彩云客户端？", notice());
                Assert.True(File.Exists(Path.Combine(second, "sdcard", "DCIM", "ZVXC02_1.jpg")));
                // The second phone keeps its own 2 messages and gains the first phone's 2, giving
                // 4.
                Assert.Equal(4, Count(second, "sms.xml"));
                // Contacts were not backed up, so only the second phone's own 2 remain.
                Assert.Equal(2, Count(second, "contacts.xml"));
            });
        }

        [Fact]
        public void CaiyunRestoreShowsAnEmptyBackupAsHavingNoItems()
        {
            OnPage(() => new CaiyunBackupPanel(), (data, panel, bench) =>
            {
                PlugAndLoad(bench, "ZVXC04", true);
                CaiyunLogin(Current);
                // A backup folder with nothing in it, as a backup that stopped before its first file
                // leaves behind.
                MobileCaiyunModel caiyun = Current.MobileCaiyunModel;
                caiyun.CreateBackFileModel.BackCatalogID = caiyun.CaiyunScanFileModel.BackCatalogID;
                caiyun.CreateBackFileModel.ZalsatoExecute();
                caiyun.CaiyunScanFileModel.ZalsatoExecute();

                bool loaded = false;
                string[] body = null;
                UiTestHelper.WhenOpen<CaiyunReduceForm>(form =>
                {
                    CaiyunReducePanel list = UiTestHelper.Field<CaiyunReducePanel>(form, "caiyunReducePanel1");
                    CaiyunReduceItem backup = UiTestHelper.Field<PanelBasePanel>(list, "panelItems").Controls.OfType<CaiyunReduceItem>().Single();
                    backup.Expansion = true;
                    // Waits for the disk result and for the item to hold no PictureBox before
                    // reading its labels; the outcome is kept and asserted after the window
                    // closes.
                    loaded = UiTestHelper.PumpUntil(() => caiyun.GetDiskResultModel.ModelState == CommonState.Complete && !backup.Controls.OfType<PictureBox>().Any());
                    body = backup.Controls.OfType<Label>().Select(label => label.Text).ToArray();
                    // The window is closed from inside the handler so the click on btnReduce can
                    // return.
                    UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnClose"));
                });
                UiTestHelper.Click(UiTestHelper.Field<Control>(panel, "btnReduce"));

                Assert.True(loaded);
                // The empty backup must show only this label.
                Assert.Equal(new[] { "无备份项目" }, body);
            });
        }

        [Fact]
        public void OneKeyMovingCopiesTheCheckedContentsToTheOtherPhone()
        {
            OnPage(() => LoggedInPage(), (data, page, bench) =>
            {
                // Plugs the source and a receiving phone with an SD card; the label must name the
                // second phone as the receiving one.
                string target = PlugTwo(bench, page, "ZVXM01", "ZVXM02", true);
                Assert.Equal("Virtual ZVXM02", UiTestHelper.Field<Label>(page, "lblReduceMobileName").Text);
                OKMPanel source = UiTestHelper.Field<OKMPanel>(page, "okmPanel1");
                foreach (OKMType type in new[] { OKMType.SMS, OKMType.Contact, OKMType.Picture })
                {
                    source.Items[type].Checked = true;
                }
                // Answer is registered before the click so the result box is caught when the move
                // ends.
                Func<string> notice = Answer("btnOK");
                UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnOKM"));
                Assert.True(UiTestHelper.PumpUntil(() => notice() != null));

                Assert.Equal("恭喜,您已经搬家成功！", notice());
                // Each count is the receiving phone's own 2 entries plus the 2 moved from the
                // source.
                Assert.Equal(4, Count(target, "contacts.xml"));
                Assert.Equal(4, Count(target, "sms.xml"));
                Assert.True(File.Exists(Path.Combine(target, "sdcard", "DCIM", "ZVXM01_2.jpg")));
                // The move leaves exactly one usage record, of type "2", naming the source phone's
                // IMEI and an appStatus of "-1".
                XElement record = UsageRecord(data);
                Assert.Equal("2", (string)record.Element("type"));
                Assert.Equal("86ZVXM01", (string)record.Element("backupIMEI"));
                Assert.Equal("-1", (string)record.Element("appStatus"));
            });
        }

        [Fact]
        public void OnePhoneBackupIsRestoredToTheNextPhonePluggedIn()
        {
            OnPage(() => LoggedInPage(), (data, page, bench) =>
            {
                string first = Plug(bench, DataPhone(bench, "ZVXS01", true));
                AndroidManager.Instance.StartMonitor(IntPtr.Zero);
                // The same button starts the backup and, once a backup exists, the restore; its
                // text is checked below.
                OKMPanel backupPanel = UiTestHelper.Field<OKMPanel>(page, "backupPanel");
                ButtonBase start = UiTestHelper.Field<ButtonBase>(page, "btnBackup");
                Assert.True(UiTestHelper.PumpUntil(() => backupPanel.Items.Count == 7 && start.Enabled));
                backupPanel.Items[OKMType.SMS].Checked = true;
                backupPanel.Items[OKMType.Contact].Checked = true;
                UiTestHelper.Click(start);
                // The waiting panel going back onto the page marks the backup's end; the local
                // backup then lies in the data folder's Backuptemp.
                Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<OKMWaitingPanel>(page, "WaitingPanel").Parent == page));
                Assert.True(File.Exists(Path.Combine(data.Folder, "Backuptemp", "Sms.xml")));

                // The second phone has no SD card; messages and contacts are restored all the
                // same.
                string second = SwapPhone(bench, first, "ZVXS02", false);
                // The button turns into a restore button once the new phone is read.
                Assert.True(UiTestHelper.PumpUntil(() => start.BtnText == "开始还原"));
                Func<string> notice = Answer("btnOK");
                UiTestHelper.Click(start);
                Assert.True(UiTestHelper.PumpUntil(() => notice() != null));

                Assert.Equal("还原成功！", notice());
                // The restored 2 contacts and 2 messages are added to the second phone's own 2 of
                // each.
                Assert.Equal(4, Count(second, "contacts.xml"));
                Assert.Equal(4, Count(second, "sms.xml"));
                // A restore record has type "1" and names both phones' IMEIs.
                XElement record = UsageRecord(data);
                Assert.Equal("1", (string)record.Element("type"));
                Assert.Equal("86ZVXS02", (string)record.Element("restoreIMEI"));
                Assert.Equal("86ZVXS01", (string)record.Element("backupIMEI"));
            });
        }

        [Fact]
        public void OnePhoneBackupPanelCountsTheBooksOfALaterScan()
        {
            OnPage(() => new OKM(), (data, page, bench) =>
            {
                string phone = Plug(bench, DataPhone(bench, "ZVXB01", true));
                AndroidManager.Instance.StartMonitor(IntPtr.Zero);
                OKMPanel backupPanel = UiTestHelper.Field<OKMPanel>(page, "backupPanel");
                Assert.True(UiTestHelper.PumpUntil(() => backupPanel.Items.Count == 7 && UiTestHelper.Field<ButtonBase>(page, "btnBackup").Enabled));
                // DataPhone writes no books, so the count starts at 0.
                Assert.Equal(0, backupPanel.Items[OKMType.Book].Count);

                Directory.CreateDirectory(Path.Combine(phone, "sdcard", "Books"));
                File.WriteAllText(Path.Combine(phone, "sdcard", "Books", "novel.txt"), "a book");
                // The count changes only after a new scan; one text file in sdcard\Books raises it
                // to 1.
                Current.ScanFileModel.ZalsatoExecuteAsyn();

                Assert.True(UiTestHelper.PumpUntil(() => backupPanel.Items[OKMType.Book].Count == 1));
            });
        }

        [Fact]
        public void MovingRefusesFilesWhenTheReceivingPhoneHasNoSdCard()
        {
            OnPage(() => new OKM(), (data, page, bench) =>
            {
                // The receiving phone is written with no SD card.
                string target = PlugTwo(bench, page, "ZVXN01", "ZVXN02", false);
                OKMPanel source = UiTestHelper.Field<OKMPanel>(page, "okmPanel1");
                source.Items[OKMType.SMS].Checked = true;
                source.Items[OKMType.Picture].Checked = true;
                Func<string> notice = Answer("btnOK");
                UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnOKM"));
                Assert.True(UiTestHelper.PumpUntil(() => notice() != null));

                // The notice refuses files; the picture check is cleared while the message check
                // stays.
                Assert.StartsWith("您的导入手机没有SD卡", notice());
                Assert.False(source.Items[OKMType.Picture].Checked);
                Assert.True(source.Items[OKMType.SMS].Checked);
                // Once the notice shows, the receiving phone's messages still number its own 2.
                Assert.Equal(2, Count(target, "sms.xml"));
            });
        }

        [Fact]
        public void RestoredFilesFailOnAPhoneWithoutSdCardWhileMessagesArrive()
        {
            // A bare Panel is enough here, since backup and restore run through the models.
            OnPage(() => new Panel(), (data, page, bench) =>
            {
                string first = PlugAndLoad(bench, "ZVXD01", true);
                SMSModel sms = new SMSModel();
                PictureModel pictures = new PictureModel();
                // Local backup is chosen on each phone model, as the second phone gets a new model
                // after the swap.
                Current.BackupType = BackupType.Local;
                // The same item models are reused for the restore, so their picture counts carry
                // over from backup to restore.
                Run(new BackupModel(Current), sms, pictures);
                Assert.Equal(2, pictures.SuccessCount);

                string second = SwapPhone(bench, first, "ZVXD02", false);
                Current.BackupType = BackupType.Local;
                Run(new ReduceModel(Current), sms, pictures);

                // Every picture fails on the phone without an SD card, yet messages are restored:
                // 2 own plus 2 restored make 4.
                Assert.All(pictures.GetReduceModel(), file => Assert.Equal(CommonState.Error, file.ModelState));
                Assert.Equal(2, pictures.FailureCount);
                Assert.False(File.Exists(Path.Combine(second, "sdcard", "DCIM", "ZVXD01_1.jpg")));
                Assert.Equal(4, Count(second, "sms.xml"));
            });
        }

        /// <summary>
        /// On the UI thread, with a fresh data folder: puts the page on a shown window, then runs
        /// the body with virtual phones.
        /// </summary>
        private static void OnPage<TPage>(Func<TPage> create, Action<ProgramDataFolder, TPage, PhoneBench> body) where TPage : Control
        {
            // Everything, including disposal, runs on the UI thread.
            UiThread.Run(() =>
            {
                // The usings close in reverse: the bench goes first, then the window, and the data
                // folder last.
                using (ProgramDataFolder data = new ProgramDataFolder())
                using (Form host = new Form())
                {
                    TPage page = create();
                    host.Controls.Add(page);
                    host.Show();
                    using (PhoneBench bench = new PhoneBench())
                    {
                        body(data, page, bench);
                    }
                }
            });
        }

        /// <summary>
        /// Answers the next message box with the button; the function gives its text once shown.
        /// </summary>
        private static Func<string> Answer(string button)
        {
            // Filled by the handler when the box shows; the returned closure reads it later, so
            // callers poll it while pumping.
            string text = null;
            UiTestHelper.WhenOpen<MMMsgBox>(box =>
            {
                text = UiTestHelper.Field<Label>(box, "lblInfo").Text;
                UiTestHelper.Click(UiTestHelper.Field<Control>(box, button));
            });
            return () => text;
        }

        /// <summary>
        /// The one-key moving page after logging in to the market (its usage records carry the user).
        /// </summary>
        private static OKM LoggedInPage()
        {
            // Logging in to the market before the page is created; the presenter is disposed
            // before the page exists.
            RecordingLoginView view = new RecordingLoginView();
            using (new LoginViewPresenter(view))
            {
                Assert.Equal(LoginResultType.Success, view.Login("zhangsan", "abc123"));
            }
            return new OKM();
        }

        /// <summary>
        /// Plugs the first phone in, then the second, and waits until the page offers the move;
        /// returns the second phone's folder.
        /// </summary>
        private static string PlugTwo(PhoneBench bench, OKM page, string source, string target, bool targetSdCard)
        {
            // The second phone goes in only after the first is current, so the first stays the
            // source and the second becomes the receiving phone.
            Plug(bench, DataPhone(bench, source, true));
            AndroidManager.Instance.StartMonitor(IntPtr.Zero);
            Assert.True(UiTestHelper.PumpUntil(() => Current != null));
            string folder = Plug(bench, DataPhone(bench, target, targetSdCard));
            OKMPanel items = UiTestHelper.Field<OKMPanel>(page, "okmPanel1");
            Control move = UiTestHelper.Field<Control>(page, "btnOKM");
            // The move button must be enabled as well, which needs both phones.
            Assert.True(UiTestHelper.PumpUntil(() => items.Items.Count == 7 && move.Enabled));
            return folder;
        }

        /// <summary>
        /// Plugs the first phone in and waits until its contents are read.
        /// </summary>
        private static string PlugAndLoad(PhoneBench bench, string serial, bool sdCard)
        {
            string folder = Plug(bench, DataPhone(bench, serial, sdCard));
            AndroidManager.Instance.StartMonitor(IntPtr.Zero);
            Assert.True(UiTestHelper.PumpUntil(() => Current != null && Current.ScanFileModel.ModelState == CommonState.Completed));
            return folder;
        }

        /// <summary>
        /// Unplugs a phone, plugs another in and waits until its contents are read.
        /// </summary>
        private static string SwapPhone(PhoneBench bench, string unplug, string serial, bool sdCard)
        {
            // Deleting the plugged folder unplugs the phone.
            Directory.Delete(unplug, true);
            // Waiting for no current phone first, so the wait below can only be met by the new
            // phone, not the one just removed.
            Assert.True(UiTestHelper.PumpUntil(() => Current == null));
            string folder = Plug(bench, DataPhone(bench, serial, sdCard));
            Assert.True(UiTestHelper.PumpUntil(() => Current != null && Current.ScanFileModel.ModelState == CommonState.Completed));
            return folder;
        }

        private static int Count(string phone, string file)
        {
            // Counts the root's child elements; for sms.xml from DataPhone this is 2.
            return XDocument.Load(Path.Combine(phone, file)).Root.Elements().Count();
        }

        private static XElement UsageRecord(ProgramDataFolder data)
        {
            // Single throws unless the Sync folder holds exactly one file, so a test with two
            // records fails here.
            return XDocument.Load(Directory.GetFiles(Path.Combine(data.Folder, "ClientDB", "Sync")).Single()).Root.Element("AKeyToMoveEntity");
        }

        /// <summary>
        /// Writes a phone outside the plugged-in folder: device.xml (with an SD card or none), two
        /// apps, two contacts and two messages named after the serial, and two pictures.
        /// </summary>
        private static string DataPhone(PhoneBench bench, string serial, bool sdCard)
        {
            // An SD card is given as nonzero total and free sizes, no card as zeros; the phone is
            // written under bench.Root, outside the work folder.
            string folder = bench.AddPhone(serial, sdCard ? " sdTotal=\"1073741824\" sdFree=\"536870912\"" : " sdTotal=\"0\" sdFree=\"0\"", bench.Root);
            // Contact and message texts carry the serial, so data moved between phones can be told
            // apart.
            File.WriteAllText(Path.Combine(folder, "contacts.xml"), "<contacts><contact name=\"" + serial + " A\" phone=\"13800000001\" email=\"\" /><contact name=\"" + serial + " B\" phone=\"13800000002\" email=\"\" /></contacts>");
            File.WriteAllText(Path.Combine(folder, "sms.xml"), "<smses><sms address=\"10086\" date=\"2024-01-01 10:00:00\" type=\"inbox\">" + serial + " 1</sms><sms address=\"10086\" date=\"2024-01-01 10:01:00\" type=\"sent\">" + serial + " 2</sms></smses>");
            string dcim = Path.Combine(folder, "sdcard", "DCIM");
            Directory.CreateDirectory(dcim);
            File.WriteAllText(Path.Combine(dcim, serial + "_1.jpg"), "picture 1 of " + serial);
            File.WriteAllText(Path.Combine(dcim, serial + "_2.jpg"), "picture 2 of " + serial);
            return folder;
        }

        /// <summary>
        /// Plugs a written phone in.
        /// </summary>
        private static string Plug(PhoneBench bench, string folder)
        {
            // Moving the whole folder makes the phone appear in the work folder complete in one
            // step; the old path no longer exists afterwards.
            string plugged = Path.Combine(bench.Work, Path.GetFileName(folder));
            Directory.Move(folder, plugged);
            return plugged;
        }

        private static string LastCaiyunCode()
        {
            // Takes the last space-separated word of the last line as the code, e.g. a last line
            // ending " 482913" gives "482913".
            string[] lines = File.ReadAllLines(Path.Combine(CaiyunWS.DataFolder, "sms.txt"));
            return lines[lines.Length - 1].Split(' ').Last();
        }

        /// <summary>
        /// Logs in on the Caiyun login window with the code, as the user types it.
        /// </summary>
        private static void CaiyunFormLogin(CaiyunLoginForm login, string code)
        {
            UiTestHelper.Field<TextBoxMask>(login, "tbxVerify").Tbx.Text = code;
            UiTestHelper.Click(UiTestHelper.Field<Control>(login, "btnLogin"));
        }

        private static void CaiyunLogin(MMMobileModel phone)
        {
            MobileCaiyunModel caiyun = phone.MobileCaiyunModel;
            // The order matters: request the code, read it, log in with account and code, then
            // scan so BackCatalogID and the catalogs are loaded.
            caiyun.GetDyncPasswdResultModel.Account = Account;
            caiyun.GetDyncPasswdResultModel.ZalsatoExecute();
            caiyun.GetThirdResultModel.msisdn = Account;
            caiyun.GetThirdResultModel.dycpwd = LastCaiyunCode();
            caiyun.GetThirdResultModel.ZalsatoExecute();
            caiyun.CaiyunScanFileModel.ZalsatoExecute();
        }

        private static void BackupToCaiyun(MMMobileModel phone, params BackupReduceItemModel[] models)
        {
            // Creates a backup catalog under the scanned backup folder; each model then writes
            // into the new catalog.
            phone.MobileCaiyunModel.CreateBackFileModel.BackCatalogID = phone.MobileCaiyunModel.CaiyunScanFileModel.BackCatalogID;
            phone.MobileCaiyunModel.CreateBackFileModel.ZalsatoExecute();
            foreach (BackupReduceItemModel model in models)
            {
                model.CatalogID = phone.MobileCaiyunModel.CreateBackFileModel.Result.catalogID;
            }
            // Normal backup type sends the run to the cloud, unlike BackupType.Local used for
            // local backups.
            phone.BackupType = BackupType.Normal;
            Run(new BackupModel(phone), models);
            // Rescanning makes the new backup show in the catalog list.
            phone.MobileCaiyunModel.CaiyunScanFileModel.ZalsatoExecute();
        }

        /// <summary>
        /// Runs a backup or restore of the models and waits for it.
        /// </summary>
        private static void Run<TState>(BackupReduceRunModel<TState> run, params BackupReduceItemModel[] models)
        {
            bool done = false;
            foreach (BackupReduceItemModel model in models)
            {
                run.AddBackupReduceModel(model);
            }
            // Subscribing before the asynchronous start so the completion cannot be missed; the
            // flag is set on completion and pumped for below.
            run.ZalsatoExecuteAsynCompleted += (sender, e) => done = true;
            run.ZalsatoExecuteAsyn();
            Assert.True(UiTestHelper.PumpUntil(() => done));
        }
    }
}
