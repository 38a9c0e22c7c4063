/*
 * Exercises offline packages and the upload of offline data, each test running on the UI thread
 * inside a StoreBench. The export tests build an OffPackageForm for an ExportEntity from Package,
 * type the target folder and press continue through Export. They then wait for one of the form's
 * panels (success, download failure or export failure) to become visible and open the zip named
 * after the package. The first test goes on to install an exported app from the offline page onto
 * a connected phone. The last test queues two offline records and watches OffLineUpViewPresenter
 * upload them as a single task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Xunit;
using Zalsato.FrameworkBase;
using Zalsato.StandIn;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload;

namespace ZenvolixTests
{
    /// <summary>
    /// Offline packages (export, install in offline mode) and the upload of offline data.
    /// </summary>
    public class OfflineTests
    {
        /// <summary>The export form as a first export opens it: no folder saved by an earlier test.</summary>
        private static OffPackageForm NewForm(params string[] ids)
        {
            // ExportPackageManageModel is a singleton, so the folder saved by an earlier test is
            // cleared; without a saved folder the form waits for one to be typed instead of
            // exporting as soon as it is shown.
            ExportPackageManageModel.Instance.ExportPackageModel.FilePath = null;
            return new OffPackageForm(Package(ids));
        }

        private static ExportEntity Package(params string[] ids)
        {
            // Package ID 1 with one resource per id; PackageName becomes the zip's file name, and
            // the ad images point at URLs built by the test HTTP server's FileUrl.
            return new ExportEntity { PackageID = "1", PackageName = "省级专区包", MenuName_1 = "必备", MenuName_2 = "热门", ADImageUrl_1 = StandInHttpServer.FileUrl("a1.png"), ADImageUrl_2 = StandInHttpServer.FileUrl("a2.png"), ResourceIDs = new List<string>(ids) };
        }

        private static void Export(StoreBench bench, OffPackageForm form, string folder)
        {
            // Types the folder straight into the inner text box and presses continue.
            UiTestHelper.Field<TextBoxMask>(form, "txtMl").Tbx.Text = folder;
            UiTestHelper.Click(UiTestHelper.Field<Control>(form, "buttonContinue"));
        }

        [Fact]
        public void ExportedPackageHoldsItsAppsAndServesOfflineInstall()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                using (OffPackageForm form = NewForm("20001", "20002"))
                {
                    string folder = Path.Combine(bench.Folder, "Desktop", "MM");
                    form.Show();
                    Export(bench, form, folder);
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Panel>(form, "panelSuccess").Visible));
                    // The zip named after the package holds package.xml and one .apk per resource
                    // id.
                    using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(folder, "省级专区包.zip")))
                    {
                        Assert.NotNull(zip.GetEntry("package.xml"));
                        Assert.NotNull(zip.GetEntry("20001.apk"));
                        Assert.NotNull(zip.GetEntry("20002.apk"));
                    }
                    // The export records which offline function the package provides:
                    // ProvincesPrefecture exists afterwards, HotPackage does not.
                    Assert.True(ExportPackageManageModel.Instance.GetFuncExist((int)OffFuncEnum.ProvincesPrefecture));
                    Assert.False(ExportPackageManageModel.Instance.GetFuncExist((int)OffFuncEnum.HotPackage));

                    // Exported apps become offline resources whose FilePathUrl points at an
                    // existing file.
                    ResourceEntity offline = OffResourceManagerModel.Instance.GetAllItem().Find(item => item.Id == "20002");
                    Assert.True(File.Exists(offline.FilePathUrl));
                    // Switches to offline mode and connects the bench's phone before the page is
                    // built.
                    MMApplicationModel.Instance.IsOffline = true;
                    bench.ConnectPhone();
                    // The offline page as the main window shows it: built, then shown again by its menu.
                    OffPackagePage page = bench.Show(new OffPackagePage());
                    page.Init(1);
                    page.SetDefault();
                    // Items[1] is taken as an OffPackagePageItemChild row, and its install button
                    // is clicked.
                    OffPackagePageItemChild row = (OffPackagePageItemChild)page.Items[1];
                    UiTestHelper.Click(UiTestHelper.Field<Control>(row, "btnInstall"));
                    // Installing is asynchronous, so the test waits until the phone reports the
                    // installed package.
                    Assert.True(UiTestHelper.PumpUntil(() => bench.PhoneApp("com.zalsato.weather") != null));
                }
            });
        }

        [Fact]
        public void AFailedDownloadWaitsForIgnoreThenExportsTheRest()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    string folder = Path.Combine(bench.Folder, "Export");
                    // A first export by the prompt path, from a dialog shown as the main window shows it:
                    // closed, not disposed.
                    UiTestHelper.WhenOpen<OffPackageForm>(first =>
                    {
                        Export(bench, first, folder);
                        UiTestHelper.PumpUntil(() => UiTestHelper.Field<Panel>(first, "panelSuccess").Visible);
                        UiTestHelper.Click(UiTestHelper.Field<Control>(first, "btnClose"));
                    });
                    NewForm("20001").ShowDialog();
                    // The direct path: the folder saved and "don't ask again" ticked.
                    ExportPackageManageModel.Instance.ExportPackageModel.FilePath = folder;
                    // With a folder saved and notShowSettingPath set, the next form starts
                    // exporting as soon as it is shown, without continue being pressed.
                    MMApplicationModel.Instance.notShowSettingPath = true;
                    int errors = 0;
                    // Counts additions to the exception manager, which a failed download must not
                    // cause.
                    ZalsatoGlobalModel.Instance.ZalsatoExceptionManagerModel.ChangeAddItem += (sender, e) => errors++;
                    using (OffPackageForm form = new OffPackageForm(Package("99999", "20001")))
                    {
                        form.Show();
                        // Id 99999 fails to download, and labFalse names the failed id.
                        Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Panel>(form, "panelDownFalse").Visible));
                        Assert.StartsWith("应用（99999）下载失败", UiTestHelper.Field<Label>(form, "labFalse").Text);
                        Assert.Equal(0, errors);
                        // The one-second wait must end without success: the export stays paused
                        // until btnIgnore is clicked.
                        Assert.False(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Panel>(form, "panelSuccess").Visible, 1000));
                        UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnIgnore"));
                        Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Panel>(form, "panelSuccess").Visible));
                        using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(folder, "省级专区包.zip")))
                        {
                            // Two entries, package.xml and 20001.apk; the failed 99999 is left
                            // out.
                            Assert.Equal(2, zip.Entries.Count);
                        }
                    }
                }
            });
        }

        [Fact]
        public void AZipThatCannotBeWrittenShowsWhyOnTheFailurePanel()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                using (OffPackageForm form = NewForm("20001"))
                {
                    string folder = Path.Combine(bench.Folder, "Export");
                    // A folder where the package's zip would go.
                    Directory.CreateDirectory(Path.Combine(folder, "省级专区包.zip"));
                    form.Show();
                    Export(bench, form, folder);
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Panel>(form, "panelExportFalse").Visible));
                    Assert.StartsWith("应用包导出失败：", UiTestHelper.Field<Label>(form, "lblExportError").Text);
                }
            });
        }

        private class RecordingMessages : ITaskShowMessageView
        {
            /// <summary>
            /// Each ShowMessage call is appended, so the order of the messages can be asserted.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            public void ShowMessage(string Message)
            {
                Messages.Add(Message);
            }
        }

        [Fact]
        public void OfflineRecordsAreUploadedAsATaskAndDeleted()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    ZenvolixGlobalModel.Instance.SyncServerDB.AddItem(new ExportEntity { PackageID = "1" }, true);
                    ZenvolixGlobalModel.Instance.SyncServerDB.AddItem(new ExportEntity { PackageID = "2" }, true);
                    TaskDoingPanel panel = bench.Show(new TaskDoingPanel());
                    RecordingMessages messages = new RecordingMessages();
                    int added = 0;
                    // Counts tasks added to the upload model; the two records must produce only
                    // one.
                    MMApplicationModel.Instance.OfflineDataUploadModel.ChangeAddItem += (sender, e) => added++;
                    using (OffLineUpViewPresenter presenter = new OffLineUpViewPresenter(ZenvolixGlobalModel.Instance.SyncServerDB, MMApplicationModel.Instance.OfflineDataUploadModel))
                    {
                        // The views are set before SyncServer starts, so the task and both
                        // messages reach them.
                        presenter.TaskDoingPanelView = panel;
                        presenter.TaskShowMessageView = messages;
                        Assert.Equal(2, ZenvolixGlobalModel.Instance.SyncServerDB.PackageCount);
                        ZenvolixGlobalModel.Instance.SyncServerDB.SyncServer();
                        // The upload runs asynchronously; the wait ends once both messages have
                        // arrived and the task list is empty again, meaning the task finished and
                        // was removed.
                        Assert.True(UiTestHelper.PumpUntil(() => messages.Messages.Count == 2 && MMApplicationModel.Instance.OfflineDataUploadModel.ItemCount == 0));
                    }
                    Assert.Equal(new[] { "发现您有未处理的离线数据，正在为您上传…", "离线数据上传成功！" }, messages.Messages.ToArray());
                    Assert.Equal(1, added);
                    Assert.Equal(0, ZenvolixGlobalModel.Instance.SyncServerDB.PackageCount);
                    // The service stored one Statistics file per uploaded record, two in all.
                    Assert.Equal(2, Directory.GetFiles(Path.Combine(MMZebraWS.DataFolder, "Statistics")).Length);
                }
            });
        }
    }
}
