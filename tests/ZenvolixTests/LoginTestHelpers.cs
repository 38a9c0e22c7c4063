using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew;

namespace ZenvolixTests
{
    /// <summary>
    /// A fresh program data folder holding the shipped settings and string table, set up as the
    /// program's start does.
    /// </summary>
    internal sealed class ProgramDataFolder : IDisposable
    {
        /// <summary>
        /// A free port of this machine for the HTTP stand-in, one for the whole test run, so that
        /// test runs side by side on one machine do not share one.
        /// </summary>
        private static readonly int HttpPort = FreePort();

        private readonly string _oldDirectory = ZalsatoGlobalModel.Instance.CurrentDirectory;

        public ProgramDataFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "zdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "Config"));
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config")))
            {
                File.WriteAllText(Path.Combine(Path.Combine(Folder, "Config"), Path.GetFileName(file)), File.ReadAllText(file).Replace(":18431/", ":" + HttpPort + "/"));
            }
            ZalsatoGlobalModel.Instance.CurrentDirectory = Folder;
            Restart();
        }

        public string Folder { get; private set; }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Loads the models again from the folder, as a new start of the program does.
        /// </summary>
        public void Restart()
        {
            MMApplicationModel.Instance.IsOffline = false;
            MMApplicationModel.Instance.Init();
        }

        /// <summary>
        /// The last SMS code that the service stand-in sent.
        /// </summary>
        public string LastSmsCode()
        {
            string[] lines = File.ReadAllLines(Path.Combine(MMZebraWS.DataFolder, "sms.txt"));
            string[] parts = lines[lines.Length - 1].Split(' ');
            return parts[parts.Length - 1];
        }

        public void Dispose()
        {
            ZalsatoGlobalModel.Instance.CurrentDirectory = _oldDirectory;
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// A login view that records what the presenter shows and raises the user's commands.
    /// </summary>
    internal class RecordingLoginView : ILoginView
    {
        public LoginUIConfigEntity Config;
        public List<UserCacheEntity> Users;
        public UserCacheEntity CurrentUser;
        public IList<ProvinceCityCodeEntity> Provinces;
        public IList<ProvinceCityCodeEntity> Cities;
        public bool? SavePwd;
        public LoginResultType? Result;
        public string ResultMessage;
        public string Error;

        public event EventHandler<LoginUICommandArgs> LoginUICommandEvent;

        public void Raise(LoginUICommandType type, params object[] args)
        {
            LoginUICommandEvent(this, new LoginUICommandArgs(type, args));
        }

        /// <summary>
        /// Raises Login and waits for the presenter's result.
        /// </summary>
        public LoginResultType Login(string user, string password)
        {
            Result = null;
            Raise(LoginUICommandType.Login, user, password, Provinces == null ? null : Provinces[0], null);
            UiTestHelper.PumpUntil(() => Result != null);
            return Result.Value;
        }

        public void SetInifConfig(LoginUIConfigEntity configitem) { Config = configitem; }
        public void SetUserInfo(List<UserCacheEntity> UserList, UserCacheEntity currentUser) { Users = UserList; CurrentUser = currentUser; }
        public void SetProvinceData(IList<ProvinceCityCodeEntity> ProvinceCodeList, int index) { Provinces = ProvinceCodeList; }
        public void SetCityData(IList<ProvinceCityCodeEntity> CityCodeList, int index) { Cities = CityCodeList; }
        public void SetLoginType(bool isOffLine) { }
        public void SetSavePwdType(bool isChecked) { SavePwd = isChecked; }
        public void BeginLogin() { }
        public void LoginResult(LoginResultType resultType, string message) { ResultMessage = message; Result = resultType; }
        public void ShowErrorMessage(string errorMessage, Exception ex) { Error = errorMessage; }
        public void SetProxyShown(WebProxyType webProxyType) { }
    }
}
