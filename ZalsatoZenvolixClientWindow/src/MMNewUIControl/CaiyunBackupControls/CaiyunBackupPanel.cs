using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase;


namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls
{
    public partial class CaiyunBackupPanel : UserControl
    {
        #region Model

        /// <summary>
        /// The phone whose data this panel backs up and restores. It is replaced on every
        /// ChangeCurrentMobileModel event and is null while no phone is current, which is why most
        /// handlers below return early when it is null.
        /// </summary>
        protected MMMobileModel MobileModel { get; set; }

        /// <summary>
        /// The seven category models, this one through MusicModel, are created once in the
        /// constructor and reused for every phone and for both directions. The same instance is
        /// added to BackupModel for a backup and to ReduceModel for a restore, so its CatalogID and
        /// ContentID always hold whatever the last operation set.
        /// </summary>
        SMSModel SMSModel { get; set; }

        AppModel AppModel { get; set; }

        BookModel BookModel { get; set; }

        ContactModel ContactModel { get; set; }

        PictureModel PictureModel { get; set; }

        MovieModel MovieModel { get; set; }

        MusicModel MusicModel { get; set; }

        /// <summary>
        /// Runs the queued category models as one backup; its ListAll holds what
        /// AddBackupReduceModel queued. A new one is built for each new phone, and it is disposed
        /// and set to null when the phone goes away.
        /// </summary>
        BackupModel BackupModel;

        /// <summary>
        /// Restore counterpart of BackupModel, with the same lifetime. SetState enables the buttons
        /// only when this is non-null and not in the Doing state.
        /// </summary>
        ReduceModel ReduceModel;

        /// <summary>
        /// The four isLoad flags are set by the load-completion handlers for the current phone and
        /// cleared together by SetLoadClear; SetState does nothing until all four are true.
        /// </summary>
        bool isLoadSMS { get; set; }

        bool isLoadContact { get; set; }

        bool isLoadApp { get; set; }

        bool isLoadFile { get; set; }


        /// <summary>
        /// Called on every phone change, so flags left over from the previous phone cannot enable
        /// the buttons for the new one.
        /// </summary>
        void SetLoadClear()
        {
            isLoadApp = false;
            isLoadContact = false;
            isLoadFile = false;
            isLoadSMS = false;
        }
        #endregion

        #region log信息

        public List<string> BackupErrorMsgs { get; set; }

        public List<string> ReduceErrorMsgs { get; set; }


        /// <summary>
        /// Outcome of one category in one backup or restore run. SetBackuplogs and SetReducelogs
        /// write it; within this class only IsFailure is read back, by LogErrCount. ToString puts
        /// the two counts on separate lines, e.g. 成功个数：5 followed by 失败个数：1.
        /// </summary>
        class BackupInfo
        {
            public int TotalCount { get; set; }
            public int SuccessCount { get; set; }
            public int FailureCount { get; set; }
            public List<string> ErrorLog { get; set; }
            public BackupInfo()
            {
                ErrorLog = new List<string>();
            }
            public bool IsFailure { get; set; }
            public override string ToString()
            {
                string info = "成功个数：" + SuccessCount + "\n失败个数：" + FailureCount;
                return info;
            }
        }

        /// <summary>
        /// Per-category outcomes of the current restore run, keyed by OKMType. It is cleared when a
        /// restore starts, written by each category's ReduceCompleted handler and read by
        /// ReduceModel_ZalsatoExecuteAsynCompleted. A category is present only after its handler
        /// has called SetReducelogs.
        /// </summary>
        Dictionary<OKMType, BackupInfo> ReduceLogs = new Dictionary<OKMType, BackupInfo>();
        /// <summary>
        /// Backup counterpart of ReduceLogs. It is cleared in btnBackup_Click together with
        /// ReduceLogs and read by BackupModel_ZalsatoExecuteAsynCompleted. A retry does not clear
        /// it; SetBackuplogs overwrites the existing entry of each category that completes again.
        /// </summary>
        Dictionary<OKMType, BackupInfo> BackupLogs = new Dictionary<OKMType, BackupInfo>();

        /// <summary>
        /// Counts the categories whose IsFailure is set and appends each one's display name plus 、
        /// to info, in the order the dictionary enumerates them. Example: SMS and App failed and
        /// Contact succeeded gives 2 and info 短信、应用、. Callers strip the trailing 、 with TrimEnd
        /// before showing the text.
        /// </summary>
        int LogErrCount(Dictionary<OKMType, BackupInfo> infos, ref string info)
        {
            int count = 0;
            foreach (var log in infos)
            {
                if (log.Value.IsFailure)
                {
                    count += 1;
                    info += LogItemName(log.Key) + "、";
                }
            }
            return count;
        }
        /// <summary>
        /// Maps a category to the name used in error messages. An OKMType not listed yields an
        /// empty string, so it adds only a bare 、 to the LogErrCount text.
        /// </summary>
        string LogItemName(OKMType okm)
        {
            switch (okm)
            {
                case OKMType.SMS:
                    return "短信";
                case OKMType.Contact:
                    return "联系人";
                case OKMType.Picture:
                    return "图片";
                case OKMType.Book:
                    return "书籍";
                case OKMType.App:
                    return "应用";
                case OKMType.Music:
                    return "音乐";
                case OKMType.Video:
                    return "视频";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The first call for a type adds the entry with its success count. FailureCount is always
        /// overwritten. Any failure above zero forces IsFailure; otherwise IsFailure takes b.
        /// </summary>
        void SetReducelogs(OKMType okm, int successCount, int failure, bool b)
        {
            if (ReduceLogs.ContainsKey(okm))
            {
                ReduceLogs[okm].SuccessCount = successCount;
            }
            else
            {
                ReduceLogs.Add(okm, new BackupInfo { SuccessCount = successCount });
            }
            ReduceLogs[okm].FailureCount = failure;
            if (failure > 0)
            {
                ReduceLogs[okm].IsFailure = true;
            }
            else
            {
                // With no failed items, b alone decides. The exception paths pass true and the
                // normal paths pass false.
                ReduceLogs[okm].IsFailure = b;
            }
        }
        /// <summary>
        /// Records a category's backup outcome: it adds the entry on first use and otherwise
        /// updates SuccessCount. The failure count only drives IsFailure; it is not written to
        /// FailureCount. When failure is 0, b decides IsFailure and, if true, infoS is appended to
        /// ErrorLog. Example: failure 0 and b true give IsFailure true plus one ErrorLog line;
        /// failure 2 gives IsFailure true and infoS is ignored.
        /// </summary>
        void SetBackuplogs(OKMType okm, int successCount, int failure, bool b, string infoS)
        {
            if (BackupLogs.ContainsKey(okm))
            {
                BackupLogs[okm].SuccessCount = successCount;
            }
            else
            {
                BackupLogs.Add(okm, new BackupInfo { SuccessCount = successCount });
            }
            if (failure > 0)
            {
                BackupLogs[okm].IsFailure = true;
            }
            else
            {
                BackupLogs[okm].IsFailure = b;
                if (b)
                {
                    BackupLogs[okm].ErrorLog.Add(infoS);
                }
            }
        }
        /// <summary>
        /// Turns the exception attached to a completion event into a localized message by looking
        /// up its ExceptionCode. With no exception the result is an empty string, which is what the
        /// success paths pass to SetBackuplogs.
        /// </summary>
        string GetErrorInfo(CommonEventArgs<bool> args)
        {
            if (args.Exception != null)
            {
                var rs = ZenvolixGlobalModel.Instance
                        .Globalization.GetString(args.Exception.ExceptionCode);
                return rs;
            }
            return string.Empty;
        }
        #endregion

        #region 状态

        /// <summary>
        /// Backing value for HasLogin. Both setters below act only when the value actually changes,
        /// so assigning the same value again refreshes neither the prompts nor the buttons.
        /// </summary>
        bool _hasLogin;

        /// <summary>
        /// Set to true when the cloud login result for the current phone arrives without an
        /// exception, and to false when the phone is removed. The branches choose which prompt
        /// inside panelInfo shows and whether SetState may enable the buttons. Setting it to true
        /// while no phone is connected changes nothing visible.
        /// </summary>
        public bool HasLogin
        {
            get
            {
                return _hasLogin;
            }
            set
            {
                if (_hasLogin != value)
                {
                    _hasLogin = value;
                    if (value)
                    {
                        if (HasConn)
                        {
                            // Logged in with a phone connected: the prompt area is hidden and
                            // SetState decides the buttons.
                            panelInfo.Visible = false;
                            SetState();
                        }
                    }
                    else
                    {
                        if (HasConn)
                        {
                            panelInfo.Visible = false;
                            panelNoLogin.Visible = true;
                            panelNoConn.Visible = false;
                            SetState();
                        }
                        else
                        {
                            // No phone and no login: both actions are disabled and the
                            // connect-first prompt is shown instead of the login prompt.
                            btnBackup.Enabled = false;
                            btnReduce.Enabled = false;
                            panelInfo.Visible = true;
                            panelNoConn.Visible = true;
                            panelNoLogin.Visible = false;
                        }
                    }
                }
            }
        }


        bool _hasConn;

        /// <summary>
        /// Set true when a phone becomes current and false when it goes away. Connecting leaves the
        /// buttons to SetState, because SetState still requires the loads and the login result.
        /// Disconnecting disables both buttons at once and shows the connect-first prompt.
        /// </summary>
        public bool HasConn
        {
            get
            {
                return _hasConn;
            }
            set
            {
                if (_hasConn != value)
                {
                    this._hasConn = value;
                    if (value)
                    {
                        if (HasLogin)
                        {
                            panelInfo.Visible = false;
                            SetState();
                        }
                        else
                        {
                            // Connected but not logged in: the login prompt replaces the
                            // connection prompt. SetState is still called, but it returns early
                            // while the login result for the phone is missing.
                            panelInfo.Visible = true;
                            panelNoLogin.Visible = true;
                            panelNoConn.Visible = false;
                            SetState();
                        }
                    }
                    else
                    {
                        panelInfo.Visible = true;
                        panelNoConn.Visible = true;
                        panelNoLogin.Visible = false;
                        btnBackup.Enabled = false;
                        btnReduce.Enabled = false;
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Builds the controls first, so every handler below can reach them. Only when
        /// MMApplicationModel.Instance exists does it create the seven category models and wire
        /// their events; when Instance is null, the models stay null and nothing is subscribed.
        /// Each model's backup and restore state and percentage events go to the same handler,
        /// because both directions are shown on the same okmPanel1 row.
        /// </summary>
        public CaiyunBackupPanel()
        {
            InitializeComponent();
            if (MMApplicationModel.Instance != null)
            {
                BackupErrorMsgs = new List<string>();
                ReduceErrorMsgs = new List<string>();
                #region SMSModel
                this.SMSModel = new SMSModel();
                this.SMSModel.ChangeBackupState += SMSModel_ChangeBackupState;
                this.SMSModel.ChangeBackupPercentage += SMSModel_ChangeBackupPercentage;
                this.SMSModel.ChangeReduceState += SMSModel_ChangeBackupState;
                this.SMSModel.ChangeReducePercentage += SMSModel_ChangeBackupPercentage;
                // SMS restore outcome: an exception records a failed entry, while success records
                // nothing, so SMS appears in ReduceLogs only when it failed. With exactly one
                // phone connected, the phone's SMS load is started again after a successful
                // restore.
                this.SMSModel.ReduceCompleted += (sender, args) =>
                {
                    if (args.Exception != null)
                    {
                        SetReducelogs(OKMType.SMS, 0, 0, true);
                    }
                    else
                    {
                        if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                        {
                            if (MobileModel != null)
                            {
                                MobileModel.SMSInitModel.ZalsatoExecuteAsyn();
                            }
                        }
                    }
                };
                // SMS backup outcome, applied through UIThread. An exception marks the category
                // failed with the localized message; otherwise the success count is
                // SMSModel.SMSCount and no failure is counted.
                this.SMSModel.BackupCompleted += (sender, args) =>
                {
                    this.UIThread(() =>
                    {
                        if (args.Exception != null)
                        {
                            SetBackuplogs(OKMType.SMS, 0, 0, true, GetErrorInfo(args));
                        }
                        else
                        {
                            SetBackuplogs(OKMType.SMS, SMSModel.SMSCount, 0, false, null);
                        }
                    });
                };

                #endregion

                #region AppModel

                this.AppModel = new AppModel();
                AppModel.ChangeBackupState += APPModel_ChangeBackupState;
                AppModel.ChangeReduceState += APPModel_ChangeBackupState;
                this.AppModel.ChangeBackupPercentage += APPModel_ChangeBackupPercentage;
                this.AppModel.ChangeReducePercentage += APPModel_ChangeBackupPercentage;
                this.AppModel.ReduceCompleted += (sender, args) =>
                {
                    if (args.Exception != null)
                    {
                        SetReducelogs(OKMType.App, 0, 0, true);
                    }
                    else
                    {
                        // The restore list is scanned twice, once per state. Items in any state
                        // other than Success or Error are counted in neither list. With one phone
                        // connected, the phone's app list is reloaded afterwards.
                        List<ReduceAppModel> addList =
                           AppModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Success);
                        List<ReduceAppModel> andList =
                           AppModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Error);
                        SetReducelogs(OKMType.App, addList.Count, andList.Count, false);
                        if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                        {
                            if (MobileModel != null)
                            {
                                MobileModel.MobileAppInfoModel.ZalsatoExecuteAsyn();
                            }
                        }
                    }
                };
                this.AppModel.BackupCompleted += (sender, args) =>
                {
                    this.UIThread(() =>
                    {
                        if (args.Exception != null)
                        {
                            SetBackuplogs(OKMType.App, 0, 0, true, GetErrorInfo(args));
                        }
                        else
                        {
                            // Success and error counts come from the per-item states of the backup
                            // list. An error count above zero marks the category failed in
                            // SetBackuplogs.
                            int bds = AppModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Success).Count;
                            int bdt = AppModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Error).Count;
                            SetBackuplogs(OKMType.App, bds, bdt, false, GetErrorInfo(args));
                        }
                    });
                };
                #endregion
                #region BookModel
                this.BookModel = new BookModel();
                BookModel.ChangeBackupState += BookModel_ChangeBackupState;
                BookModel.ChangeReduceState += BookModel_ChangeBackupState;
                this.BookModel.ChangeBackupPercentage += BookModel_ChangeBackupPercentage;
                this.BookModel.ChangeReducePercentage += BookModel_ChangeBackupPercentage;
                this.BookModel.ReduceCompleted += (sender, args) =>
                {
                    if (args.Exception != null)
                    {
                        SetReducelogs(OKMType.Book, 0, 0, true);
                    }
                    else
                    {
                        // Same counting as for apps. With one phone connected, ScanFileModelOld is
                        // then run again; its completion handler here refreshes the Book row.
                        List<ReduceFileModel> addList =
                           BookModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Success);
                        List<ReduceFileModel> andList =
                           BookModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Error);
                        SetReducelogs(OKMType.Book, addList.Count, andList.Count, false);
                        if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                        {
                            if (MobileModel != null)
                            {
                                MobileModel.ScanFileModel.ScanFileModelOld.ZalsatoExecuteAsyn();
                            }
                        }
                    }
                };
                this.BookModel.BackupCompleted += (sender, args) =>
                {
                    this.UIThread(() =>
                    {
                        if (args.Exception != null)
                        {
                            SetBackuplogs(OKMType.Book, 0, 0, true, GetErrorInfo(args));
                        }
                        else
                        {
                            // Book backup counts follow the same per-item Success and Error split
                            // as apps.
                            int bds = BookModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Success).Count;
                            int bdt = BookModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Error).Count;
                            SetBackuplogs(OKMType.Book, bds, bdt, false, GetErrorInfo(args));
                        }
                    });
                };
                #endregion

                #region ContactModel
                this.ContactModel = new ContactModel();
                this.ContactModel.ChangeBackupPercentage += ContactModel_ChangeBackupPercentage;
                this.ContactModel.ChangeReducePercentage += ContactModel_ChangeBackupPercentage;
                this.ContactModel.ChangeReduceState += ContactModel_ChangeBackupState;
                this.ContactModel.ChangeBackupState += ContactModel_ChangeBackupState;
                // Like SMS, a successful contact restore leaves no ReduceLogs entry; only an
                // exception is recorded. The phone's contact load is restarted when exactly one
                // phone is connected.
                this.ContactModel.ReduceCompleted += (sender, args) =>
                {
                    if (args.Exception != null)
                    {
                        SetReducelogs(OKMType.Contact, 0, 0, true);
                    }
                    else
                    {
                        if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                        {
                            if (MobileModel != null)
                            {
                                MobileModel.ContactInitModel.ZalsatoExecuteAsyn();
                            }
                        }
                    }
                };
                this.ContactModel.BackupCompleted += (sender, args) =>
                {
                    this.UIThread(() =>
                    {
                        if (args.Exception != null)
                        {
                            SetBackuplogs(OKMType.Contact, 0, 0, true, GetErrorInfo(args));
                        }
                        else
                        {
                            // A successful contact backup uses ContactModel.ContactCount as its
                            // success count and records no failures.
                            SetBackuplogs(OKMType.Contact, ContactModel.ContactCount, 0, false, GetErrorInfo(args));
                        }
                    });
                };
                #endregion

                #region PictureModel

                this.PictureModel = new PictureModel();
                this.PictureModel.ChangeBackupPercentage += PictureModel_ChangeBackupPercentage;
                this.PictureModel.ChangeReducePercentage += PictureModel_ChangeBackupPercentage;
                this.PictureModel.ChangeBackupState += PictureModel_ChangeBackupState;
                this.PictureModel.ChangeReduceState += PictureModel_ChangeBackupState;
                this.PictureModel.ReduceCompleted += (sender, args) =>
                {
                    if (args.Exception != null)
                    {
                        SetReducelogs(OKMType.Picture, 0, 0, true);
                    }
                    else
                    {
                        // Picture, video and music restores count items in Success as restored and
                        // items in Error as failed. With one phone connected they then rerun the
                        // phone's file scan, whose completion handler refreshes the Picture, Music
                        // and Video rows.
                        List<ReduceFileModel> ListAdd =
                            PictureModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Success);
                        List<ReduceFileModel> ListCovered =
                            PictureModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Error);
                        SetReducelogs(OKMType.Picture, ListAdd.Count, ListCovered.Count, false);
                        if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                        {
                            if (MobileModel != null)
                            {
                                MobileModel.ScanFileModel.ZalsatoExecuteAsyn();
                            }
                        }
                    }
                };

                this.PictureModel.BackupCompleted += (sender, args) =>
                {
                    this.UIThread(() =>
                    {
                        if (args.Exception != null)
                        {
                            SetBackuplogs(OKMType.Picture, 0, 0, true, GetErrorInfo(args));
                        }
                        else
                        {
                            // Picture backup results are split by item state exactly as for the
                            // restore above.
                            var ListAdd = PictureModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Success);
                            var ListCovered = PictureModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Error);
                            SetBackuplogs(OKMType.Picture, ListAdd.Count, ListCovered.Count, false, GetErrorInfo(args));
                        }
                    });
                };
                #endregion

                #region MovieModel

                this.MovieModel = new MovieModel();
                this.MovieModel.ChangeBackupPercentage += MovieModel_ChangeBackupPercentage;
                this.MovieModel.ChangeReducePercentage += MovieModel_ChangeBackupPercentage;
                this.MovieModel.ChangeBackupState += MovieModel_ChangeBackupState;
                this.MovieModel.ChangeReduceState += MovieModel_ChangeBackupState;
                this.MovieModel.ReduceCompleted += (sender, args) =>
                {
                    if (args.Exception != null)
                    {
                        SetReducelogs(OKMType.Video, 0, 0, true);
                    }
                    else
                    {
                        // Video results are logged under OKMType.Video although the model is
                        // MovieModel. The panel row and LogItemName use the same key.
                        List<ReduceFileModel> ListAdd =
                            MovieModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Success);
                        List<ReduceFileModel> ListCovered =
                           MovieModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Error);
                        SetReducelogs(OKMType.Video, ListAdd.Count, ListCovered.Count, false);
                        if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                        {
                            if (MobileModel != null)
                            {
                                MobileModel.ScanFileModel.ZalsatoExecuteAsyn();
                            }
                        }
                    }
                };
                this.MovieModel.BackupCompleted += (sender, args) =>
                {
                    this.UIThread(() =>
                    {
                        if (args.Exception != null)
                        {
                            SetBackuplogs(OKMType.Video, 0, 0, true, GetErrorInfo(args));
                        }
                        else
                        {
                            var ListAdd = MovieModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Success);
                            var ListCovered = MovieModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Error);
                            SetBackuplogs(OKMType.Video, ListAdd.Count, ListCovered.Count, false, GetErrorInfo(args));
                        }
                    });
                };
                #endregion

                #region MusicModel

                this.MusicModel = new MusicModel();
                this.MusicModel.ChangeBackupPercentage += MusicModel_ChangeBackupPercentage;
                this.MusicModel.ChangeReducePercentage += MusicModel_ChangeBackupPercentage;
                this.MusicModel.ChangeReduceState += MusicModel_ChangeBackupState;
                this.MusicModel.ChangeBackupState += MusicModel_ChangeBackupState;
                this.MusicModel.ReduceCompleted += (sender, args) =>
                {
                    if (args.Exception != null)
                    {
                        SetReducelogs(OKMType.Music, 0, 0, true);
                    }
                    else
                    {
                        List<ReduceFileModel> ListAdd =
                            MusicModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Success);
                        List<ReduceFileModel> ListCovered =
                           MusicModel.GetReduceModel().FindAll(item => item.ModelState == CommonState.Error);
                        SetReducelogs(OKMType.Music, ListAdd.Count, ListCovered.Count, false);
                        if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                        {
                            if (MobileModel != null)
                            {
                                MobileModel.ScanFileModel.ZalsatoExecuteAsyn();
                            }
                        }
                    }
                };
                this.MusicModel.BackupCompleted += (sender, args) =>
                {
                    this.UIThread(() =>
                    {
                        if (args.Exception != null)
                        {
                            SetBackuplogs(OKMType.Music, 0, 0, true, GetErrorInfo(args));
                        }
                        else
                        {
                            var ListAdd = MusicModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Success);
                            var ListCovered = MusicModel.GetBackupModel().FindAll(item => item.ModelState == CommonState.Error);
                            SetBackuplogs(OKMType.Music, ListAdd.Count, ListCovered.Count, false, GetErrorInfo(args));
                        }
                    });
                };
                #endregion
                // This subscription is made last, after every category model it may reach already
                // exists.
                MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.ChangeCurrentMobileModel += MobileManagerModel_ChangeCurrentMobileModel;
            }
        }



        #region 更新进度


        /// <summary>
        /// These handlers differ only in the category. Each forwards a state or percentage event to
        /// SetModel or SetProgress through UIThread, because those methods update okmPanel1 rows.
        /// </summary>
        void MusicModel_ChangeBackupState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                SetModel(e.Result, OKMType.Music);
            });
        }

        void MusicModel_ChangeBackupPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                SetProgress(e.Result, OKMType.Music);
            });
        }

        void MovieModel_ChangeBackupState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                SetModel(e.Result, OKMType.Video);
            });
        }

        void MovieModel_ChangeBackupPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                SetProgress(e.Result, OKMType.Video);
            });
        }

        void PictureModel_ChangeBackupState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                SetModel(e.Result, OKMType.Picture);
            });
        }

        void PictureModel_ChangeBackupPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                SetProgress(e.Result, OKMType.Picture);
            });
        }

        void ContactModel_ChangeBackupState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                SetModel(e.Result, OKMType.Contact);
            });
        }

        void ContactModel_ChangeBackupPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                SetProgress(e.Result, OKMType.Contact);
            });
        }


        void BookModel_ChangeBackupState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                SetModel(e.Result, OKMType.Book);
            });
        }

        void BookModel_ChangeBackupPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                SetProgress(e.Result, OKMType.Book);
            });
        }

        void APPModel_ChangeBackupPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                SetProgress(e.Result, OKMType.App);
            });
        }

        void APPModel_ChangeBackupState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                SetModel(e.Result, OKMType.App);
            });
        }



        /// <summary>
        /// A value of 100 or more ends the progress display on the row; a lower value shows it and
        /// sets the bar to that value, e.g. 45 shows 45. A category without a row in
        /// CaiyunPanelItems is ignored, as happens before its data has been loaded for this phone.
        /// </summary>
        void SetProgress(int progress, OKMType type)
        {
            if (progress >= 100)
            {
                if (okmPanel1.CaiyunPanelItems.ContainsKey(type))
                {
                    okmPanel1.CaiyunPanelItems[type].ProgressDoing = false;
                }
            }
            else
            {
                if (okmPanel1.CaiyunPanelItems.ContainsKey(type))
                {
                    okmPanel1.CaiyunPanelItems[type].ProgressDoing = true;
                    okmPanel1.CaiyunPanelItems[type].DoingItem.Progress.Value = progress;
                }
            }
        }
        /// <summary>
        /// Maps a model state onto the row's progress display: Doing shows it, Success or Error
        /// hides it, and any other state leaves it unchanged. It does nothing when no phone is
        /// current or the category has no row.
        /// </summary>
        void SetModel(CommonState state, OKMType okmType)
        {
            if (MobileModel == null)
            {
                return;
            }
            if (!okmPanel1.CaiyunPanelItems.ContainsKey(okmType))
            {
                return;
            }
            if (state == CommonState.Doing)
            {
                okmPanel1.CaiyunPanelItems[okmType].ProgressDoing = true;
            }
            else if (state == CommonState.Success
                || state == CommonState.Error)
            {
                okmPanel1.CaiyunPanelItems[okmType].ProgressDoing = false;
            }
        }



        void SMSModel_ChangeBackupPercentage(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                SetProgress(e.Result, OKMType.SMS);
            });
        }

        void SMSModel_ChangeBackupState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                SetModel(e.Result, OKMType.SMS);
            });
        }


        #endregion

        /// <summary>
        /// Enables both buttons once everything they depend on is ready: all four load flags set, a
        /// current phone with a login result, a ReduceModel that is not running, and a BackupModel
        /// that is absent or not running. It never disables anything, and a null ReduceModel leaves
        /// the buttons as they are. It is called from the load handlers and from the HasConn and
        /// HasLogin setters.
        /// </summary>
        void SetState()
        {
            if (!isLoadApp || !isLoadContact || !isLoadFile || !isLoadSMS)
            {
                return;
            }
            if (MobileModel == null)
            {
                return;
            }
            if (MobileModel.MobileCaiyunModel.GetThirdResultModel.ResultEntity == null)
            {
                return;
            }
            if (BackupModel != null)
            {
                if (BackupModel.ModelState != BackupModelState.Doing)
                {
                    if (ReduceModel != null && ReduceModel.ModelState != ReduceModelState.Doing)
                    {
                        btnBackup.Enabled = true;
                        btnReduce.Enabled = true;
                    }
                }
            }
            else
            {
                if (ReduceModel != null && ReduceModel.ModelState != ReduceModelState.Doing)
                {
                    btnBackup.Enabled = true;
                    btnReduce.Enabled = true;
                }
            }
        }


        /// <summary>
        /// Reacts to a change of the current phone. The order matters. The queued models are
        /// detached and the tips removed while the old BackupModel and ReduceModel still exist. The
        /// load flags are cleared, and the handlers are removed from the old phone before
        /// MobileModel is replaced, so late events from that phone no longer reach this panel.
        /// </summary>
        void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            this.UIThread(() =>
            {
                RemoveAllReduce();
                RemoveAllBackup();
                RemoveTips();
                SetLoadClear();
                if (MobileModel != null)
                {
                    MobileModel.MobileAppInfoModel.MyAppInfoModel.ZalsatoExecuteAsynCompleted -= AppInfoModel_ZalsatoExecuteAsynCompleted;
                    MobileModel.MMMobileDeviceInfo.MyAppInfo.ChangeItemCount -= MyAppInfo_ChangeItemCount;
                    MobileModel.SMSInitModel.ZalsatoExecuteAsynCompleted -= SMSInitModel_ZalsatoExecuteAsynCompleted;
                    MobileModel.ContactInitModel.ZalsatoExecuteAsynCompleted -= ContactInitModel_ZalsatoExecuteAsynCompleted;
                    MobileModel.ScanFileModel.ZalsatoExecuteAsynCompleted -= ScanFileModel_ZalsatoExecuteAsynCompleted;
                    MobileModel.MobileCaiyunModel.GetThirdResultModel.ZalsatoExecuteAsynCompleted -= GetThirdResultModel_ZalsatoExecuteAsynCompleted;
                    MobileModel.ScanFileModel.ScanFileModelOld.ZalsatoExecuteAsynCompleted -= ScanFileModelOld_ZalsatoExecuteAsynCompleted;
                }

                // e.Result is cast with as, so a phone model of any other type is handled like no
                // phone at all.
                MobileModel = e.Result as MMMobileModel;

                if (MobileModel != null)
                {
                    PanelBackupTop.Visible = true;
                    lblBackupMobileName.Text = MobileModel.MobileName;
                    MobileModel.ChangeMobileName += ((o, args) =>
                    {
                        this.UIThread(() =>
                        {
                            lblBackupMobileName.Text = MobileModel.MobileName;
                        });
                    });
                    // HasConn is set before the new models are built. Any SetState it triggers
                    // returns early, because the load flags were just cleared.
                    HasConn = true;

                    MobileModel.MobileCaiyunModel.GetThirdResultModel.ZalsatoExecuteAsynCompleted +=
                        GetThirdResultModel_ZalsatoExecuteAsynCompleted;//获取第三方的时候，处理界面

                    this.BackupModel = new BackupModel(MobileModel);
                    this.ReduceModel = new ReduceModel(MobileModel);

                    // A phone whose connection has already succeeded gets its rows at once through
                    // ReSetItem, which also enables the buttons without waiting for SetState.
                    // Otherwise the panel subscribes to each load and fills in rows as the loads
                    // finish.
                    if (MobileModel.MMobileConnectModel.ModelState == CommonState.Success)
                    {
                        ReSetItem();
                    }
                    else
                    {
                        MobileModel.SMSInitModel.ZalsatoExecuteAsynCompleted += SMSInitModel_ZalsatoExecuteAsynCompleted;
                        MobileModel.ContactInitModel.ZalsatoExecuteAsynCompleted += ContactInitModel_ZalsatoExecuteAsynCompleted;
                        MobileModel.ScanFileModel.ZalsatoExecuteAsynCompleted += ScanFileModel_ZalsatoExecuteAsynCompleted;
                        MobileModel.ScanFileModel.ScanFileModelOld.ZalsatoExecuteAsynCompleted += ScanFileModelOld_ZalsatoExecuteAsynCompleted;
                        MobileModel.MobileAppInfoModel.MyAppInfoModel.ZalsatoExecuteAsynCompleted += AppInfoModel_ZalsatoExecuteAsynCompleted;
                        MobileModel.MMMobileDeviceInfo.MyAppInfo.ChangeItemCount += MyAppInfo_ChangeItemCount;
                        // Loads that completed before the handlers were attached are taken now.
                        if (MobileModel.SMSInitModel.ModelState == CommonState.Success)
                        {
                            SMSInitModel_ZalsatoExecuteAsynCompleted(this, new CommonEventArgs<bool>(true));
                        }
                        if (MobileModel.ContactInitModel.ModelState == CommonState.Success)
                        {
                            ContactInitModel_ZalsatoExecuteAsynCompleted(this, new CommonEventArgs<bool>(true));
                        }
                        if (MobileModel.ScanFileModel.ModelState == CommonState.Success)
                        {
                            ScanFileModel_ZalsatoExecuteAsynCompleted(this, new CommonEventArgs<bool>(true));
                        }
                        if (MobileModel.ScanFileModel.ScanFileModelOld.ModelState == CommonState.Success)
                        {
                            ScanFileModelOld_ZalsatoExecuteAsynCompleted(this, new CommonEventArgs<bool>(true));
                        }
                        if (MobileModel.MobileAppInfoModel.MyAppInfoModel.ModelState == CommonState.Success)
                        {
                            // The app handler ignores the list in its arguments, so null is
                            // passed.
                            AppInfoModel_ZalsatoExecuteAsynCompleted(this, new CommonEventArgs<List<AppInfo>>(null));
                        }
                    }
                }
                else
                {
                    // No phone: the header is hidden, the category rows are cleared, the user is
                    // warned if a backup or restore was running, and both models are disposed.
                    // HasConn is cleared before HasLogin, so HasLogin's false branch sees no
                    // connection and shows the connect-first prompt with both buttons off.
                    PanelBackupTop.Visible = false;
                    lblBackupMobileName.Text = "";
                    okmPanel1.ClearCaiyun();
                    if (BackupModel != null)
                    {
                        if (BackupModel.ModelState == BackupModelState.Doing)
                        {
                            MMMsgBox msg = new MMMsgBox();
                            msg.SetType(NoticeType.Error, "手机被拔出，备份过程中断...", "彩云备份");
                            msg.Show(this);
                        }
                        BackupModel.Dispose();
                        BackupModel = null;
                    }
                    if (this.ReduceModel != null)
                    {
                        if (this.ReduceModel.ModelState == ReduceModelState.Doing)
                        {
                            MMMsgBox msg = new MMMsgBox();
                            msg.SetType(NoticeType.Error, "手机被拔出，还原过程中断...", "彩云还原");
                            msg.Show(this);
                        }
                        ReduceModel.Dispose();
                        ReduceModel = null;
                    }
                    HasConn = false;
                    HasLogin = false;
                }
            });
        }

        /// <summary>
        /// Completion of the phone's older file scan: updates or adds the Book row from the book
        /// list. Unlike the other load handlers, it does not check the exception, set a load flag
        /// or look at the number of phones. Its SetState call has an effect only once all four
        /// flags are already set.
        /// </summary>
        void ScanFileModelOld_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                if (MobileModel == null)
                {
                    return;
                }

                if (okmPanel1.CaiyunPanelItems.ContainsKey(OKMType.Book))
                {
                    okmPanel1.CaiyunPanelItems[OKMType.Book].Count = MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs.Count;
                }
                else
                {
                    okmPanel1.AddCaiyunItem(OKMType.Book,
                        MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs.Count);
                }
                SetState();
            });
        }

        /// <summary>
        /// Any login result without an exception counts as logged in. An exception leaves HasLogin
        /// unchanged.
        /// </summary>
        void GetThirdResultModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<GetThirdResEntity> e)
        {
            this.UIThread(() =>
            {
                if (e.Exception == null)
                {
                    HasLogin = true;
                }
            });
        }

        /// <summary>
        /// Keeps the App row in step with the phone's app count, however many phones are connected.
        /// The count is read from MyAppInfo.ItemCount, not from the event argument.
        /// </summary>
        void MyAppInfo_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                if (MobileModel == null)
                {
                    return;
                }
                if (okmPanel1.CaiyunPanelItems.ContainsKey(OKMType.App))
                {
                    okmPanel1.CaiyunPanelItems[OKMType.App].Count =
                        MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount;
                }
                else
                {
                    okmPanel1.AddCaiyunItem(OKMType.App,
                        MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount);
                }
            });
        }

        /// <summary>
        /// App list loaded: sets isLoadApp and, with exactly one phone connected, updates or adds
        /// the App row. An exception leaves the flag unset, so SetState keeps returning early until
        /// a later load succeeds.
        /// </summary>
        void AppInfoModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<List<AppInfo>> e)
        {
            if (e.Exception == null)
            {
                this.UIThread(() =>
                {
                    if (MobileModel == null)
                    {
                        return;
                    }
                    isLoadApp = true;
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                    {
                        if (okmPanel1.CaiyunPanelItems.ContainsKey(OKMType.App))
                        {
                            okmPanel1.CaiyunPanelItems[OKMType.App].Count =
                                MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount;
                        }
                        else
                        {
                            okmPanel1.AddCaiyunItem(OKMType.App,
                                MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount);
                        }
                    }
                    SetState();
                });
            }
        }

        /// <summary>
        /// File scan finished: sets isLoadFile and, with one phone connected, updates or adds the
        /// Picture, Music and Video rows from the scanned lists. SetState is called only inside the
        /// one-phone branch, so with two phones connected this handler never enables the buttons.
        /// </summary>
        void ScanFileModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            if (e.Exception == null)
            {
                this.UIThread(() =>
                {
                    if (MobileModel == null)
                    {
                        return;
                    }
                    isLoadFile = true;
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                    {
                        if (okmPanel1.CaiyunPanelItems.ContainsKey(OKMType.Picture))
                        {
                            okmPanel1.CaiyunPanelItems[OKMType.Picture].Count =
                                MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs.Count;
                        }
                        else
                        {
                            okmPanel1.AddCaiyunItem(OKMType.Picture,
                                MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs.Count);
                        }
                        if (okmPanel1.CaiyunPanelItems.ContainsKey(OKMType.Music))
                        {
                            okmPanel1.CaiyunPanelItems[OKMType.Music].Count =
                                MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Count;
                        }
                        else
                        {
                            okmPanel1.AddCaiyunItem(OKMType.Music,
                                MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Count);
                        }
                        if (okmPanel1.CaiyunPanelItems.ContainsKey(OKMType.Video))
                        {
                            okmPanel1.CaiyunPanelItems[OKMType.Video].Count =
                                MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs.Count;
                        }
                        else
                        {
                            okmPanel1.AddCaiyunItem(OKMType.Video,
                                MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs.Count);
                        }
                        SetState();
                    }
                });
            }
        }

        /// <summary>
        /// Contact load finished: sets isLoadContact, updates or adds the Contact row with one
        /// phone connected, then lets SetState check whether everything is ready.
        /// </summary>
        void ContactInitModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            if (e.Exception == null)
            {
                this.UIThread(() =>
                {
                    if (MobileModel == null)
                    {
                        return;
                    }
                    isLoadContact = true;
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                    {
                        if (okmPanel1.CaiyunPanelItems.ContainsKey(OKMType.Contact))
                        {
                            okmPanel1.CaiyunPanelItems[OKMType.Contact].Count =
                                MobileModel.ContactInitModel.ContactCount;
                        }
                        else
                        {
                            okmPanel1.AddCaiyunItem(OKMType.Contact,
                                MobileModel.ContactInitModel.ContactCount);
                        }
                    }
                    SetState();
                });
            }
        }

        /// <summary>
        /// SMS load finished: sets isLoadSMS, updates or adds the SMS row with one phone connected,
        /// then calls SetState.
        /// </summary>
        void SMSInitModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            if (e.Exception == null)
            {
                this.UIThread(() =>
                {
                    if (MobileModel == null)
                    {
                        return;
                    }
                    isLoadSMS = true;
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                    {
                        if (okmPanel1.CaiyunPanelItems.ContainsKey(OKMType.SMS))
                        {
                            okmPanel1.CaiyunPanelItems[OKMType.SMS].Count =
                                MobileModel.SMSInitModel.SMSCount;
                        }
                        else
                        {
                            okmPanel1.AddCaiyunItem(OKMType.SMS,
                                MobileModel.SMSInitModel.SMSCount);
                        }
                    }
                    SetState();
                });
            }
        }


        /// <summary>
        /// Used when the phone connection has already succeeded. It adds a row for each category
        /// whose load is in Success; books, pictures, music and video all depend on ScanFileModel.
        /// Afterwards it enables both buttons directly. It calls AddCaiyunItem without the
        /// ContainsKey check that the load handlers use.
        /// </summary>
        void ReSetItem()
        {
            if (MobileModel.SMSInitModel.ModelState == CommonState.Success)
            {
                okmPanel1.AddCaiyunItem(OKMType.SMS,
                    MobileModel.SMSInitModel.SMSCount);
            }
            if (MobileModel.ContactInitModel.ModelState == CommonState.Success)
            {
                okmPanel1.AddCaiyunItem(OKMType.Contact,
                    MobileModel.ContactInitModel.ContactCount);
            }
            if (MobileModel.MobileAppInfoModel.ModelState == CommonState.Success)
            {
                okmPanel1.AddCaiyunItem(OKMType.App,
                    MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount);
            }
            if (MobileModel.ScanFileModel.ModelState == CommonState.Success)
            {
                okmPanel1.AddCaiyunItem(OKMType.Book,
                    MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs.Count);
                okmPanel1.AddCaiyunItem(OKMType.Picture,
                   MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs.Count);
                okmPanel1.AddCaiyunItem(OKMType.Music,
                  MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Count);
                okmPanel1.AddCaiyunItem(OKMType.Video,
                 MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs.Count);
            }
            btnBackup.Enabled = true;
            btnReduce.Enabled = true;
        }
        public void SetLogin(bool result)
        {
        }

        #region 备份
        /// <summary>
        /// 移除备份控件
        /// </summary>
        void RemoveAllBackup()
        {
            // Empties BackupModel's queue of all seven category models and clears their CatalogID,
            // so a new run starts from the checked rows only. While BackupModel is null nothing
            // happens, including the CatalogID reset.
            if (BackupModel != null)
            {
                BackupModel.RemoveBackupReduceModel(AppModel);
                BackupModel.RemoveBackupReduceModel(BookModel);
                BackupModel.RemoveBackupReduceModel(ContactModel);
                BackupModel.RemoveBackupReduceModel(PictureModel);
                BackupModel.RemoveBackupReduceModel(MusicModel);
                BackupModel.RemoveBackupReduceModel(MovieModel);
                BackupModel.RemoveBackupReduceModel(SMSModel);
                AppModel.CatalogID = string.Empty;
                BookModel.CatalogID = string.Empty;
                ContactModel.CatalogID = string.Empty;
                MusicModel.CatalogID = string.Empty;
                PictureModel.CatalogID = string.Empty;
                MovieModel.CatalogID = string.Empty;
                SMSModel.CatalogID = string.Empty;
            }
        }

        /// <summary>
        /// Starts a backup after a series of checks, each of which stops with a message or dialog.
        /// It needs a current phone in MMMainModel and a login result for it; otherwise the login
        /// form opens and the user must click again. It also needs a phone in this panel and no
        /// more than one connected phone. It then queues the checked rows and either starts at once
        /// or creates a cloud folder first.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                return;
            }
            if (MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetThirdResultModel.ResultEntity == null)
            {
                var login = new CaiyunLoginForm();
                login.ShowDialog(this);
                return;
            }
            if (MobileModel == null)
            {              
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                return;
            }
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount > 1)
            {
                MMMsg.Show("请移除一部手机！",true);
                return;
            }
            // Both logs are cleared, so results from earlier runs do not show up in this run's
            // summary.
            BackupLogs.Clear();
            ReduceLogs.Clear();
            // Item check boxes are locked for the run and unlocked again in
            // BackupModel_ZalsatoExecuteAsynCompleted or SetBackupWait.
            SetItemState(false);
            List<CaiyunFileType> backupTypes = new List<CaiyunFileType>();
            if (BackupModel != null)
            {
                RemoveAllBackup();
                // Each checked row queues its category model and records the matching
                // CaiyunFileType. Rows with keys not listed in the switch are ignored.
                foreach (var item in okmPanel1.CaiyunPanelItems)
                {
                    if (item.Value.Checked)
                    {
                        switch (item.Key)
                        {
                            case OKMType.App:
                                BackupModel.AddBackupReduceModel(AppModel);
                                backupTypes.Add(CaiyunFileType.App);
                                break;
                            case OKMType.Book:
                                BackupModel.AddBackupReduceModel(BookModel);
                                backupTypes.Add(CaiyunFileType.Book);
                                break;
                            case OKMType.Contact:
                                BackupModel.AddBackupReduceModel(ContactModel);
                                backupTypes.Add(CaiyunFileType.Contact);
                                break;
                            case OKMType.Music:
                                BackupModel.AddBackupReduceModel(MusicModel);
                                backupTypes.Add(CaiyunFileType.Music);
                                break;
                            case OKMType.Picture:
                                BackupModel.AddBackupReduceModel(PictureModel);
                                backupTypes.Add(CaiyunFileType.Picture);
                                break;
                            case OKMType.SMS:
                                BackupModel.AddBackupReduceModel(SMSModel);
                                backupTypes.Add(CaiyunFileType.SMS);
                                break;
                            case OKMType.Video:
                                BackupModel.AddBackupReduceModel(MovieModel);
                                backupTypes.Add(CaiyunFileType.Video);
                                break;
                        }
                    }
                }
                // Nothing was checked, so the queue is empty: the user is warned and no backup
                // starts.
                if (BackupModel.ListAll.Count == 0)
                {
                    MMMsg.Show(this, NoticeType.Warnning, "请选择您需要备份的内容！", "备份提示");
                    return;
                }

                // SMS alone, contacts alone, or exactly SMS plus contacts start the backup
                // straight away without a cloud folder; their CatalogID stays empty from
                // RemoveAllBackup. Example: SMS and Contact match. SMS and Picture have two types
                // but not Contact, so they go through CreateBackFileModel.
                if ((backupTypes.Count == 1 && (backupTypes.Contains(CaiyunFileType.SMS) || backupTypes.Contains(CaiyunFileType.Contact))) || (backupTypes.Count == 2 && backupTypes.Contains(CaiyunFileType.SMS) && backupTypes.Contains(CaiyunFileType.Contact)))
                {
                    MobileModel.BackupType = BackupType.Normal;
                    // Removing each handler before adding it keeps it attached exactly once,
                    // however often the button is pressed.
                    this.BackupModel.ChangeModelState -= BackupModel_ChangeModelState;
                    this.BackupModel.ChangeModelState += BackupModel_ChangeModelState;
                    this.BackupModel.ZalsatoExecuteAsynCompleted -= BackupModel_ZalsatoExecuteAsynCompleted;
                    this.BackupModel.ZalsatoExecuteAsynCompleted += BackupModel_ZalsatoExecuteAsynCompleted;
                    this.BackupModel.ZalsatoExecuteAsyn();
                    return;
                }
                if (MMMainModel.Instance.CurrentMobileModel != null)
                {
                    // The folder to create takes its parent catalog from the last cloud file scan.
                    // This value has to be copied before ZalsatoExecuteAsyn is called.
                    MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CreateBackFileModel.BackCatalogID
                        = MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.BackCatalogID;
                    MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CreateBackFileModel.ChangeModelState -=
                     CreateBackFileModel_ChangeModelState;
                    MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CreateBackFileModel.ChangeModelState +=
                        CreateBackFileModel_ChangeModelState;
                    MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CreateBackFileModel.ZalsatoExecuteAsynCompleted -= CreateBackFileModel_ZalsatoExecuteAsynCompleted;
                    MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CreateBackFileModel.ZalsatoExecuteAsynCompleted += CreateBackFileModel_ZalsatoExecuteAsynCompleted;
                    // BackupModel starts only after this folder creation completes, in
                    // CreateBackFileModel_ZalsatoExecuteAsynCompleted.
                    MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CreateBackFileModel.ZalsatoExecuteAsyn();
                }
            }
        }

        /// <summary>
        /// While the folder is being created, the backup tips show and both buttons are off. Any
        /// other state removes the tips and re-enables the buttons until BackupModel's own Doing
        /// state shows the tips again.
        /// </summary>
        void CreateBackFileModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(() =>
            {
                var state = e.Result;
                if (state == CommonState.Doing)
                {
                    ShowBackupingTips("备份");
                    btnBackup.Enabled = false;
                    btnReduce.Enabled = false;
                }
                else
                {
                    RemoveTips();
                    btnBackup.Enabled = true;
                    btnReduce.Enabled = true;
                }
            });
        }
        /// <summary>
        /// Folder created: its catalogID goes to all seven category models, including ones that
        /// were not queued. BackupModel then runs with the same handler wiring as the direct path.
        /// On failure only a message is shown and BackupModel is not started.
        /// </summary>
        void CreateBackFileModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<CatalogInfoEntity> e)
        {
            this.UIThread(() =>
            {
                if (e.Exception != null)
                {
                    MMMsg.Show("创建彩云备份文件失败");
                    return;
                }
                AppModel.CatalogID = e.Result.catalogID;
                BookModel.CatalogID = e.Result.catalogID;
                ContactModel.CatalogID = e.Result.catalogID;
                MusicModel.CatalogID = e.Result.catalogID;
                PictureModel.CatalogID = e.Result.catalogID;
                MovieModel.CatalogID = e.Result.catalogID;
                SMSModel.CatalogID = e.Result.catalogID;
                MobileModel.BackupType = BackupType.Normal;
                this.BackupModel.ChangeModelState -= BackupModel_ChangeModelState;
                this.BackupModel.ChangeModelState += BackupModel_ChangeModelState;
                this.BackupModel.ZalsatoExecuteAsynCompleted -= BackupModel_ZalsatoExecuteAsynCompleted;
                this.BackupModel.ZalsatoExecuteAsynCompleted += BackupModel_ZalsatoExecuteAsynCompleted;
                this.BackupModel.ZalsatoExecuteAsyn();
            });
        }

        /// <summary>
        /// Doing shows the size and time estimate and locks both buttons; Success and Failure
        /// unlock them. The tips are not removed here but by the completion handler.
        /// </summary>
        void BackupModel_ChangeModelState(object sender, CommonEventArgs<BackupModelState> e)
        {
            this.UIThread(() =>
            {
                switch (e.Result)
                {
                    case BackupModelState.Doing:
                        ShowBackupingTips("备份");
                        btnBackup.Enabled = false;
                        btnReduce.Enabled = false;
                        break;
                    case BackupModelState.Success:
                    case BackupModelState.Failure:
                        btnBackup.Enabled = true;
                        btnReduce.Enabled = true;
                        break;
                }
            });
        }

        /// <summary>
        /// Resets the panel after the user cancels a retry: it removes the tips, empties
        /// BackupModel's queue, and unlocks every row while clearing its doing and progress flags.
        /// The restore path also calls it, where it still clears the backup queue.
        /// </summary>
        void SetBackupWait()
        {
            RemoveTips();
            RemoveAllBackup();
            foreach (var item in okmPanel1.Items)
            {
                item.Value.OKMEnabled = true;
                item.Value.Doing = false;
                item.Value.ProgressDoing = false;
            }
        }
        /// <summary>
        /// Enables or disables every row in okmPanel1.Items. A backup start passes false and the
        /// backup completion passes true.
        /// </summary>
        void SetItemState(bool state)
        {
            foreach (var item in okmPanel1.Items)
            {
                item.Value.OKMEnabled = state;
            }
        }

        /// <summary>
        /// Runs when the whole backup ends, and first unlocks the buttons and rows. Without an
        /// exception, any category marked failed in BackupLogs brings up a retry dialog. Cancel
        /// resets through SetBackupWait, and OK reruns BackupModel with the same queue unless the
        /// phone is gone. With no failures, the user is offered the client install if it is
        /// missing, and the cloud file scan is rerun. An exception gives a single failure message.
        /// </summary>
        void BackupModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                btnBackup.Enabled = true;
                btnReduce.Enabled = true;
                SetItemState(true);
                if (e.Exception == null)
                {
                    RemoveTips();
                    string info = "";
                    int ErrCount = LogErrCount(BackupLogs, ref info);
                    if (ErrCount > 0)
                    {
                        // Example: failed SMS and App give the text 短信、应用备份出错了,请您再试一次！ with the
                        // buttons 再试一次 and 取消备份.
                        var msgResult = MMMsg.Show(this, NoticeType.Error, info.TrimEnd('、') + "备份出错了,请您再试一次！", "错误", Buttons.OKCancel, "再试一次", "取消备份");
                        if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                        {
                            SetBackupWait();
                        }
                        else
                        {
                            if (MobileModel == null)
                            {
                                MMMsg.Show(this, NoticeType.Error,
                                    ZenvolixGlobalModel.Instance.Globalization.GetString("MobileHasSuspended_BackupFailure"), "失败");
                                return;
                            }
                            if (BackupModel != null)
                            {
                                // BackupLogs is not cleared for the retry. SetBackuplogs
                                // overwrites each category's entry as it completes again.
                                BackupModel.ZalsatoExecuteAsyn();
                            }
                        }
                        return;
                    }
                    if (!IsInstallCaiyun())
                    {
                        if (MMMsg.Show(this, NoticeType.Success, "备份成功！您是否安装彩云客户端？", "彩云备份", Buttons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                        {
                            MMMainModel.Instance.CaiyunInstallModel.OnInstallCaiyun(new CommonEventArgs<string>(null, null));
                        }
                    }
                    else
                    {
                        MMMsg.Show(this, NoticeType.Success, "备份成功！", "彩云备份");
                    }
                    btnReduce.Enabled = true;
                    if (MMMainModel.Instance.CurrentMobileModel != null)
                    {
                        // The cloud scan is rerun only when its last run ended in Success or
                        // Error; a scan in any other state is left alone.
                        if (MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ModelState == CommonState.Success
                            || MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ModelState == CommonState.Error)
                        {
                            MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ZalsatoExecuteAsyn();
                        }
                    }
                }
                else
                {
                    MMMsg.Show("备份失败，请重新备份！", "彩云备份");
                }
            });
        }
        /// <summary>
        /// 是否安装了彩云备份客户端
        /// </summary>
        public bool IsInstallCaiyun()
        {
            // Looks for the configured Caiyun package among the phone's installed apps. The
            // installed names are lowercased while the configured name is used as is. Without a
            // current phone the answer is false.
            if (MobileModel != null)
            {
                var p = MobileModel.MobileDeviceInfo.MyAppInfo.Find(o => o.packageName.ToLower().ToLower() == CaiyunResourceHistoryModel.Instance.CaiyunApkConfig.ApkPackageName) == null ? false : true;
                return p;
            }
            return false;
        }

        #endregion

        #region 还原

        void RemoveAllReduce()
        {
            // Restore counterpart of RemoveAllBackup: it clears every CatalogID, then detaches all
            // seven models from ReduceModel. Nothing happens while ReduceModel is null. It also
            // runs on every phone change.
            if (ReduceModel != null)
            {
                AppModel.CatalogID = string.Empty;
                BookModel.CatalogID = string.Empty;
                ContactModel.CatalogID = string.Empty;
                MusicModel.CatalogID = string.Empty;
                MovieModel.CatalogID = string.Empty;
                PictureModel.CatalogID = string.Empty;
                SMSModel.CatalogID = string.Empty;

                ReduceModel.RemoveBackupReduceModel(AppModel);
                ReduceModel.RemoveBackupReduceModel(BookModel);
                ReduceModel.RemoveBackupReduceModel(ContactModel);
                ReduceModel.RemoveBackupReduceModel(PictureModel);
                ReduceModel.RemoveBackupReduceModel(MusicModel);
                ReduceModel.RemoveBackupReduceModel(MovieModel);
                ReduceModel.RemoveBackupReduceModel(SMSModel);
            }
        }

        /// <summary>
        /// Opens CaiyunReduceForm after checking for a phone and a login result. The restore itself
        /// starts inside the form's AddReduceModel handler, which receives the chosen cloud items.
        /// </summary>
        private void btnReduce_Click(object sender, EventArgs e)
        {
            if (MobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                return;
            }
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }
            if (MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetThirdResultModel.ResultEntity == null)
            {
                var login = new CaiyunLoginForm();
                login.ShowDialog(this);
                return;
            }
            try
            {
                var reduceForm = new CaiyunReduceForm();
                reduceForm.AddReduceModel += (o, args) =>
                {
                    // The previous queue and IDs are cleared first. Each item is then routed by
                    // its contentName to a category model, and names that GetTypeByString maps to
                    // null are skipped. If two items share a type, the model keeps the later
                    // item's CatalogID and ContentID.
                    if (ReduceModel != null)
                    {
                        RemoveAllReduce();
                        foreach (var item in args.Result)
                        {
                            CaiyunFileType? type = CaiyunCommonMethod.GetTypeByString(item.contentName);
                            if (type == null)
                            {
                                continue;
                            }
                            switch (type.Value)
                            {
                                case CaiyunFileType.Picture:
                                    PictureModel.CatalogID = item.parentCatalogId;
                                    PictureModel.ContentID = item.contentID;
                                    this.ReduceModel.AddBackupReduceModel(PictureModel);
                                    break;
                                case CaiyunFileType.Music:
                                    MusicModel.CatalogID = item.parentCatalogId;
                                    MusicModel.ContentID = item.contentID;
                                    this.ReduceModel.AddBackupReduceModel(MusicModel);
                                    break;
                                case CaiyunFileType.Video:
                                    MovieModel.CatalogID = item.parentCatalogId;
                                    MovieModel.ContentID = item.contentID;
                                    this.ReduceModel.AddBackupReduceModel(MovieModel);
                                    break;
                                case CaiyunFileType.SMS:
                                    SMSModel.CatalogID = item.parentCatalogId;
                                    SMSModel.ContentID = item.contentID;
                                    this.ReduceModel.AddBackupReduceModel(SMSModel);
                                    break;
                                case CaiyunFileType.Contact:
                                    ContactModel.CatalogID = item.parentCatalogId;
                                    ContactModel.ContentID = item.contentID;
                                    this.ReduceModel.AddBackupReduceModel(ContactModel);
                                    break;
                                case CaiyunFileType.App:
                                    AppModel.CatalogID = item.parentCatalogId;
                                    AppModel.ContentID = item.contentID;
                                    this.ReduceModel.AddBackupReduceModel(AppModel);
                                    break;
                                case CaiyunFileType.Book:
                                    BookModel.CatalogID = item.parentCatalogId;
                                    BookModel.ContentID = item.contentID;
                                    this.ReduceModel.AddBackupReduceModel(BookModel);
                                    break;
                            }

                        }
                        // Nothing restorable was chosen: the user is warned and the handler
                        // returns without closing the form.
                        if (ReduceModel.ListAll.Count == 0)
                        {
                            MMMsg.Show(this, NoticeType.Warnning, "请选择您需要还原的内容！", "还原提示");
                            return;
                        }
                        // Something was queued: the form is closed, the restore log reset and both
                        // buttons disabled, and ReduceModel starts with its handlers attached
                        // once.
                        reduceForm.Close();
                        ReduceLogs.Clear();
                        btnBackup.Enabled = false;
                        btnReduce.Enabled = false;
                        MobileModel.BackupType = BackupType.Normal;
                        this.ReduceModel.ChangeModelState -= ReduceModel_ChangeModelState;
                        this.ReduceModel.ChangeModelState += ReduceModel_ChangeModelState;
                        this.ReduceModel.ZalsatoExecuteAsynCompleted -= ReduceModel_ZalsatoExecuteAsynCompleted;
                        this.ReduceModel.ZalsatoExecuteAsynCompleted += ReduceModel_ZalsatoExecuteAsynCompleted;
                        ReduceModel.ZalsatoExecuteAsyn();

                    }
                    
                };
                reduceForm.ShowDialog();
            }
            catch (Exception ex)
            {

                // Exceptions reaching this catch are wrapped with the code btnReduce_Click_Error
                // and passed to the global handler instead of leaving the click handler.
                ZalsatoException comEx = new ZalsatoException(this.GetType().ToString(), "btnReduce_Click_Error", ZalsatoExceptionLevel.Error, ex);
                ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(comEx);

            }
            
        }

        /// <summary>
        /// Mirrors BackupModel_ChangeModelState for restores, with a fixed waiting text instead of
        /// an estimate. Here Success and Failure also remove the tips.
        /// </summary>
        void ReduceModel_ChangeModelState(object sender, CommonEventArgs<ReduceModelState> e)
        {
            this.UIThread(() =>
            {
                switch (e.Result)
                {
                    case ReduceModelState.Success:
                    case ReduceModelState.Failure:
                        RemoveTips();
                        btnBackup.Enabled = true;
                        btnReduce.Enabled = true;
                        break;
                    case ReduceModelState.Doing:
                        ShowReducingTips();
                        btnBackup.Enabled = false;
                        btnReduce.Enabled = false;
                        break;
                }
            });
        }

        /// <summary>
        /// Runs when the whole restore ends. Failed categories in ReduceLogs bring up a retry
        /// dialog like the backup one, with the same Cancel and retry paths. Success offers the
        /// client install when it is missing. With an exception, the message comes from the
        /// localized ExceptionCode, otherwise from the inner exception's message, otherwise it is
        /// empty.
        /// </summary>
        void ReduceModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                if (e.Exception == null)
                {
                    string info = "";
                    int ErrCount = LogErrCount(ReduceLogs, ref info);
                    if (ErrCount > 0)
                    {
                        string strSup = "请您再试一次！";
                        // The SD check runs when any file category has an entry in ReduceLogs,
                        // failed or not. SMS, contacts and apps alone never trigger it, so they
                        // keep the plain retry hint.
                        if (ReduceLogs.ContainsKey(OKMType.Book) ||
                            ReduceLogs.ContainsKey(OKMType.Music) ||
                            ReduceLogs.ContainsKey(OKMType.Picture) ||
                            ReduceLogs.ContainsKey(OKMType.Video))
                        {
                            if (!CheckExistSd(MobileModel))
                            {
                                strSup = "请检查您手机是否存在SD卡！";
                            }
                        }
                        var msgResult = MMMsg.Show(this, NoticeType.Error, info.TrimEnd('、') + "还原出错了，" + strSup, "错误", Buttons.OKCancel, "再试一次", "取消还原");
                        if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                        {
                            SetBackupWait();
                        }
                        else
                        {
                            if (MobileModel == null)
                            {
                                MMMsg.Show(this, NoticeType.Error,
                                    ZenvolixGlobalModel.Instance.Globalization.GetString("MobileHasSuspended_BackupFailure"), "失败");
                                return;
                            }
                            if (ReduceModel != null)
                            {
                                ReduceModel.ZalsatoExecuteAsyn();
                            }
                        }
                        return;
                    }
                    if (!IsInstallCaiyun())
                    {
                        if (MMMsg.Show(this, NoticeType.Success, "还原成功！您是否安装彩云客户端？", "彩云备份", Buttons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                        {
                            MMMainModel.Instance.CaiyunInstallModel.OnInstallCaiyun(new CommonEventArgs<string>(null, null));
                        }
                    }
                    else
                    {
                        MMMsg.Show(this, NoticeType.Success, "还原成功！", "彩云备份");
                    }

                }
                else
                {
                    string msg = string.Empty;
                    if (!string.IsNullOrEmpty(e.Exception.ExceptionCode))
                    {
                        msg = ZenvolixGlobalModel.Instance.Globalization.GetString(e.Exception.ExceptionCode);
                    }
                    else if (e.Exception.Exception != null)
                    {
                        msg = e.Exception.Exception.Message;
                    }
                    MMMsg.Show(msg,"彩云还原");
                }
            });
        }


        bool CheckExistSd(IMobileModel model)
        {
            // An SD size above 0.1 counts as a card being present. A null model or a size of 0
            // counts as no card.
            return model != null && model.MobileDeviceInfo.StorageEntity.aSDSize > 0.1;
        }
        #endregion

        #region 备份还原中的提示

        OKMTipsPanel _tips;

        OKMWaitingPanel _waitingPanel;

        /// <summary>
        /// The panel is created on first read, so reading Tips never yields null.
        /// </summary>
        OKMTipsPanel Tips
        {
            get
            {
                return _tips ?? (_tips = new OKMTipsPanel());
            }
            set
            {
                _tips = value;
            }
        }


        /// <summary>
        /// Shows an estimate for the queued backup. The sizes of every scanned file in each queued
        /// file category are summed and converted to whole megabytes. The time counts 1 unit per
        /// SMS, 1 per contact, 30 per app and 21 per megabyte, then is shown as minutes of 60
        /// units, rounded up, with a minimum of one. stri is inserted into both lines of the text.
        /// </summary>
        void ShowBackupingTips(string stri)
        {
            RemoveTips();
            #region 第三方备份
            long size = 0;
            var backupModel = BackupModel;
            if (backupModel == null)
            {
                return;
            }
            if (backupModel.ListAll.Contains(BookModel))
            {
                foreach (var mobileFileData in MobileModel.ScanFileModel.MobileFileSuffixs
                    .BookSuffixs)
                {
                    size += mobileFileData.size;
                }
            }
            if (backupModel.ListAll.Contains(PictureModel))
            {
                foreach (var mobileFileData in MobileModel.ScanFileModel.MobileFileSuffixs
                    .ImageSuffixs)
                {
                    size += mobileFileData.size;
                }
            }
            if (backupModel.ListAll.Contains(MusicModel))
            {
                foreach (var mobileFileData in MobileModel.ScanFileModel.MobileFileSuffixs
                    .MusicSuffixs)
                {
                    size += mobileFileData.size;
                }
            }
            if (backupModel.ListAll.Contains(MovieModel))
            {
                foreach (var mobileFileData in MobileModel.ScanFileModel.MobileFileSuffixs
                    .VideoSuffixs)
                {
                    size += mobileFileData.size;
                }
            }
            // Integer division: 1,572,864 bytes gives a sizeM of 1, which the text then shows as
            // 1.00.
            var sizeM = size / 1024 / 1024;
            var time = 0;
            var smsCount = 0;
            var contactCount = 0;
            var appCount = 0;
            if (MobileModel.SMSInitModel.SMSCount > 0)
            {
                if (backupModel.ListAll.Contains(SMSModel))
                {
                    time += MobileModel.SMSInitModel.SMSCount;
                    smsCount = MobileModel.SMSInitModel.SMSCount;
                }
            }
            if (MobileModel.ContactInitModel.ContactCount > 0)
            {
                if (backupModel.ListAll.Contains(ContactModel))
                {
                    time += MobileModel.ContactInitModel.ContactCount;
                    contactCount = MobileModel.ContactInitModel.ContactCount;
                }
            }
            if (MobileModel.MobileDeviceInfo.MyAppInfo.ItemCount > 0)
            {
                if (backupModel.ListAll.Contains(AppModel))
                {
                    time += MobileModel.MobileDeviceInfo.MyAppInfo.ItemCount * 30;
                    appCount = MobileModel.MobileDeviceInfo.MyAppInfo.ItemCount;
                }
            }
            if (sizeM > 0)
            {
                time += (int)sizeM * 21;
            }
            string t = "";
            // Example: 100 SMS, 50 contacts, 2 apps and 10 MB give 100 + 50 + 60 + 210 = 420,
            // shown as 7分. Any total of 60 or less, including 0, shows 1分.
            if (time > 60)
            {
                t = Math.Ceiling(time * 1.00 / 60) + "分";
            }
            else
            {
                t = "1分";
            }

            var content =
                string.Format(
                    "您" + stri + "的内容：短信{0}个,联系人{1}个,应用{2}个,其它内容共{3}兆,预计用时{4},请您耐心等待！",
                     smsCount, contactCount, appCount, sizeM.ToString("0.00"), t);
            #endregion
            AddTips(content, stri + "过程中,请勿拔出手机...");
        }

        void ShowReducingTips()
        {
            RemoveTips();
            #region 还原
            // Restores give no size or time estimate; the same two-line panel shows a fixed
            // waiting text.
            AddTips("正在还原，请您耐心等待", "还原过程中,请勿拔出手机...");
            #endregion
        }
        /// <summary>
        /// Replaces any current tips with a new panel, centred in this control and brought to the
        /// front. Example: a width of 819 and a tips width of 400 give Left = 409 - 200 = 209,
        /// using integer division throughout.
        /// </summary>
        public void AddTips(string tip1, string tip2)
        {
            // RemoveTips sets _tips to null, so the reads of Tips below create a fresh panel.
            RemoveTips();
            Tips.Tips1 = tip1;
            Tips.Tips2 = tip2;
            Tips.Left = this.Width / 2 - Tips.Width / 2;
            Tips.Top = this.Height / 2 - Tips.Height / 2;
            this.Controls.Add(Tips);
            Tips.BringToFront();
        }
        public void RemoveTips()
        {
            // Because the getter creates a panel on demand, this check always passes; when no
            // panel was shown, one is created just to be disposed.
            if (Tips != null)
            {
                Tips.Dispose();
                Tips = null;
            }
        }
        #endregion


        /// <summary>
        /// Both login links, in the no-login and the no-connection prompts, open the same modal
        /// login form. HasLogin is set only elsewhere, by the login result handler and by phone
        /// removal.
        /// </summary>
        private void btnLoginCaiyun_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var login = new CaiyunLoginForm();
            login.ShowDialog(this);
        }
    }
}
