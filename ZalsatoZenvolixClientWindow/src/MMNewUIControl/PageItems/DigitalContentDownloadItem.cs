/*
 * Shows one downloaded music, anime or reading item as a table row, with its name, type, size in
 * megabytes and download date, and lets the user delete it or start an install to the connected
 * phone. Each Set…Item method fills the labels and then calls ExamineStatus, which takes a status
 * from a shared cached list or asks for one asynchronously. SetInstallStatus then either marks the
 * row as withdrawn, which disables the install button and checkbox, or, for anime only, starts an
 * install-state query whose event feeds SetHasInstall. Install requests run asynchronously, and
 * their completion handlers open verification or membership dialogs on the UI thread. Before its
 * window closes, ZenvolixDispose must be called so that the handlers attached to those models are
 * removed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.DigitalWebservice;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public class DigitalContentDownloadItem : TableControlItemBase
    {
        /// <summary>
        /// The Set…Item methods fill one of these three entity properties. Delete looks at Read,
        /// then Anime, then Music and acts only on the first one that is non-null, while install
        /// starts a request for every one that is non-null.
        /// </summary>
        public MusicEntity MusicEntity { get; set; }

        public AnimeEntity AnimeEntity { get; set; }

        public ReadEntity ReadEntity { get; set; }

        /// <summary>
        /// The getter reads the checkbox's enabled state. The setter moves the checkbox, the delete
        /// link's visibility and the install button's enabled state together, so true makes the row
        /// fully actionable and false shuts all three off.
        /// </summary>
        public bool CanSelected
        {
            get { return ckb.Enabled; }
            set
            {
                ckb.Enabled = value;
                btnDelete.Vis = value;
                btnInstall.Enabled = value;
            }
        }

        /// <summary>
        /// This is the backing value for IsSelect. It is kept apart from ckb.Checked so that the
        /// selection can be read without asking the checkbox.
        /// </summary>
        protected bool _IsSelect;

        /// <summary>
        /// The setter pushes the value into the checkbox, so a selection made in code also shows in
        /// the UI.
        /// </summary>
        public bool IsSelect
        {
            get { return this._IsSelect; }
            set
            {
                _IsSelect = value;
                this.ckb.Checked = _IsSelect;
            }
        }

        /// <summary>
        /// This holds the most recent status query. It is kept so that ZenvolixDispose can detach
        /// its completion handler.
        /// </summary>
        private DigitalContentStatusModel ContentStatusModel;

        /// <summary>
        /// This is created at most once, and only for anime rows, in SetHasInstallModel.
        /// AnimeInstall reads its HasInstallInfo to skip installs that are already done.
        /// </summary>
        private AppHasInstallModel _appHasInstallModel;
        private bool _hadWithdrawn;

        /// <summary>
        /// These hold the latest install model of each kind. They are kept so that ZenvolixDispose
        /// can detach the completion handlers.
        /// </summary>
        private DigitalReadModel DigitalReadModel;
        private DigitalAnimeModel DigitalAnimeModel;
        private DigitalMusicModel DigitalMusicModel;

        public DigitalContentDownloadItem()
        {
            InitializeComponent();
            // Moving the pointer from the row onto a child control raises MouseLeave on the row.
            // Wiring every direct child to the same handlers lets the highlight and the delete
            // link follow the pointer across the whole row.
            foreach (var item in this.Controls)
            {
                var item1 = item as Control;
                if (item1 != null)
                {
                    item1.MouseEnter += this.ResourceImportItem_MouseEnter;
                    item1.MouseLeave += this.ResourceImportItem_MouseLeave;
                }
            }

            // A checkbox toggle updates both the base Selected state and IsSelect, so both views
            // of the selection stay the same.
            this.ckb.ChangeChecked += (sender, args) =>
                {
                    Selected = args.Result;
                    this.IsSelect = args.Result;
                };
            // This goes the other way: a change to the row's own checked state is mirrored back
            // into the checkbox.
            this.ChangeChecked += (sender, args) =>
                {
                    this.ckb.Checked = args.Result;
                };
            // Disabling the checkbox, for example when the item is withdrawn or already installed,
            // turns on HideAffect, which stops the hover highlight.
            this.ckb.EnabledChanged += (sender, args) =>
                {
                    HideAffect = !this.ckb.Enabled;
                };
        }

        void ResourceImportItem_MouseEnter(object sender, EventArgs e)
        {
            // The highlight is applied only to rows that are neither suppressed nor selected, so a
            // selected row keeps its selection colour. The delete link is shown either way.
            if (!HideAffect && !this.Selected)
            {
                this.BackColor = Color.FromArgb(228, 241, 255);
            }
            btnDelete.Vis = true;
        }

        void ResourceImportItem_MouseLeave(object sender, EventArgs e)
        {
            if (!HideAffect && !this.Selected)
            {
                // This restores the base class's DiversityColor rather than a fixed colour, under
                // the same conditions as the highlight.
                this.BackColor = DiversityColor;
            }
            btnDelete.Vis = false;
        }

        public void SetMusicItem(MusicEntity entity)
        {
            if (entity == null)
            {
                return;
            }
            MusicEntity = entity;
            this.pbImage.Image = Resources.ico_default;
            this.lblAppName.Text = entity.FileName;
            this.lblType.Text = "音乐";
            // The size is made a double before dividing, so the fraction is kept. For example,
            // 1536000 bytes gives 1536000 / 1048576 ≈ 1.4648, which "f2" shows as "1.46MB".
            var size = (double)entity.Size;
            size = size / 1024 / 1024;
            this.lblSize.Text = size.ToString("f2") + "MB";
            this.lblDownTime.Text = entity.DownTime.ToString("yyyy-MM-dd");
            // Music rows look up their status with type "1". SetAnimeItem uses "3" and SetReadItem
            // uses "2", and these must match the Type values in the shared status list.
            ExamineStatus(entity.DigitalID, "1");
        }

        public void SetAnimeItem(AnimeEntity entity)
        {
            if (entity == null)
            {
                return;
            }
            AnimeEntity = entity;
            this.pbImage.Image = Resources.ico_default;
            if (!string.IsNullOrEmpty(entity.ImagePath))
            {
                // A non-empty ImagePath replaces the default icon by loading from that location.
                // When it is empty, the default icon set on the line above stays.
                this.pbImage.ImageLocation = entity.ImagePath;
            }
            this.lblAppName.Text = entity.FileName;
            this.lblType.Text = "动漫";
            var size = (double)entity.Size;
            size = size / 1024 / 1024;
            this.lblSize.Text = size.ToString("f2") + "MB";
            this.lblDownTime.Text = entity.DownTime.ToString("yyyy-MM-dd");
            ExamineStatus(entity.DigitalID, "3");
        }

        /// <summary>
        /// This is raised by AppHasInstallModel, possibly from a worker thread. For that reason
        /// SetHasInstall moves the work onto the UI thread.
        /// </summary>
        void _appHasInstallModel_ChangeHasInstalled(object sender, CommonEventArgs<HasInstallInfo> e)
        {
            SetHasInstall(e.Result);
        }

        private void SetHasInstall(HasInstallInfo installInfo)
        {
            // A withdrawn item keeps its disabled state, so install info that arrives late never
            // turns the button back on.
            this.UIThread(() =>
            {
                if (HadWithdrawn)
                {
                    return;
                }

                if (installInfo.HasInstall)
                {
                    // When an update is needed, only the caption changes to "更新". The button and
                    // checkbox keep whatever enabled state they already had.
                    if (installInfo.ShouldUpdate)
                    {
                        btnInstall.BtnText = "更新";
                    }
                    else
                    {
                        if (installInfo.IsEquals)
                        {
                            btnInstall.BtnText = "已安装";
                            btnInstall.Enabled = false;
                            ckb.Enabled = false;
                        }
                        else
                        {
                            // The item is installed but the versions differ. LowVersion re-enables
                            // installing, and any other mismatch is treated like an equal version
                            // and disabled.
                            if (installInfo.LowVersion)
                            {
                                btnInstall.BtnText = "安装";
                                btnInstall.Enabled = true;
                                ckb.Enabled = true;
                            }
                            else
                            {
                                btnInstall.BtnText = "已安装";
                                btnInstall.Enabled = false;
                                ckb.Enabled = false;
                            }
                        }
                    }
                }
                else
                {
                    // The not-installed branch enables the install button but leaves the
                    // checkbox's enabled state as it was.
                    btnInstall.BtnText = "安装";
                    btnInstall.Enabled = true;
                }
            });
        }

        private delegate void UIDelegate();

        /// <summary>
        /// This runs the invoker asynchronously through delegate BeginInvoke, which uses a
        /// thread-pool thread and not the UI thread. It passes no callback, so completion and
        /// exceptions are not observed here.
        /// </summary>
        private void BeginUIThread(MethodInvoker methodInvoker)
        {
            var returnDelegate = new UIDelegate(methodInvoker.Invoke);
            returnDelegate.BeginInvoke(null, null);
        }

        public void SetReadItem(ReadEntity entity)
        {
            if (entity == null)
            {
                return;
            }
            this.ReadEntity = entity;
            this.pbImage.Image = Resources.ico_default;
            this.lblAppName.Text = entity.FileName;
            this.lblType.Text = "阅读";
            var size = (double)entity.Size;
            size = size / 1024 / 1024;
            this.lblSize.Text = size.ToString("f2") + "MB";
            this.lblDownTime.Text = entity.DownTime.ToString("yyyy-MM-dd");
            ExamineStatus(entity.DigitalID, "2");
        }

        /// <summary>
        /// The first cached entry whose type and content id both match is used. In that case the
        /// status is applied at once, with no network request.
        /// </summary>
        private void ExamineStatus(string contentId, string type)
        {
            var list = DigitalContentStatusManageModel.Instance.GetAllItem();
            DigitalContentStatusEntity statusEntity = null;
            foreach (var item in list)
            {

                if (item.Type == type && item.ContentId == contentId)
                {
                    statusEntity = item;
                    break;
                }

            }
            if (statusEntity != null)
            {
                SetInstallStatus(statusEntity);
                return;
            }

            ContentStatusModel = new DigitalContentStatusModel(contentId, type);
            // Removing the handler before adding it keeps a single subscription on this model.
            // Each call creates a fresh model and keeps only the latest one in ContentStatusModel.
            ContentStatusModel.ZalsatoExecuteAsynCompleted -= ContentStatusModel_ZalsatoExecuteAsynCompleted;
            ContentStatusModel.ZalsatoExecuteAsynCompleted += ContentStatusModel_ZalsatoExecuteAsynCompleted;
            ContentStatusModel.ZalsatoExecuteAsyn();
        }

        void ContentStatusModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<DigitalContentStatusEntity> e)
        {
            // When the query fails, nothing is applied. The row keeps its designer defaults, an
            // enabled "安装" button, and is never marked withdrawn.
            if (e.Exception == null)
            {
                var model = sender as DigitalContentStatusModel;
                SetInstallStatus(model.DigitalContentStatusEntity);
            }
        }

        /// <summary>
        /// Setting this to true disables the install button and checkbox, which also suppresses
        /// hover, and writes a log entry for anime items only. Setting it to false re-enables
        /// nothing.
        /// </summary>
        private bool HadWithdrawn
        {
            get { return _hadWithdrawn; }
            set
            {
                _hadWithdrawn = value;
                if (value)
                {
                    btnInstall.Enabled = false;
                    ckb.Enabled = false;
                    if (AnimeEntity != null)
                    {
                        ToolModel.WriteLog(FuncType.动漫,
                                           "应用：{0}/ID：{1} 查询返回已下架",
                                           AnimeEntity.FileName,
                                           AnimeEntity.ResourceID);
                    }
                }
            }
        }

        private void SetInstallStatus(DigitalContentStatusEntity entity)
        {
            this.UIThread(() =>
                              {
                                  // Only a null entity or a Status of "0" counts as available. Any
                                  // other value, for example "1", marks the row withdrawn and
                                  // skips the install-state query.
                                  if (entity != null && entity.Status != "0")
                                  {
                                      HadWithdrawn = true;
                                  }
                                  else
                                  {
                                      HadWithdrawn = false;
                                      //查询是否安装过此应用
                                      SetHasInstallModel();
                                  }
                              });
        }

        /// <summary>
        /// The install state is queried only once per row and only for anime. Music and reading
        /// rows never get HasInstallInfo, so their button stays at its default caption.
        /// </summary>
        private void SetHasInstallModel()
        {
            if (_appHasInstallModel == null)
            {
                if (this.AnimeEntity != null)
                {
                    _appHasInstallModel = new AppHasInstallModel(AnimeEntity);
                    _appHasInstallModel.Flag = FuncType.动漫;
                    // Removing the handler before adding it guards against a double subscription,
                    // even though this branch runs only while the model is still null.
                    _appHasInstallModel.ChangeHasInstalled -=
                        _appHasInstallModel_ChangeHasInstalled;
                    _appHasInstallModel.ChangeHasInstalled +=
                        this._appHasInstallModel_ChangeHasInstalled;
                    _appHasInstallModel.Init();
                }

            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The delete link can still receive clicks while it is hidden. This guard makes those
            // clicks do nothing.
            if (!this.btnDelete.Vis)
            {
                return;
            }

            bool result = false;
            if (ReadEntity != null)
            {
                var dr = MMMsg.Show(this, NoticeType.Warnning,
                             "确定要删除阅读?",
                             "提示", Buttons.OKCancel);
                if (dr == DialogResult.Cancel)
                {
                    return;
                }

                // The item is removed from the local manager first. The matching
                // completed-download record is removed only when that succeeds, and the search is
                // then run again to refresh the list.
                result = LocalReadManagerModel.Instance.RemoveItem(ReadEntity);
                if (result)
                {
                    // The factory builds a download model for the entity. That model is what is
                    // removed from the shared completed-download list.
                    var file = MMDownloadModelFactory.Instance.CreateInstance(ReadEntity,
                                                                              ZenvolixGlobalModel.Instance.DownloadManagerModel);
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.CompletedManagerModel.RemoveItem(file);
                    LocalReadManagerModel.Instance.SearchModel.ZalsatoExecuteAsyn();
                }
                else
                {
                    MMMsg.Show("删除失败");
                }
                return;
            }
            if (AnimeEntity != null)
            {
                var dr = MMMsg.Show(this, NoticeType.Warnning,
                             "确定要删除动漫?",
                             "提示", Buttons.OKCancel);
                if (dr == DialogResult.Cancel)
                {
                    return;
                }

                result = LocalAnimeManagerModel.Instance.RemoveItem(AnimeEntity);
                if (result)
                {
                    var file = MMDownloadModelFactory.Instance.CreateInstance(AnimeEntity,
                                                                              ZenvolixGlobalModel.Instance.DownloadManagerModel);
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.CompletedManagerModel.RemoveItem(file);
                    LocalAnimeManagerModel.Instance.SearchModel.ZalsatoExecuteAsyn();
                }
                else
                {
                    MMMsg.Show("删除失败");
                }
                return;
            }
            if (MusicEntity != null)
            {
                var dr = MMMsg.Show(this, NoticeType.Warnning,
                             "确定要删除音乐?",
                             "提示", Buttons.OKCancel);
                if (dr == DialogResult.Cancel)
                {
                    return;
                }

                result = LocalMusicManagerModel.Instance.RemoveItem(MusicEntity);
                if (result)
                {
                    var file = MMDownloadModelFactory.Instance.CreateInstance(MusicEntity,
                                                                              ZenvolixGlobalModel.Instance.DownloadManagerModel);
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.CompletedManagerModel.RemoveItem(file);
                    LocalMusicManagerModel.Instance.SearchModel.ZalsatoExecuteAsyn();
                }
                else
                {
                    MMMsg.Show("删除失败");
                }
            }
        }

         private void ckb_Click(object sender, EventArgs e)
        {
             // A click on a disabled checkbox, which can be withdrawn or already installed, leaves
             // the selection unchanged.
             if (this.CanSelected)
             {
                 IsSelect = ckb.Checked;
             }
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Without a connected phone, a message that closes by itself is shown and no install
            // is started.
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                return;
            }
            // These checks are separate ifs and not else-ifs. Every entity that is set starts its
            // own install request.
            if (ReadEntity != null)
            {
                ReadInstall();
            }
            if (AnimeEntity != null)
            {
                AnimeInstall();
            }
            if (MusicEntity != null)
            {
                MusicInstall();
            }
        }

        public void ReadInstall()
        {
            // The lock covers only the IMEI check and the phone-number prompt. The install request
            // below is created and started outside it.
            lock (this)
            {
                // An empty IMEI means device information is not yet available. The install is
                // abandoned with a message, and the user must click again.
                if (string.IsNullOrEmpty(MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.IMEI))
                {
                    MMMsg.Show("手机信息未读取完成,请稍候...");
                    return;
                }

                // The phone-number form opens modally only when both configuration flags are true.
                // Its result is not checked, so the install goes on after it closes.
                if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer &&
                    MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
                {
                    //弹出填写手机号码窗口
                    PhoneNumForm frm = new PhoneNumForm();
                    frm.ShowDialog();
                }
            }

            // The model comes from the current phone's reading manager. Subscribing to the inner
            // install web-service model, with remove-then-add, routes its result to the handler
            // below.
            DigitalReadModel = MMMainModel.Instance.CurrentMobileModel.DigitalReadManagerModel.CreateModel(ReadEntity);
            DigitalReadModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted -= DigitalReadInstallWSModel_ZalsatoExecuteAsynCompleted;
            DigitalReadModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted += DigitalReadInstallWSModel_ZalsatoExecuteAsynCompleted;
            DigitalReadModel.ZalsatoExecuteAsyn();
        }

        private void DigitalReadInstallWSModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<InstallResult> e)
        {
            // The result may arrive off the UI thread. All dialog work is therefore moved onto it.
            this.UIThread(() =>
            {
                if (e.Exception != null)
                {
                    MMMsg.Show("请求安装失败");
                    return;
                }
                var model = sender as DigitalInstallWSModel;
                var appEntity = model.DigitalEntity;
                switch (e.Result.Code)
                {
                    // These five codes hide the membership dialog and open the verification form
                    // with the server's hint and an image code. The form is given the same install
                    // model.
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
                    // On success both dialogs are hidden. Any other code shows the server's text
                    // in a message box.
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
        /// Returns silently, with no message, when the install info reports installed, no update
        /// is needed and LowVersion is not set. With no install info yet, the request goes
        /// ahead.
        /// </summary>
        public void AnimeInstall()
        {
            if (_appHasInstallModel != null && _appHasInstallModel.HasInstallInfo != null)
            {
                if (!_appHasInstallModel.HasInstallInfo.LowVersion)
                {
                    //不需要更新且已经安装过
                    if (!_appHasInstallModel.HasInstallInfo.ShouldUpdate &&
                        _appHasInstallModel.HasInstallInfo.HasInstall)
                    {
                        return;
                    }
                }
            }

            // After the already-installed check, the same IMEI and phone-number gating as
            // ReadInstall applies.
            lock (this)
            {
                if (string.IsNullOrEmpty(MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.IMEI))
                {
                    MMMsg.Show("手机信息未读取完成,请稍候...");
                    return;
                }

                if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer &&
                    MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
                {
                    //弹出填写手机号码窗口
                    PhoneNumForm frm = new PhoneNumForm();
                    frm.ShowDialog();
                }
            }

            // The model comes from the current phone's anime manager. The result is routed to the
            // anime handler, which treats codes the same way as the reading handler.
            DigitalAnimeModel = MMMainModel.Instance.CurrentMobileModel.DigitalAnimeManagerModel.CreateModel(AnimeEntity);
            DigitalAnimeModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted -= DigitalAnimeInstallWSModel_ZalsatoExecuteAsynCompleted;
            DigitalAnimeModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted += DigitalAnimeInstallWSModel_ZalsatoExecuteAsynCompleted;
            DigitalAnimeModel.ZalsatoExecuteAsyn();
        }

        private void DigitalAnimeInstallWSModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<InstallResult> e)
        {
            this.UIThread(() =>
            {
                if (e.Exception != null)
                {
                    MMMsg.Show("请求安装失败");
                    return;
                }
                var model = sender as DigitalInstallWSModel;
                var appEntity = model.DigitalEntity;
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
        /// This follows the same gating as ReadInstall. It has no installed-state check, because
        /// music rows never get install info.
        /// </summary>
        public void MusicInstall()
        {
            lock (this)
            {
                if (string.IsNullOrEmpty(MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.IMEI))
                {
                    MMMsg.Show("手机信息未读取完成,请稍候...");
                    return;
                }

                if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer &&
                    MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
                {
                    //弹出填写手机号码窗口
                    PhoneNumForm frm = new PhoneNumForm();
                    frm.ShowDialog();
                }
            }

            // The model comes from the phone's music manager. Its result goes to the music
            // handler, which handles one more code than the other two handlers.
            DigitalMusicModel = MMMainModel.Instance.CurrentMobileModel.DigitalMusicManagerModel.CreateModel(MusicEntity);
            DigitalMusicModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted -= DigitalMusicInstallWSModel_ZalsatoExecuteAsynCompleted;
            DigitalMusicModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted += DigitalMusicInstallWSModel_ZalsatoExecuteAsynCompleted;
            DigitalMusicModel.ZalsatoExecuteAsyn();
        }

        private void DigitalMusicInstallWSModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<InstallResult> e)
        {
            this.UIThread(() =>
            {
                if (e.Exception != null)
                {
                    MMMsg.Show("请求安装失败");
                    return;
                }
                var model = sender as DigitalInstallWSModel;
                var appEntity = model.DigitalEntity;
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
                    // Only music handles this code. It hides the verification form and opens the
                    // membership dialog with the install model. In the reading and anime handlers
                    // the same code falls to the default message.
                    case (int)InstallResultCode.DigitalContentNotDredge:
                        DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm.Hide();
                        DigitalContentMsgBoxModel.Instance.MM_DredgeMember.DigitalInstallWSModel = model;
                        DigitalContentMsgBoxModel.Instance.MM_DredgeMember.Show();
                        break;
                        default:
                        MMMsg.Show(e.Result.Text);
                        break;
                        }
            });
        }

        
        /// <summary>
        /// 窗体关闭时请调用
        /// </summary>
        public void ZenvolixDispose()
        {
            // Only the most recently created model of each kind is detached. Models replaced by
            // earlier calls keep whatever subscriptions they had.
            if (DigitalReadModel != null)
            {
                DigitalReadModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted -=
                    DigitalReadInstallWSModel_ZalsatoExecuteAsynCompleted;
            }
            if (DigitalAnimeModel != null)
            {
                DigitalAnimeModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted -=
                    DigitalAnimeInstallWSModel_ZalsatoExecuteAsynCompleted;
            }
            if (DigitalMusicModel != null)
            {
                DigitalMusicModel.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted -=
                    DigitalMusicInstallWSModel_ZalsatoExecuteAsynCompleted;
            }
            if (ContentStatusModel != null)
            {
                ContentStatusModel.ZalsatoExecuteAsynCompleted -= ContentStatusModel_ZalsatoExecuteAsynCompleted;
            }
            if (_appHasInstallModel != null)
            {
                // Any install-state query is cleaned up through its own ClearMobileEvent call,
                // rather than by removing the ChangeHasInstalled handler here.
                _appHasInstallModel.ClearMobileEvent(true);
            }
        }

        private void DigitalContentDownloadItem_Load(object sender, EventArgs e)
        {
            // When the row loads, the delete link's text colour is set to the row's background
            // colour.
            this.btnDelete.ForeColor = BackColor;
        }

        private IContainer components;
        private CheckBoxSingle ckb;
        private PictureBox pbImage;
        private Label lblAppName;
        private Label lblSize;
        private Label lblType;
        private Label lblVersion;
        private ButtonBase btnInstall;
        private Label lblDownTime;
        private LabelEx btnDelete;

        /// <summary>
        /// Besides the base disposal, only the designer component container is released here. Model
        /// event handlers are detached only by ZenvolixDispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout is built here. The row's own MouseEnter and MouseLeave go to the
        /// same handlers the constructor gives each child. The delete link starts hidden, and the
        /// checkbox Click is wired to ckb_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DigitalContentDownloadItem));
            this.ckb = new CheckBoxSingle();
            this.lblAppName = new Label();
            this.lblSize = new Label();
            this.lblType = new Label();
            this.lblVersion = new Label();
            this.btnInstall = new ButtonBase();
            this.pbImage = new PictureBox();
            this.lblDownTime = new Label();
            this.btnDelete = new LabelEx();
            ((ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // ckb
            // 
            this.ckb.BackGround = Color.White;
            this.ckb.BorderColor = Color.FromArgb(175, 175, 175);
            this.ckb.Checked = false;
            this.ckb.CheckedImage = ((Bitmap)(resources.GetObject("ckb.CheckedImage")));
            this.ckb.Location = new Point(23, 21);
            this.ckb.Margin = new Padding(0);
            this.ckb.Name = "ckb";
            this.ckb.Size = new Size(14, 14);
            this.ckb.TabIndex = 1;
            this.ckb.Click += new EventHandler(this.ckb_Click);
            // 
            // lblAppName
            // 
            this.lblAppName.AutoEllipsis = true;
            this.lblAppName.Location = new Point(85, 8);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new Size(128, 38);
            this.lblAppName.TabIndex = 3;
            this.lblAppName.Text = "应用名称";
            this.lblAppName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.ForeColor = Color.FromArgb(119, 119, 119);
            this.lblSize.Location = new Point(421, 23);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(17, 12);
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "0M";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.ForeColor = Color.FromArgb(119, 119, 119);
            this.lblType.Location = new Point(322, 23);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(53, 12);
            this.lblType.TabIndex = 3;
            this.lblType.Text = "应用类型";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.ForeColor = Color.FromArgb(119, 119, 119);
            this.lblVersion.Location = new Point(216, 23);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(41, 12);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "v1.1.1";
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = Color.Transparent;
            this.btnInstall.Background = Resources.Png_Btn_Ok_64_28;
            this.btnInstall.BtnText = "安装";
            this.btnInstall.ButtonSize = new Size(64, 28);
            this.btnInstall.EButtonStyle = EButtonStyle.Normal;
            this.btnInstall.FontColor_Click = Color.White;
            this.btnInstall.ForeColor = Color.White;
            this.btnInstall.IsText = true;
            this.btnInstall.Location = new Point(629, 15);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.OffSetX = 1;
            this.btnInstall.OffSetY = 0;
            this.btnInstall.Selected = false;
            this.btnInstall.Size = new Size(64, 28);
            this.btnInstall.TabIndex = 4;
            this.btnInstall.TextAlign = StringAlignment.Center;
            this.btnInstall.TextMaxWidth = 0;
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);
            // 
            // pbImage
            // 
            this.pbImage.Location = new Point(44, 8);
            this.pbImage.Margin = new Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(38, 38);
            this.pbImage.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 2;
            this.pbImage.TabStop = false;
            // 
            // lblDownTime
            // 
            this.lblDownTime.AutoSize = true;
            this.lblDownTime.ForeColor = Color.FromArgb(119, 119, 119);
            this.lblDownTime.Location = new Point(507, 22);
            this.lblDownTime.Name = "lblDownTime";
            this.lblDownTime.Size = new Size(53, 12);
            this.lblDownTime.TabIndex = 5;
            this.lblDownTime.Text = "下载时间";
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = true;
            this.btnDelete.BackColor = Color.Transparent;
            this.btnDelete.Cursor = Cursors.Default;
            this.btnDelete.ForeColor = Color.FromArgb(247, 247, 247);
            this.btnDelete.ForeColour = Color.FromArgb(57, 165, 19);
            this.btnDelete.Location = new Point(721, 22);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(29, 12);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "删除";
            this.btnDelete.Vis = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // DigitalContentDownloadItem
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblDownTime);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.ckb);
            this.ForeColor = Color.FromArgb(68, 68, 68);
            this.Name = "DigitalContentDownloadItem";
            this.Load += new EventHandler(this.DigitalContentDownloadItem_Load);
            this.MouseLeave += new EventHandler(this.ResourceImportItem_MouseLeave);
            this.MouseEnter += new EventHandler(this.ResourceImportItem_MouseEnter);
            ((ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
