/*
 * Drives the store's controls against a freshly logged-in program and, where needed, a virtual
 * phone, then checks the phone's files and apps, the task panels and the local lists. Each test
 * runs inside UiThread.Run and builds a StoreBench. The bench edits the config, restarts and logs
 * in, shows a host form, and installs HostContext so that completions of asynchronous work come
 * back to that form's thread. Tests add controls with bench.Show and start work by clicking
 * private buttons found by reflection. They then wait with UiTestHelper.PumpUntil, which keeps the
 * message loop running so those completions can arrive.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client;
using Zalsato.Zenvolix.Client.MobileMarketNewUI;
using Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace ZenvolixTests
{
    /// <summary>
    /// The store's resources on the PC and the phone: downloads, installs from the local lists,
    /// imported PC files, themes, the off-shelf check and the task panels.
    /// </summary>
    public class StoreTests
    {
        /// <summary>
        /// Downloads resource 20001 to the PC, then installs it from a download row. The completed
        /// count reaching 1 proves the task left the doing list, and the phone's apps.xml then
        /// holds the downloaded version.
        /// </summary>
        [Fact]
        public void DownloadedAppInstallsOnThePhoneAndItsTaskMovesToCompleted()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    TaskDoingPanel doing = bench.Show(new TaskDoingPanel());
                    TaskCompletedPanel completed = bench.Show(new TaskCompletedPanel());
                    bench.ConnectPhone();
                    bench.Download("20001");
                    // A finished download is stored in APKDir under the resource id with an .apk
                    // extension.
                    Assert.True(File.Exists(ZenvolixGlobalModel.Instance.APKDir + "20001.apk"));

                    ResourceDownloadItem item = bench.Show(new ResourceDownloadItem());
                    // The row is fed the entry that the download added to
                    // LocalResourceManagerModel, looked up by id.
                    item.SetResourceItem(LocalResourceManagerModel.Instance.Find(resource => resource.Id == "20001"));
                    // Click raises OnClick by reflection, because the button is a private field
                    // with no public click method.
                    UiTestHelper.Click(UiTestHelper.Field<ButtonBase>(item, "btnInstall"));

                    // PumpUntil returns false after 10 seconds by default, so a task that never
                    // completes fails here and does not hang the test.
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Label>(completed, "btnCompleted").Text == "已完成(1)"));
                    Assert.Equal("2.0", bench.PhoneApp("com.zalsato.quicknote").Attribute("versionName").Value);
                    Assert.Equal(0, bench.Phone.DoingManagerModel.ItemCount);
                    Assert.Equal("进行中(0)", UiTestHelper.Field<Label>(doing, "btnDoing").Text);
                    // The button text changes only after the install check reruns, so it is polled
                    // rather than read once.
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<ButtonBase>(item, "btnInstall").BtnText == "已安装"));
                }
            });
        }

        /// <summary>
        /// Imports two PC files, an mp3 and an APK, and installs each from its own computer-file
        /// row. The mp3 is pushed to the phone's sdcard Music folder, and the APK is installed with
        /// its version and also copied under APKFile.
        /// </summary>
        [Fact]
        public void ImportedPcFilesArePushedOrInstalledOnThePhone()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    bench.ConnectPhone();
                    string song = Path.Combine(bench.Folder, "song.mp3");
                    File.WriteAllText(song, "a song");
                    LocalFileEntity music = LocalFileManagerModel.Instance.AddFile(song);
                    // WriteApk builds a zip whose AndroidManifest.xml carries the package, version
                    // and code, and the next assertion shows that AddFile reads the package name
                    // from it.
                    LocalFileEntity app = LocalFileManagerModel.Instance.AddFile(bench.WriteApk("工具.apk", "com.example.tool", "3.1", 31));
                    Assert.Equal((int)FileResourceType.音乐, music.FileResourceType);
                    Assert.Equal("com.example.tool", app.PackageName);

                    foreach (LocalFileEntity file in new[] { music, app })
                    {
                        ResourceComputerItem row = bench.Show(new ResourceComputerItem());
                        row.setResourceItem(file);
                        UiTestHelper.Click(UiTestHelper.Field<ButtonBase>(row, "btnInstall"));
                    }

                    // Both tasks must reach the phone's completed list, so a push and an install
                    // can finish in either order.
                    Assert.True(UiTestHelper.PumpUntil(() => bench.Phone.CompletedManagerModel.ItemCount == 2));
                    Assert.Equal("a song", File.ReadAllText(Path.Combine(bench.PhoneFolder, "sdcard", "Music", "song.mp3")));
                    Assert.Equal("3.1", bench.PhoneApp("com.example.tool").Attribute("versionName").Value);
                    // The copied APK is named "localfile" plus the entity's ID, under APKFile in
                    // the data folder.
                    Assert.True(File.Exists(Path.Combine(bench.Folder, "APKFile", "localfile" + app.ID + ".apk")));
                }
            });
        }

        /// <summary>
        /// Turns on the phone-number prompt, then clicks install on a video row. The first number
        /// typed must be refused with the form kept open, and the second is accepted and stored on
        /// the phone's device info.
        /// </summary>
        [Fact]
        public void PhoneNumberAskedBeforeAnInstallIsKeptForThePhone()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    bench.ConnectPhone();
                    // Both config flags are set so that the install click opens PhoneNumForm
                    // before the push starts.
                    MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer = true;
                    MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber = true;
                    string video = Path.Combine(bench.Folder, "clip.mp4");
                    File.WriteAllText(video, "a clip");
                    ResourceComputerItem row = bench.Show(new ResourceComputerItem());
                    row.setResourceItem(LocalFileManagerModel.Instance.AddFile(video));
                    // The callback sets this flag, and it is asserted only after the click
                    // returns. The test depends on the callback having run while the form was
                    // still open during that click.
                    bool refused = false;
                    // Registered before the click, because the click opens the form and does not
                    // return while the form is shown.
                    UiTestHelper.WhenOpen<PhoneNumForm>(form =>
                    {
                        TextBox number = UiTestHelper.Field<TextBoxMask>(form, "txtPhoneNum").Tbx;
                        number.Text = "2380000000";
                        UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOk"));
                        // A refusal is shown by the error label becoming visible while the form
                        // stays open.
                        refused = UiTestHelper.Field<Label>(form, "lblError").Visible && form.Visible;
                        number.Text = "13800000009";
                        UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOk"));
                    });
                    UiTestHelper.Click(UiTestHelper.Field<ButtonBase>(row, "btnInstall"));

                    Assert.True(refused);
                    // The accepted number ends up on the connected phone's MobileDeviceInfo.
                    Assert.Equal("13800000009", bench.Phone.MobileDeviceInfo.PhoneNumber);
                    Assert.True(UiTestHelper.PumpUntil(() => bench.Phone.CompletedManagerModel.ItemCount == 1));
                    // A video file lands under sdcard/Video on the phone.
                    Assert.True(File.Exists(Path.Combine(bench.PhoneFolder, "sdcard", "Video", "clip.mp4")));
                }
            });
        }

        /// <summary>
        /// A downloaded theme goes into LocalThemeManagerModel, not the resource list. Installing
        /// it from a ThemeItem puts its package on the phone and makes the row selectable.
        /// </summary>
        [Fact]
        public void DownloadedThemeInstallsOnThePhone()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    bench.ConnectPhone();
                    bench.Download("30001");
                    // Null here shows the theme download was kept out of
                    // LocalResourceManagerModel.
                    Assert.Null(LocalResourceManagerModel.Instance.Find(resource => resource.Id == "30001"));

                    ThemeItem row = bench.Show(new ThemeItem());
                    row.setThemeItem(LocalThemeManagerModel.Instance.Find(resource => resource.Id == "30001"));
                    UiTestHelper.Click(UiTestHelper.Field<ButtonBase>(row, "btnInstall"));

                    Assert.True(UiTestHelper.PumpUntil(() => bench.PhoneApp("com.zalsato.theme.starry") != null && row.CanSelected));
                    // The import time shows as today's date in yyyy-MM-dd.
                    Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), UiTestHelper.Field<Label>(row, "lblImportTime").Text);
                }
            });
        }

        /// <summary>
        /// The phone already has quicknote 2.5 (code 25) and the download is 2.0. The row must
        /// still offer an enabled install, and confirming the prompt replaces the phone's copy with
        /// 2.0.
        /// </summary>
        [Fact]
        public void AppWhosePhoneVersionIsHigherCanBeInstalledFromTheEnabledButton()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    bench.ConnectPhone();
                    // Installed before the download so that the row's install check finds a higher
                    // version on the phone.
                    bench.Phone.InstallApk(bench.WriteApk("quicknote-2.5.apk", "com.zalsato.quicknote", "2.5", 25));
                    bench.Download("20001");

                    ResourceDownloadItem item = bench.Show(new ResourceDownloadItem());
                    item.SetResourceItem(LocalResourceManagerModel.Instance.Find(resource => resource.Id == "20001"));
                    ButtonBase install = UiTestHelper.Field<ButtonBase>(item, "btnInstall");
                    // The install check has run and found the phone's higher version.
                    Assert.True(UiTestHelper.PumpUntil(() =>
                    {
                        // The check model is private and stays null until the row creates it, so
                        // each part is null-checked while polling.
                        AppHasInstallModel check = UiTestHelper.Field<AppHasInstallModel>(item, "_appHasInstallModel");
                        return check != null && check.HasInstallInfo != null && check.HasInstallInfo.LowVersion;
                    }));
                    // Pumps for about 300 ms no matter what, because the condition is always false
                    // and the result is ignored. This lets the button settle after the check
                    // before its text is read.
                    UiTestHelper.PumpUntil(() => false, 300);
                    Assert.Equal("安装", install.BtnText);
                    Assert.True(install.Enabled && item.CanSelected);

                    // Installing over a higher version opens an MMMsgBox, and this closes it as
                    // soon as it appears.
                    UiTestHelper.WhenOpen<Zalsato.Zenvolix.Client.Window.MMMsgBox>(box => box.Close());
                    UiTestHelper.Click(install);

                    // The cast to string gives null rather than throwing while the attribute is
                    // missing during polling.
                    Assert.True(UiTestHelper.PumpUntil(() => (string)bench.PhoneApp("com.zalsato.quicknote").Attribute("versionName") == "2.0"));
                }
            });
        }

        /// <summary>
        /// Downloads 20002, then marks it pulled in the catalogue XML that the service reads. The
        /// row's off-shelf check must disable install, record status "1", and the service must stop
        /// returning the resource.
        /// </summary>
        [Fact]
        public void PulledResourceCannotBeInstalled()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    bench.Download("20002");
                    string catalogue = Path.Combine(MMZebraWS.DataFolder, "catalogue.xml");
                    XDocument document = XDocument.Load(catalogue);
                    // Single throws unless the id appears exactly once, so a changed catalogue
                    // fails here and not later.
                    document.Root.Elements("resource").Single(item => (string)item.Attribute("id") == "20002").SetAttributeValue("pulled", true);
                    document.Save(catalogue);

                    ResourceDownloadItem row = bench.Show(new ResourceDownloadItem());
                    row.SetResourceItem(LocalResourceManagerModel.Instance.Find(resource => resource.Id == "20002"));

                    // The install button turns disabled only after the asynchronous check, so it
                    // is polled.
                    Assert.True(UiTestHelper.PumpUntil(() => !UiTestHelper.Field<ButtonBase>(row, "btnInstall").Enabled));
                    Assert.False(row.CanSelected);
                    Assert.Equal("1", ExamineResourceManageModel.Instance.Find(resource => resource.Id == "20002").Status);
                    Assert.Null(bench.Resource("20002"));
                }
            });
        }

        /// <summary>
        /// Points resource 20002's download URL at a missing file and runs it through the phone's
        /// resource model. The model fails with Download_Fail; the phone's doing list stays empty,
        /// but the doing panel keeps a failed row until that row is deleted.
        /// </summary>
        [Fact]
        public void FailedDownloadShowsInTheDoingPanelUntilDeleted()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    TaskDoingPanel doing = bench.Show(new TaskDoingPanel());
                    bench.ConnectPhone();
                    ResourceEntity entity = bench.Resource("20002");
                    // Changing that part of the URL makes the request miss, so the download fails.
                    entity.DownloadURL = entity.DownloadURL.Replace("weather", "missing");
                    IResourceModel model = bench.Phone.ResourceManagerModel.CreateModel(entity);
                    model.ZalsatoExecuteAsyn();

                    Assert.True(UiTestHelper.PumpUntil(() => model.ModelState == CommonState.Fail));
                    Assert.Equal("Download_Fail", model.CommonException.ExceptionCode);
                    // The failed task is not counted in the phone's doing list, yet the panel
                    // below still shows it.
                    Assert.Equal(0, bench.Phone.DoingManagerModel.ItemCount);
                    FlowLayoutPanel rows = UiTestHelper.Field<FlowLayoutPanel>(doing, "doingPanel");
                    Assert.True(UiTestHelper.PumpUntil(() => rows.Controls.Count == 1 && UiTestHelper.Field<Label>(rows.Controls[0], "lblErro").Text == "下载失败"));

                    // Deleting the row also removes the model from the global download manager's
                    // doing list.
                    UiTestHelper.Click(UiTestHelper.Field<ButtonBase>(rows.Controls[0], "btnDelete"));
                    Assert.True(UiTestHelper.PumpUntil(() => rows.Controls.Count == 0));
                    Assert.Equal(0, ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount);
                }
            });
        }

        /// <summary>
        /// Pushes a .txt file to the phone and waits for the completed count to reach 1. The row is
        /// typed as reading; selecting it and pressing the panel's delete brings the count back to
        /// 0, while the pushed file stays on the phone.
        /// </summary>
        [Fact]
        public void CompletedTaskIsDeletedFromTheCompletedPanel()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    TaskCompletedPanel completed = bench.Show(new TaskCompletedPanel());
                    bench.ConnectPhone();
                    string book = Path.Combine(bench.Folder, "book.txt");
                    File.WriteAllText(book, "a book");
                    bench.Phone.LocalFilePushManagerModel.CreateModel(LocalFileManagerModel.Instance.AddFile(book)).ZalsatoExecuteAsyn();
                    Label count = UiTestHelper.Field<Label>(completed, "btnCompleted");
                    Assert.True(UiTestHelper.PumpUntil(() => count.Text == "已完成(1)"));

                    // The panel's first child is the only row, since the count shows exactly one
                    // task.
                    TaskCompleteItem row = (TaskCompleteItem)UiTestHelper.Field<FlowLayoutPanel>(completed, "completePanel").Controls[0];
                    Assert.Equal("阅读", UiTestHelper.Field<Label>(row, "lblType").Text);
                    // The panel's delete acts on selected rows, so the row is selected first.
                    row.IsSelect = true;
                    UiTestHelper.Click(UiTestHelper.Field<Control>(completed, "btnDelete"));

                    Assert.True(UiTestHelper.PumpUntil(() => count.Text == "已完成(0)"));
                    Assert.True(File.Exists(Path.Combine(bench.PhoneFolder, "sdcard", "Books", "book.txt")));
                }
            });
        }

        /// <summary>
        /// Sends a list of two resources to the main form while a folder blocks each download's
        /// part file, so both fail and the doing control shows a failure. After the folders are
        /// removed, the same list is sent again, and exactly two download models end Completed.
        /// </summary>
        [Fact]
        public void ListWhoseDownloadsFailedIsDownloadedWhenAskedAgain()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                using (MM_MainForm main = new MM_MainForm())
                {
                    // The window's handlers run once it has its window.
                    IntPtr window = main.Handle;
                    // A folder in the place of a download's part file makes the download fail.
                    string[] parts = { ZenvolixGlobalModel.Instance.APKDir + "20001.apk.part", ZenvolixGlobalModel.Instance.APKDir + "20002.apk.part" };
                    // Creating a folder at the part-file path is what makes these downloads fail.
                    Array.ForEach(parts, part => Directory.CreateDirectory(part));
                    // A JSON array of ResourceID objects, as InstallResourceList takes it.
                    string list = "[{\"ResourceID\":\"20001\"},{\"ResourceID\":\"20002\"}]";
                    // True only when exactly two models in the download manager are in the given
                    // state.
                    Func<CommonState, bool> both = state => ZenvolixGlobalModel.Instance.DownloadManagerModel.GetAllItem().Count(model => model.ModelState == state) == 2;
                    main.InstallResourceList(list);
                    Assert.True(UiTestHelper.PumpUntil(() => both(CommonState.Fail)));
                    // TypeStr is trimmed because the control pads its text.
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<TaskDoingControl>(main, "taskDoingControl1").TypeStr.Trim() == "任务失败"));

                    Array.ForEach(parts, part => Directory.Delete(part));
                    main.InstallResourceList(list);
                    Assert.True(UiTestHelper.PumpUntil(() => both(CommonState.Completed)));
                    Assert.True(File.Exists(ZenvolixGlobalModel.Instance.APKDir + "20002.apk"));
                }
            });
        }
    }

    /// <summary>
    /// Posts the completions of the forms' asynchronous web requests to the test's UI thread: Mono's
    /// WinForms context sends them to the thread that made the process's first control, which in
    /// a test run may be another test's thread.
    /// </summary>
    internal sealed class HostContext : SynchronizationContext
    {
        /// <summary>
        /// The control whose thread runs every posted or sent callback; it must have a handle
        /// before either is called.
        /// </summary>
        private readonly Control _host;

        public HostContext(Control host)
        {
            _host = host;
        }

        /// <summary>
        /// BeginInvoke queues the callback on the host's thread, so it runs only when that thread
        /// pumps messages, for example in PumpUntil.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            _host.BeginInvoke(d, state);
        }

        /// <summary>
        /// Invoke blocks the caller until the host's thread has run the callback.
        /// </summary>
        public override void Send(SendOrPostCallback d, object state)
        {
            _host.Invoke(d, state);
        }
    }

    /// <summary>
    /// A logged-in program on a fresh data folder, the stand-in server on a free port, a shown
    /// window to host the controls, and a virtual phone plugged in on demand.
    /// </summary>
    internal sealed class StoreBench : IDisposable
    {
        /// <summary>
        /// A fresh program data folder that the bench restarts the program on and disposes at the
        /// end.
        /// </summary>
        private readonly ProgramDataFolder _data = new ProgramDataFolder();
        /// <summary>
        /// Kept out of the taskbar and sized to hold the rows and panels that tests add to it.
        /// </summary>
        private readonly Form _host = new Form { ShowInTaskbar = false, Width = 900, Height = 700 };
        /// <summary>
        /// Null until ConnectPhone is called, which is why Dispose checks it.
        /// </summary>
        private PhoneBench _phones;

        public StoreBench()
        {
            // Binding to port 0 lets the OS choose a free loopback port; the listener is stopped
            // and only the number is kept.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string config = Path.Combine(Path.Combine(_data.Folder, "Config"), "ConfigData.xml");
            XDocument document = XDocument.Load(config);
            // Points the verify-image URL at the chosen loopback port.
            document.Root.Element("DigitalContentVerifyImageUrl").Value = "http://127.0.0.1:" + port + "/mm/verifyimage";
            document.Save(config);
            // Called only after the config is saved, so the edited URL is already on disk when the
            // program restarts.
            _data.Restart();
            RecordingLoginView view = new RecordingLoginView();
            using (new LoginViewPresenter(view))
            {
                // The constructor fails unless this login succeeds, and the presenter is disposed
                // as soon as the login returns.
                Assert.Equal(LoginResultType.Success, view.Login("zhangsan", "abc123"));
            }
            _host.Show();
            // With AutoInstall off, WinForms does not replace the context when controls are
            // created later, so HostContext stays current.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new HostContext(_host));
        }

        public string Folder
        {
            get { return _data.Folder; }
        }

        /// <summary>
        /// Null until ConnectPhone has found the phone's mobile model.
        /// </summary>
        public MMMobileModel Phone { get; private set; }

        /// <summary>
        /// The virtual phone's folder, holding apps.xml and sdcard; set by ConnectPhone.
        /// </summary>
        public string PhoneFolder { get; private set; }

        /// <summary>
        /// Adds the control to the shown window.
        /// </summary>
        public T Show<T>(T control) where T : Control
        {
            _host.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Plugs a virtual phone in and waits until it is connected and its apps are read.
        /// </summary>
        public void ConnectPhone()
        {
            _phones = new PhoneBench();
            // Serial ZVXS01, with the SD card given as 34359738368 bytes total (32 × 2^30) and
            // 21474836480 free (20 × 2^30).
            this.PhoneFolder = _phones.AddPhone("ZVXS01", " sdTotal=\"34359738368\" sdFree=\"21474836480\"");
            AndroidManager.Instance.StartMonitor(IntPtr.Zero);
            // Waits both for a current mobile model and for its app list to be read, so install
            // checks see the phone's apps.
            Assert.True(UiTestHelper.PumpUntil(() => MMMainModel.Instance.CurrentMobileModel != null && MMMainModel.Instance.CurrentMobileModel.MobileAppInfoModel.ModelState == CommonState.Completed));
            this.Phone = MMMainModel.Instance.CurrentMobileModel;
        }

        /// <summary>
        /// A resource of the catalogue, as the market service gives it for download.
        /// </summary>
        public ResourceEntity Resource(string id)
        {
            MMLoginModel login = ZenvolixGlobalModel.Instance.LoginModel;
            // Asks the service client for one resource, using the login's province, city, user id,
            // speed flag and auth info. The pulled-resource test shows that it returns null once
            // the resource is pulled.
            return MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetSingleResourceSpeed(login.UserInfoChannelEntity.ProvinceCode, login.UserInfoChannelEntity.CityCode, id, login.UserEntity.Id, login.SpeedFlag, MMApplicationModel.Instance.GetAuthInfo());
        }

        /// <summary>
        /// Downloads a resource of the catalogue to the PC, as a page's download does.
        /// </summary>
        public void Download(string id)
        {
            // Creates the download with PriorityType.Fash and starts it at once; the test fails if
            // it does not complete within PumpUntil's default 10 seconds.
            IDownloadModel download = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModelByPriorityType(this.Resource(id), PriorityType.Fash);
            download.ZalsatoExecuteAsyn();
            Assert.True(UiTestHelper.PumpUntil(() => download.ModelState == CommonState.Completed));
        }

        /// <summary>
        /// Writes an APK of the stand-in's kind in the data folder.
        /// </summary>
        public string WriteApk(string name, string package, string version, int versionCode)
        {
            string path = Path.Combine(this.Folder, name);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("AndroidManifest.xml").Open()))
            {
                // The manifest is a single element whose label is the file name; the caller's
                // values are written into it as given.
                writer.Write("<manifest package=\"" + package + "\" versionCode=\"" + versionCode + "\" versionName=\"" + version + "\" label=\"" + name + "\" />");
            }
            return path;
        }

        /// <summary>
        /// The phone's apps.xml entry of a package; null when it is not installed.
        /// </summary>
        public XElement PhoneApp(string package)
        {
            // Reloads apps.xml on each call so that polling sees the phone's current state;
            // FirstOrDefault gives null for a package that is missing.
            return XDocument.Load(Path.Combine(this.PhoneFolder, "apps.xml")).Root.Elements("app").FirstOrDefault(app => (string)app.Attribute("package") == package);
        }

        /// <summary>
        /// Clears the context and restores AutoInstall before closing the host, then disposes the
        /// phone, if any, and the data folder.
        /// </summary>
        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            WindowsFormsSynchronizationContext.AutoInstall = true;
            _host.Close();
            _host.Dispose();
            if (_phones != null)
            {
                _phones.Dispose();
            }
            _data.Dispose();
        }
    }
}
