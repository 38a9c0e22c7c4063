using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;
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
                    IDownloadModel download = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModelByPriorityType(bench.Resource("20001"), PriorityType.Fash);
                    download.ZalsatoExecuteAsyn();
                    Assert.True(UiTestHelper.PumpUntil(() => download.ModelState == CommonState.Completed));
                    Assert.True(File.Exists(ZenvolixGlobalModel.Instance.APKDir + "20001.apk"));

                    ResourceDownloadItem item = bench.Show(new ResourceDownloadItem());
                    item.SetResourceItem(LocalResourceManagerModel.Instance.Find(resource => resource.Id == "20001"));
                    UiTestHelper.Click(UiTestHelper.Field<ButtonBase>(item, "btnInstall"));

                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Label>(completed, "btnCompleted").Text == "已完成(1)"));
                    Assert.Equal("2.0", bench.PhoneApp("com.zalsato.quicknote").Attribute("versionName").Value);
                    Assert.Equal(0, bench.Phone.DoingManagerModel.ItemCount);
                    Assert.Equal("进行中(0)", UiTestHelper.Field<Label>(doing, "btnDoing").Text);
                    Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<ButtonBase>(item, "btnInstall").BtnText == "已安装"));
                }
            });
        }
    }

    /// <summary>
    /// A logged-in program on a fresh data folder, the stand-in server on a free port, a shown
    /// window to host the controls, and a virtual phone plugged in on demand.
    /// </summary>
    internal sealed class StoreBench : IDisposable
    {
        private readonly ProgramDataFolder _data = new ProgramDataFolder();
        private readonly Form _host = new Form { ShowInTaskbar = false, Width = 900, Height = 700 };
        private PhoneBench _phones;

        public StoreBench()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string config = Path.Combine(Path.Combine(_data.Folder, "Config"), "ConfigData.xml");
            XDocument document = XDocument.Load(config);
            document.Root.Element("DigitalContentVerifyImageUrl").Value = "http://127.0.0.1:" + port + "/mm/verifyimage";
            document.Save(config);
            _data.Restart();
            RecordingLoginView view = new RecordingLoginView();
            using (new LoginViewPresenter(view))
            {
                Assert.Equal(LoginResultType.Success, view.Login("zhangsan", "abc123"));
            }
            _host.Show();
        }

        public string Folder
        {
            get { return _data.Folder; }
        }

        public MMMobileModel Phone { get; private set; }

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
            this.PhoneFolder = _phones.AddPhone("ZVXS01", "");
            AndroidManager.Instance.StartMonitor(IntPtr.Zero);
            Assert.True(UiTestHelper.PumpUntil(() => MMMainModel.Instance.CurrentMobileModel != null && MMMainModel.Instance.CurrentMobileModel.MobileAppInfoModel.ModelState == CommonState.Completed));
            this.Phone = MMMainModel.Instance.CurrentMobileModel;
        }

        /// <summary>
        /// A resource of the catalogue, as the market service gives it for download.
        /// </summary>
        public ResourceEntity Resource(string id)
        {
            MMLoginModel login = ZenvolixGlobalModel.Instance.LoginModel;
            return MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetSingleResourceSpeed(login.UserInfoChannelEntity.ProvinceCode, login.UserInfoChannelEntity.CityCode, id, login.UserEntity.Id, login.SpeedFlag, MMApplicationModel.Instance.GetAuthInfo());
        }

        /// <summary>
        /// The phone's apps.xml entry of a package; null when it is not installed.
        /// </summary>
        public XElement PhoneApp(string package)
        {
            return XDocument.Load(Path.Combine(this.PhoneFolder, "apps.xml")).Root.Elements("app").FirstOrDefault(app => (string)app.Attribute("package") == package);
        }

        public void Dispose()
        {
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
