/*
 * Wires the one-key-move page to its models: seven per-kind content models, a one-phone
 * backup/restore flow, a two-phone move flow, and the connected phones whose load results feed the
 * page. Each model event is passed to UIThread and then updates one of four panels (backupPanel,
 * reducePanel, okmPanel1, okmPanel2), the backup or restore logs, or StateStruct. Phones are
 * subscribed at most once through WatchMobile and unsubscribed when the mobile manager reports
 * them removed or when the page is disposed. The Disposed handler also drops the global
 * subscription and disposes both flows.
 */
using System.Collections.Generic;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 一键搬家页与它的模型：各类内容的模型、单机流程（BackupReduceModel）、双机搬家
    /// （BackupReduceTwoModel），以及各类内容的结果日志
    /// </summary>
    public partial class OKM
    {
        /// <summary>
        /// Keyed by content kind, so each kind holds at most one result; written through
        /// SetBackupTime and SetBackuplogs from the item models' events.
        /// </summary>
        private readonly Dictionary<OKMType, BackupInfo> _backupLogs = new Dictionary<OKMType, BackupInfo>();
        private readonly Dictionary<OKMType, BackupInfo> _reduceLogs = new Dictionary<OKMType, BackupInfo>();
        /// <summary>
        /// Phones whose load events this page has subscribed to; it prevents a second subscription
        /// to the same phone and lists what to detach on disposal.
        /// </summary>
        private readonly List<MMMobileModel> _watchedMobiles = new List<MMMobileModel>();

        /// <summary>
        /// 创建页面：页面跟随此后接入的手机
        /// </summary>
        public OKM()
        {
            this.InitializeComponent();
            this.StateStruct = new BackupStateStruct();
            this.ContactModel = new ContactModel();
            this.SMSModel = new SMSModel();
            this.BookModel = new BookModel();
            this.AppModel = new AppModel();
            this.PictureModel = new PictureModel();
            this.MusicModel = new MusicModel();
            this.MovieModel = new MovieModel();
            // ItemModels is built from the properties just assigned, so each of the seven models
            // gets its handlers once here; a model replaced later would stay unwired.
            foreach (KeyValuePair<OKMType, BackupReduceItemModel> item in this.ItemModels)
            {
                this.WireItemModel(item.Key, item.Value);
            }
            // The one-phone flow drives BackupModel and ReduceModel, while the two-phone flow
            // below drives the separate OKMBackupModel and OKMReduceModel.
            this.BackupReduceModel.BackupModel = this.BackupModel;
            this.BackupReduceModel.ReduceModel = this.ReduceModel;
            // Subscription order matters: a multicast event calls its handlers in the order they
            // were added.
            this.BackupReduceModel.ChangeModelState += BackupReduceModel_ChangeMobileModel;
            this.BackupReduceModel.ChangeModelState += BackupReduceModel_ChangeModelState;
            this.BackupReduceTwoModel.BackupModel = this.OKMBackupModel;
            this.BackupReduceTwoModel.ReduceModel = this.OKMReduceModel;
            this.BackupReduceTwoModel.ChangeMobileModels += BackupReduceTwoModel_ChangeMobileModels;
            // A subscription on a global object; without its removal in the Disposed handler, the
            // global model would keep this page reachable.
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem += MobileManagerModel_ChangeRemoveItem;
            this.Disposed += (sender, args) =>
            {
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem -= MobileManagerModel_ChangeRemoveItem;
                this.BackupReduceModel.Dispose();
                this.BackupReduceTwoModel.Dispose();
                // A copy is iterated because UnwatchMobile removes entries from _watchedMobiles.
                foreach (MMMobileModel mobile in _watchedMobiles.ToArray())
                {
                    this.UnwatchMobile(mobile);
                }
            };
        }

        /// <summary>
        /// 本次备份各类内容的结果
        /// </summary>
        public Dictionary<OKMType, BackupInfo> BackupLogs
        {
            get { return _backupLogs; }
        }

        /// <summary>
        /// 本次还原各类内容的结果
        /// </summary>
        public Dictionary<OKMType, BackupInfo> ReduceLogs
        {
            get { return _reduceLogs; }
        }

        /// <summary>
        /// 各类内容的还原结果，记入一键搬家的使用记录
        /// </summary>
        public BackupStateStruct StateStruct { get; set; }

        /// <summary>
        /// Builds a new dictionary on every read; Video maps to MovieModel.
        /// </summary>
        private Dictionary<OKMType, BackupReduceItemModel> ItemModels
        {
            get
            {
                return new Dictionary<OKMType, BackupReduceItemModel>
                {
                    { OKMType.SMS, this.SMSModel },
                    { OKMType.Contact, this.ContactModel },
                    { OKMType.App, this.AppModel },
                    { OKMType.Picture, this.PictureModel },
                    { OKMType.Music, this.MusicModel },
                    { OKMType.Video, this.MovieModel },
                    { OKMType.Book, this.BookModel }
                };
            }
        }

        #region 各类内容的进度与结果

        private void WireItemModel(OKMType type, BackupReduceItemModel model)
        {
            model.ChangeBackupState += (sender, e) => this.UIThread(() => this.SetItemTime(this.BackupLogs, type, e.Result));
            model.ChangeReduceState += (sender, e) => this.UIThread(() => this.SetItemTime(this.ReduceLogs, type, e.Result));
            // In TwoMobile mode progress goes to the two-phone panels, otherwise to the one-phone
            // backup or restore panel; the mode is read when the event fires, not when it is
            // wired.
            model.ChangeBackupPercentage += (sender, e) => this.UIThread(() => this.SetItemProgress(this.OneKeyMovingMode == Mode.TwoMobile ? okmPanel1 : backupPanel, type, e.Result));
            model.ChangeReducePercentage += (sender, e) => this.UIThread(() => this.SetItemProgress(this.OneKeyMovingMode == Mode.TwoMobile ? okmPanel2 : reducePanel, type, e.Result));
            model.BackupCompleted += (sender, e) => this.UIThread(() =>
            {
                // The counts are read from the model when the completion is handled, and a
                // non-null Exception marks the kind as failed in the log.
                this.SetBackuplogs(type, model.SuccessCount, model.FailureCount, e.Exception != null, this.GetErrorInfo(e));
                // In one-phone mode the restore list offers what this backup saved.
                if (e.Exception == null && this.OneKeyMovingMode != Mode.TwoMobile)
                {
                    this.SetCount(reducePanel, type, model.SuccessCount);
                }
            });
            model.ReduceCompleted += (sender, e) => this.UIThread(() =>
            {
                this.SetReducelogs(type, model.SuccessCount, model.FailureCount, e.Exception != null, this.GetErrorInfo(e));
                // Status is 0 only when the restore raised no exception and nothing failed; for
                // example, 5 successes with 1 failure give 1.
                this.SetStateStatus(type, e.Exception == null && model.FailureCount == 0 ? 0 : 1);
                // The phone that took the restore reads this kind again, so its count follows.
                this.Reload(this.OneKeyMovingMode == Mode.TwoMobile ? RMobileModel : MobileModel, type);
            });
        }

        /// <summary>
        /// Doing starts the timing with true, Success or Error ends it with false, and any other
        /// state leaves the log untouched.
        /// </summary>
        private void SetItemTime(Dictionary<OKMType, BackupInfo> logs, OKMType type, CommonState state)
        {
            if (state == CommonState.Doing)
            {
                this.SetBackupTime(logs, type, true);
            }
            else if (state == CommonState.Success || state == CommonState.Error)
            {
                this.SetBackupTime(logs, type, false);
            }
        }

        /// <summary>
        /// Kinds with no item on the panel are ignored. ProgressDoing stays true until the value
        /// reaches 100: 99 keeps it true, and 100 clears it.
        /// </summary>
        private void SetItemProgress(OKMPanel panel, OKMType type, int value)
        {
            if (panel.Items.ContainsKey(type))
            {
                panel.Items[type].ProgressDoing = value < 100;
                panel.Items[type].DoingItem.Progress.Value = value;
            }
        }

        /// <summary>
        /// Updates an existing item's count or adds a new item, so after a successful backup the
        /// restore panel gains that kind if it was missing.
        /// </summary>
        private void SetCount(OKMPanel panel, OKMType type, int count)
        {
            if (panel.Items.ContainsKey(type))
            {
                panel.Items[type].Count = count;
            }
            else
            {
                panel.AddItem(type, count);
            }
        }

        /// <summary>
        /// Writes the status into the StateStruct field for the kind; a value outside the seven
        /// cases changes nothing.
        /// </summary>
        private void SetStateStatus(OKMType type, int status)
        {
            switch (type)
            {
                case OKMType.SMS:
                    this.StateStruct.smsStatus = status;
                    break;
                case OKMType.Contact:
                    this.StateStruct.addrBookStatus = status;
                    break;
                case OKMType.App:
                    this.StateStruct.appStatus = status;
                    break;
                case OKMType.Picture:
                    this.StateStruct.picStatus = status;
                    break;
                case OKMType.Music:
                    this.StateStruct.musicStatus = status;
                    break;
                case OKMType.Video:
                    this.StateStruct.videoStatus = status;
                    break;
                case OKMType.Book:
                    this.StateStruct.bookStatus = status;
                    break;
            }
        }

        /// <summary>
        /// A null phone, such as a missing restore phone, is skipped. SMS, contacts and apps each
        /// have their own loader, while pictures, music, video and books all start a full file
        /// scan.
        /// </summary>
        private void Reload(MMMobileModel mobile, OKMType type)
        {
            if (mobile == null)
            {
                return;
            }
            switch (type)
            {
                case OKMType.SMS:
                    mobile.SMSInitModel.ZalsatoExecuteAsyn();
                    break;
                case OKMType.Contact:
                    mobile.ContactInitModel.ZalsatoExecuteAsyn();
                    break;
                case OKMType.App:
                    mobile.MobileAppInfoModel.ZalsatoExecuteAsyn();
                    break;
                default:
                    mobile.ScanFileModel.ZalsatoExecuteAsyn();
                    break;
            }
        }

        #endregion

        #region 手机

        /// <summary>
        /// A null or already watched phone is ignored, so repeated state events do not stack
        /// duplicate handlers.
        /// </summary>
        private void WatchMobile(MMMobileModel mobile)
        {
            if (mobile == null || _watchedMobiles.Contains(mobile))
            {
                return;
            }
            _watchedMobiles.Add(mobile);
            mobile.SMSInitModel.ZalsatoExecuteAsynCompleted += SMSInitModel_ZalsatoExecuteAsynCompleted;
            mobile.ContactInitModel.ZalsatoExecuteAsynCompleted += ContactInitModel_ZalsatoExecuteAsynCompleted;
            mobile.ScanFileModel.ZalsatoExecuteAsynCompleted += ScanFileModel_ZalsatoExecuteAsynCompleted;
            mobile.MobileAppInfoModel.MyAppInfoModel.ZalsatoExecuteAsynCompleted += AppInfoModel_ZalsatoExecuteAsynCompleted;
            mobile.MMMobileDeviceInfo.MyAppInfo.ChangeItemCount += MyAppInfo_ChangeItemCount;
        }

        private void UnwatchMobile(MMMobileModel mobile)
        {
            // Remove returns false for a phone never watched, including the null left when a
            // removed IMobileModel is not an MMMobileModel, so nothing is detached twice.
            if (!_watchedMobiles.Remove(mobile))
            {
                return;
            }
            mobile.SMSInitModel.ZalsatoExecuteAsynCompleted -= SMSInitModel_ZalsatoExecuteAsynCompleted;
            mobile.ContactInitModel.ZalsatoExecuteAsynCompleted -= ContactInitModel_ZalsatoExecuteAsynCompleted;
            mobile.ScanFileModel.ZalsatoExecuteAsynCompleted -= ScanFileModel_ZalsatoExecuteAsynCompleted;
            mobile.MobileAppInfoModel.MyAppInfoModel.ZalsatoExecuteAsynCompleted -= AppInfoModel_ZalsatoExecuteAsynCompleted;
            mobile.MMMobileDeviceInfo.MyAppInfo.ChangeItemCount -= MyAppInfo_ChangeItemCount;
        }

        private void MobileManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IMobileModel>> e)
        {
            this.UIThread(() =>
            {
                // Only the subscriptions are dropped; the page's phone properties are not cleared
                // here.
                foreach (IMobileModel mobile in e.Result)
                {
                    this.UnwatchMobile(mobile as MMMobileModel);
                }
            });
        }

        /// <summary>
        /// With no phone, the header is hidden and the name blanked; otherwise the header shows the
        /// phone's name.
        /// </summary>
        private static void ShowMobile(System.Windows.Forms.Control top, System.Windows.Forms.Label name, MMMobileModel mobile)
        {
            top.Visible = mobile != null;
            name.Text = mobile == null ? string.Empty : mobile.MobileName;
        }

        /// <summary>
        /// One-phone flow: the phone it works on becomes this page's phone; a newly connected phone
        /// lists its contents for backup, and a phone waiting for a restore is shown as the target.
        /// Runs before the page's own handling of the same state.
        /// </summary>
        private void BackupReduceModel_ChangeMobileModel(object sender, CommonEventArgs<BackupReduceModelState> e)
        {
            this.UIThread(() =>
            {
                this.SetMode();
                MMMobileModel mobile = this.BackupReduceModel.MobileModel;
                switch (e.Result)
                {
                    // Clear and NewMobileConnecting both drop the page's phone, but only Clear
                    // brings back the connect picture. MobileConnecting records and watches the
                    // phone without touching the headers.
                    case BackupReduceModelState.Clear:
                    case BackupReduceModelState.NewMobileConnecting:
                        this.MobileModel = null;
                        ShowMobile(PanelBackupTop, lblBackupMobileName, null);
                        ShowMobile(PanelReduceTop, lblReduceMobileName, null);
                        picConn.Visible = e.Result == BackupReduceModelState.Clear;
                        break;
                    case BackupReduceModelState.MobileConnecting:
                        this.MobileModel = mobile;
                        this.WatchMobile(mobile);
                        break;
                    // On connection, the backup list is emptied and the items reset; BackupWait
                    // instead shows the phone above the restore side.
                    case BackupReduceModelState.MobileConnected:
                        this.MobileModel = mobile;
                        this.WatchMobile(mobile);
                        picConn.Visible = false;
                        ShowMobile(PanelBackupTop, lblBackupMobileName, mobile);
                        backupPanel.Clear();
                        this.ReSetItem();
                        break;
                    case BackupReduceModelState.BackupWait:
                        this.MobileModel = mobile;
                        this.WatchMobile(mobile);
                        picConn.Visible = false;
                        ShowMobile(PanelReduceTop, lblReduceMobileName, mobile);
                        break;
                }
            });
        }

        /// <summary>
        /// Two-phone move: the backup (left) and restore (right) phones, their contents, and the
        /// move button once both are connected.
        /// </summary>
        private void BackupReduceTwoModel_ChangeMobileModels(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                Mode mode = this.SetMode();
                this.LMobileModel = this.BackupReduceTwoModel.BackupMobile;
                this.RMobileModel = this.BackupReduceTwoModel.ReduceMobile;
                // The two-phone layout needs both TwoMobile mode and a backup phone.
                bool two = mode == Mode.TwoMobile && this.LMobileModel != null;
                lblOut.Visible = two;
                lblIn.Visible = two;
                if (!two)
                {
                    // Falls back to the one-phone display: the phone comes from the one-phone
                    // flow, and the restore header is hidden.
                    this.RemoveInfoTips();
                    this.MobileModel = this.BackupReduceModel.MobileModel;
                    ShowMobile(PanelBackupTop, lblBackupMobileName, this.MobileModel);
                    ShowMobile(PanelReduceTop, lblReduceMobileName, null);
                    return;
                }
                this.WatchMobile(this.LMobileModel);
                this.WatchMobile(this.RMobileModel);
                this.MobileModel = this.LMobileModel;
                picConn.Visible = false;
                btnChangeMobile.Visible = true;
                ShowMobile(PanelBackupTop, lblBackupMobileName, this.LMobileModel);
                ShowMobile(PanelReduceTop, lblReduceMobileName, this.RMobileModel);
                // A false result shows the info tips and keeps the move button disabled, with both
                // phones already watched and shown.
                if (!e.Result)
                {
                    this.AddInfoTips(this.InfoTips.Info);
                    this.SetBtnOkmEnabled(false);
                    return;
                }
                this.RemoveInfoTips();
                // Both move lists are emptied before the panels are refilled.
                this.OKMBackupModel.ListAll.Clear();
                this.OKMReduceModel.ListAll.Clear();
                this.ListContents(okmPanel1, this.LMobileModel);
                this.ListContents(okmPanel2, this.RMobileModel);
                // Restore-side items show their counts but are switched off; backup-side items
                // keep their default state.
                foreach (KeyValuePair<OKMType, OKMPanelItem> item in okmPanel2.Items)
                {
                    item.Value.OKMEnabled = false;
                }
                this.SetBtnOkmEnabled(true);
            });
        }

        /// <summary>
        /// Lists every kind of content with the phone's count.
        /// </summary>
        private void ListContents(OKMPanel panel, MMMobileModel mobile)
        {
            panel.Clear();
            // The phone must not be null. Pictures, music, video and books count the entries in
            // the scan's suffix lists, so 12 image entries list Picture with 12.
            MobileFileSuffixs files = mobile.ScanFileModel.MobileFileSuffixs;
            panel.AddItem(OKMType.SMS, mobile.SMSInitModel.SMSCount);
            panel.AddItem(OKMType.Contact, mobile.ContactInitModel.ContactCount);
            panel.AddItem(OKMType.App, mobile.MMMobileDeviceInfo.MyAppInfo.ItemCount);
            panel.AddItem(OKMType.Picture, files.ImageSuffixs.Count);
            panel.AddItem(OKMType.Music, files.MusicSuffixs.Count);
            panel.AddItem(OKMType.Video, files.VideoSuffixs.Count);
            panel.AddItem(OKMType.Book, files.BookSuffixs.Count);
        }

        #endregion
    }
}
