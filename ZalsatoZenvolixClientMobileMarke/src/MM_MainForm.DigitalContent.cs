/*
 * Starts downloads of anime, read and music content for the main form and reports how they end,
 * choosing one of two routes by whether a phone model is current. With no phone, a plain download
 * model from the global download manager fetches the file to the PC. With a phone, a per-type
 * digital model from the current mobile model both downloads and runs an install web-service
 * request. Download completion on every route goes to one shared handler that reports back through
 * DownloadBackWebserviceModel. Install results go to per-type handlers that open the verification
 * or membership windows, and the file also builds the JSON client-info string and handles the
 * connect and disconnect menu commands.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using System.Threading;
using System.IO;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.MobileMarketBLL.DigitalWebservice;
using Zalsato.Json;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    public partial class MM_MainForm : MainFormBase, ITaskShowMessageView
    {
        /// <summary>
        /// The entity carries the resource id, file name, path and download id, with the current
        /// time as DownTime, and is handed to whichever model the chosen route creates.
        /// </summary>
        public void DownloadResourceAnime(string ResourceID, string FileName, string FilePath,string DownID)
        {
            AnimeEntity animeEntity = new AnimeEntity();
            animeEntity.ResourceID = ResourceID;
            animeEntity.FileName = FileName;
            animeEntity.FilePath = FilePath;
            animeEntity.DownID = DownID;
            animeEntity.DownTime = DateTime.Now;
            // With no current phone the content is downloaded to the PC only. Example: with
            // CurrentDirectory "C:\App" and ResourceID "123", the checked path is
            // "C:\App\ANIME\123.apk", built from the resource id rather than from FileName.
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                string localPath = ZalsatoGlobalModel.Instance.CurrentDirectory + "\\ANIME\\" +animeEntity.ResourceID+".apk";
                FileInfo info = new FileInfo(localPath);
                // When the file is already present, ArrowAction is called, yet the code falls
                // through and still creates and starts the download model below.
                if (info.Exists)
                {
                    ArrowAction();
                }

                IDownloadModel downloadModel = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModel(animeEntity);
                // Removing the handler before adding it keeps it attached once, so completion is
                // not reported twice if the manager hands back a model that is already wired.
                // Removing a handler that is not attached does nothing.
                downloadModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
                downloadModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
                // ZalsatoExecuteAsyn starts the work and returns, and the result later reaches the
                // shared download handler. The return that follows skips the phone route.
                downloadModel.ZalsatoExecuteAsyn();
                return;
            }
            // The lock covers the IMEI check and the modal phone-number dialog, so a second caller
            // waits until the dialog closes. The lock object is the form itself.
            lock (this)
            {
                // An empty IMEI means the device info is not read yet, so a wait message is shown
                // and nothing is downloaded.
                if (string.IsNullOrEmpty(MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.IMEI))
                {
                    MMMsg.Show("手机信息未读取完成,请稍候...");
                    return;
                }
                // The phone-number prompt needs both config flags set. The dialog result is not
                // read, and the download goes ahead whatever the user does in it.
                if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer
                    && MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
                {
                    PhoneNumForm pn = new PhoneNumForm();
                    pn.ShowDialog();
                }
            }
            // The digital model owns two sub-models: its DownloadModel reports to the shared
            // download handler, and its DigitalInstallWSModel reports to the anime install
            // handler. Both handlers are attached before ZalsatoExecuteAsyn starts the work.
            DigitalAnimeModel digitalAnimeModel = MMMainModel.Instance.CurrentMobileModel.DigitalAnimeManagerModel.CreateModel(animeEntity);
            digitalAnimeModel.DownloadModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
            digitalAnimeModel.DownloadModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);

            digitalAnimeModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<InstallResult>>(DigitalAnimeInstallWSModel_ZalsatoExecuteAsynCompleted);
            digitalAnimeModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<InstallResult>>(DigitalAnimeInstallWSModel_ZalsatoExecuteAsynCompleted);
            digitalAnimeModel.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// Handles the install request result for anime content. An exception shows a failure
        /// message, and otherwise Result.Code picks the window. The five verification-type codes
        /// hide the membership window and open the verify form bound to this request's model, with
        /// the server text as hint and an image code. Succeeded hides both windows, and any other
        /// code, DigitalContentNotDredge included, only shows the server text.
        /// </summary>
        private void DigitalAnimeInstallWSModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<InstallResult> e)
        {
            this.UIThread(delegate
            {
                // IsClose is checked first so nothing is shown once the form is closing.
                if (IsClose)
                {
                    return;
                }
                if (e.Exception != null)
                {
                    MMMsg.Show("请求安装失败");
                    return;
                }
                // The sender is the install model that raised the event; it is handed on to the
                // verify form below.
                DigitalInstallWSModel model = sender as DigitalInstallWSModel;
                IDigitalEntity digitalEntity = model.DigitalEntity as IDigitalEntity;
                switch (e.Result.Code)
                {
                    case (int)InstallResultCode.Dredge:
                    case (int)InstallResultCode.UserDigitalContentNotDredge:
                    case (int)InstallResultCode.DigitalContentAmountOver:
                    case (int)InstallResultCode.MMImageVerifyError:
                    case (int)InstallResultCode.MemberFeesInterception:
                        DigitalContentMsgBoxModel.Instance.MM_DredgeMember.Hide();
                        // The verify form is given the model that raised this event, so the form
                        // holds the same install request whose result is being shown.
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.DigitalInstallWSModel = model;
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.ShowHint(e.Result.Text);
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.ShowImageVerifyCode();
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.Show();
                        break;
                    case (int)InstallResultCode.Succeeded:
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.Hide();
                        DigitalContentMsgBoxModel.Instance.MM_DredgeMember.Hide();
                        break;
                    default:
                        MMMsg.Show(e.Result.Text);
                        break;
                }
            });
        }

        /// <summary>
        /// Follows the same flow as the anime download, but for read content. The PC-only path is
        /// the "READ" folder plus FileName, and install results go to the read handler.
        /// </summary>
        public void DownloadResourceRead(string ResourceID, string FileName, string FilePath,string DownID)
        {
            ReadEntity readEntity = new ReadEntity();
            readEntity.ResourceID = ResourceID;
            readEntity.FileName = FileName;
            readEntity.FilePath = FilePath;
            readEntity.DownID = DownID;
            readEntity.DownTime = DateTime.Now;
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                // Unlike the anime path, this one uses FileName as given. Example: with
                // CurrentDirectory "C:\App" and FileName "book.txt", the checked path is
                // "C:\App\READ\book.txt".
                string localPath = ZalsatoGlobalModel.Instance.CurrentDirectory + "\\READ\\" +readEntity.FileName;
                FileInfo info = new FileInfo(localPath);
                if (info.Exists)
                {
                    ArrowAction();
                }

                IDownloadModel downloadModel = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModel(readEntity);
                downloadModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
                downloadModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
                downloadModel.ZalsatoExecuteAsyn();
                return;
            }
            lock (this)
            {
                if (string.IsNullOrEmpty(MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.IMEI))
                {
                    MMMsg.Show("手机信息未读取完成,请稍候...");
                    return;
                }
                if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer
                    && MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
                {
                    PhoneNumForm pn = new PhoneNumForm();
                    pn.ShowDialog();
                }
            }
            // The read model is wired the same way as the anime one, except that its install
            // sub-model reports to the read install handler.
            DigitalReadModel digitalReadModel = MMMainModel.Instance.CurrentMobileModel.DigitalReadManagerModel.CreateModel(readEntity);
            digitalReadModel.DownloadModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
            digitalReadModel.DownloadModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);

            digitalReadModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<InstallResult>>(DigitalReadInstallWSModel_ZalsatoExecuteAsynCompleted);
            digitalReadModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<InstallResult>>(DigitalReadInstallWSModel_ZalsatoExecuteAsynCompleted);
            digitalReadModel.ZalsatoExecuteAsyn();
        }
        /// <summary>
        /// Install-result handler for read content. Its code mapping matches the anime handler case
        /// for case, so DigitalContentNotDredge also falls to the default message here.
        /// </summary>
        private void DigitalReadInstallWSModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<InstallResult> e)
        {
            this.UIThread(delegate
            {
                if (IsClose)
                {
                    return;
                }
                if (e.Exception != null)
                {
                    MMMsg.Show("请求安装失败");
                    return;
                }
                DigitalInstallWSModel model = sender as DigitalInstallWSModel;
                IDigitalEntity digitalEntity = model.DigitalEntity as IDigitalEntity;
                switch (e.Result.Code)
                {
                    case (int)InstallResultCode.Dredge:
                    case (int)InstallResultCode.UserDigitalContentNotDredge:
                    case (int)InstallResultCode.DigitalContentAmountOver:
                    case (int)InstallResultCode.MMImageVerifyError:
                    case (int)InstallResultCode.MemberFeesInterception:
                        DigitalContentMsgBoxModel.Instance.MM_DredgeMember.Hide();
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.DigitalInstallWSModel = model;
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.ShowHint(e.Result.Text);
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.ShowImageVerifyCode();
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.Show();
                        break;
                    case (int)InstallResultCode.Succeeded:
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.Hide();
                        DigitalContentMsgBoxModel.Instance.MM_DredgeMember.Hide();
                        break;
                    default:
                        MMMsg.Show(e.Result.Text);
                        break;
                }
            });
        }



        /// <summary>
        /// Music version of the same flow. The PC-only file is looked up in the "MP3" folder by
        /// FileName, and install results go to the music handler, the only handler here that treats
        /// DigitalContentNotDredge on its own.
        /// </summary>
        public void DownloadResourceMusic(string ResourceID, string FileName, string FilePath, string DownID)
        {
            MusicEntity myMusicEntity = new MusicEntity();
            myMusicEntity.ResourceID = ResourceID;
            myMusicEntity.FileName = FileName;
            myMusicEntity.FilePath = FilePath;
            myMusicEntity.DownID = DownID;
            myMusicEntity.DownTime = DateTime.Now;
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                string localPath = ZalsatoGlobalModel.Instance.CurrentDirectory + "\\MP3\\" + FileName;
                FileInfo info = new FileInfo(localPath);
                if (info.Exists)
                {
                    ArrowAction();
                }

                IDownloadModel downloadModel = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModel(myMusicEntity);
                downloadModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
                downloadModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
                downloadModel.ZalsatoExecuteAsyn();
                return;
            }
            lock(this)
            {
                if (string.IsNullOrEmpty(MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.IMEI))
                {
                    MMMsg.Show("手机信息未读取完成,请稍候...");
                    return;
                }
                if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer
                    && MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
                {
                    PhoneNumForm pn = new PhoneNumForm();
                    pn.ShowDialog();
                }
            }
            // The music model's download sub-model reports to the shared handler, and its install
            // sub-model reports to the music install handler.
            DigitalMusicModel digitalMusicModel = MMMainModel.Instance.CurrentMobileModel.DigitalMusicManagerModel.CreateModel(myMusicEntity);
            digitalMusicModel.DownloadModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
            digitalMusicModel.DownloadModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted);
            
            digitalMusicModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<InstallResult>>(DigitalMusicInstallWSModel_ZalsatoExecuteAsynCompleted);
            digitalMusicModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<InstallResult>>(DigitalMusicInstallWSModel_ZalsatoExecuteAsynCompleted);
            digitalMusicModel.ZalsatoExecuteAsyn();
        }
        /// <summary>
        /// Shows an OK notice with the given text only when mmMsgBox is null. When the field
        /// already holds a box, the call returns and the message s is dropped; the field is set
        /// here but never cleared here.
        /// </summary>
        private void MMMsgShow(string s)
        {
            if (mmMsgBox == null)
            {
                mmMsgBox = new MMMsgBox();
                mmMsgBox.SetType(NoticeType.OK, s, "提示");
            }
            else
            {
                return;
            }
            mmMsgBox.ShowDialog();
        }

        /// <summary>
        /// Uses the same mapping as the other install handlers, plus one case:
        /// DigitalContentNotDredge hides the verify form and opens the membership window bound to
        /// this model.
        /// </summary>
        private void DigitalMusicInstallWSModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<InstallResult> e)
        {
            this.UIThread(delegate
            {
                if (IsClose)
                {
                    return;
                }
                if (e.Exception != null)
                {
                    MMMsg.Show("请求安装失败");
                    return;
                }
                DigitalInstallWSModel model = sender as DigitalInstallWSModel;
                IDigitalEntity digitalEntity = model.DigitalEntity as IDigitalEntity;
                switch (e.Result.Code)
                {
                    case (int)InstallResultCode.Dredge:
                    case (int)InstallResultCode.UserDigitalContentNotDredge:
                    case (int)InstallResultCode.DigitalContentAmountOver:
                    case (int)InstallResultCode.MMImageVerifyError:
                    case (int)InstallResultCode.MemberFeesInterception:
                            DigitalContentMsgBoxModel.Instance.MM_DredgeMember.Hide();
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.DigitalInstallWSModel = model;
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.ShowHint(e.Result.Text);
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.ShowImageVerifyCode();
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.Show();
                        break;
                    case (int)InstallResultCode.DigitalContentNotDredge:
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.Hide();
                        // The membership window is bound to the model that raised this event, just
                        // as the verify form is in the cases above.
                        DigitalContentMsgBoxModel.Instance.MM_DredgeMember.DigitalInstallWSModel = model;
                        DigitalContentMsgBoxModel.Instance.MM_DredgeMember.Show();
                        break;
                    case (int)InstallResultCode.Succeeded:
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.Hide();
                        DigitalContentMsgBoxModel.Instance.MM_DredgeMember.Hide();
                        break;
                    default:
                        MMMsg.Show(e.Result.Text);
                        break;
                }
            });
        }

        /// <summary>
        /// Shared completion handler for every download route in this file. It reports back to the
        /// server only when the download model's IsLocalExists is false. On failure errorCode is
        /// "1" and the message is the localized text for the exception's code. On success errorCode
        /// is "0" and the message carries the entity's LocalFullPath, e.g. (DigitalDownID, "0",
        /// "C:\App\MP3\song.mp3").
        /// </summary>
        private void DigitalModelDownloadModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(delegate
            {
                if (IsClose)
                {
                    return;
                }
                // A sender that is not an IDownloadModel is ignored.
                IDownloadModel downloadModel = sender as IDownloadModel;
                if (downloadModel == null)
                {
                    return;
                }
                IDigitalEntity digitalEntity = downloadModel.DownloadEntity as IDigitalEntity;
                string exceptionCode = string.Empty;
                string errorCode = string.Empty;
                if (e.Exception != null)
                {
                    // The exception's ExceptionCode is turned into display text through the global
                    // Globalization lookup before it is sent.
                    exceptionCode = ZenvolixGlobalModel.Instance.Globalization.GetString(e.Exception.ExceptionCode);
                    errorCode = "1";
                }
                else
                {
                    exceptionCode = digitalEntity.LocalFullPath;
                    errorCode = "0";
                }
                if (!downloadModel.IsLocalExists)
                {
                    // The report is keyed by the entity's DigitalDownID, and CompletedBack sends
                    // it.
                    DownloadBackWebserviceModel downloadModel_ws = new DownloadBackWebserviceModel(digitalEntity.DigitalDownID, errorCode, exceptionCode);
                    downloadModel_ws.CompletedBack();
                }
            });
        }
        public void DownloadResourceVideo(string ResourceID, string FileName, string FilePath,string DownID)
        {
        }

        /// <summary>
        /// Builds the client description as a JSON string from the user id, province and city,
        /// client version, channel fields and a state code taken from the phone.
        /// </summary>
        public string GetClientInfo()
        {
            ClientInfo info = new ClientInfo();
            MMLoginModel loginModel = ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;
            info.UserID = loginModel.UserEntity.Id;
            // Channel codes win over the login's own Province and City, and City falls back to ""
            // when the login has no City.
            if (!string.IsNullOrEmpty(loginModel.UserInfoChannelEntity.ProvinceCode))
            {
                info.Province = loginModel.UserInfoChannelEntity.ProvinceCode;
            }
            else
            {
                info.Province = loginModel.Province.Code;
            }
            if (!string.IsNullOrEmpty(loginModel.UserInfoChannelEntity.CityCode))
            {
                info.City = loginModel.UserInfoChannelEntity.CityCode;
            }
            else
            {
                info.City = loginModel.City == null ? "" : loginModel.City.Code;
            }
            // ReadPlugState starts at "1", and Imei, Brand and Model start empty; they are filled
            // only in the fully connected branch below.
            info.ReadPlugState = "1";
            info.Imei = "";
            info.Brand = "";
            info.Model = "";
            info.ClientVersion = ZenvolixGlobalModel.Instance.CurrentVersion;
            info.channelType = loginModel.UserInfoChannelEntity.ChannelType;
            info.channelArea = loginModel.UserInfoChannelEntity.ChannelArea;
            // The state code is "NoMobile" with no model, "MobileConnecting" while the base-info
            // state is not Normal, "NoSD" when the SD size is 0.1 or less, and "MobileConnected"
            // otherwise. Example: a connected phone reporting aSDSize 0.05 gets "NoSD", with its
            // IMEI, brand and model filled and ReadPlugState still "1".
            if (MobileModel == null)
            {
                info.StateCode = "NoMobile";
            }
            else
            {
                if (MobileModel.MobileBaseinfoModel.ModelState != CommonState.Normal)
                {
                    info.StateCode = "MobileConnecting";
                }
                else
                {
                    info.Imei = MobileModel.MobileDeviceInfo.IMEI;
                    info.Brand = MobileModel.MobileDeviceInfo.Brand;
                    info.Model = MobileModel.MobileDeviceInfo.Model;
                    if (MobileModel.MobileDeviceInfo.StorageEntity.aSDSize <= 0.1)
                    {
                        info.StateCode = "NoSD";
                    }
                    else
                    {
                        info.StateCode = "MobileConnected";
                        // ReadPlugState becomes "0" only for a connected phone with SD storage
                        // whose MMInstallModel is in the Normal state.
                        if (MobileModel.MMInstallModel.ModelState == CommonState.Normal)
                        {
                            info.ReadPlugState = "0";
                        }
                    }
                }
            }
            // If serialization throws, an empty string is returned instead of passing the
            // exception to the caller.
            try
            {
                string jsonBody = JavaScriptConvert.SerializeObject(info);
                return jsonBody;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Disconnect menu command: it asks the device monitor and then the Wi-Fi device monitor to
        /// disconnect.
        /// </summary>
        private void cmenuConn_MobileDisConnection(object sender, System.EventArgs e)
        {
            MMApplicationModel.Instance.ZenvolixGlobalModel.DeviceInfoMonitorModel.DisConnect();
            MMApplicationModel.Instance.ZenvolixGlobalModel.WifiDeviceInfoMonitorModel.DisConnect();
        }

        private void cmenuConn_MobileConnection(object sender, System.EventArgs e)
        {
            // If the monitor is not a DeviceInfoMonitorModel, the command does nothing.
            DeviceInfoMonitorModel model = MMApplicationModel.Instance.ZenvolixGlobalModel.DeviceInfoMonitorModel as DeviceInfoMonitorModel;
            if (model == null)
            {
                return;
            }
            // With at least one Android device listed, innerReConnect runs on a new thread so the
            // menu handler returns at once. With none listed, the connection window is shown with
            // the current MobileConnState.
            if (model.AndroidDevices.ItemCount > 0)
            {
                Thread t = new Thread(innerReConnect);
                t.Start();
            }
            else
            {
                ConnectInstance.Show(ConnectInstance.MobileConnState);
            }
        }
    }
}
