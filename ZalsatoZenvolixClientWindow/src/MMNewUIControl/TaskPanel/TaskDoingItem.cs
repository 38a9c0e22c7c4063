/*
 * Displays one task row (a download, install, local file push or offline data upload) bound to an
 * IZalsatoExtensionsAsynModel and keeps it in step with that model. The model constructor stores
 * the model and calls InitCommonModel, which subscribes the row to the model's progress, state and
 * capability events, fills the labels and icon according to the model's concrete type and, when
 * the task is already past Init, replays the current values through the same handlers. Those
 * handlers drive the progress bar, the state and error labels and the pause, continue, reinstall
 * and delete buttons, whose clicks call straight back into the model. ZenvolixDispose removes the
 * subscriptions, and the checkbox and the Selected property raise ChangeChecked for whoever hosts
 * the row.
 */
using System;
using System.ComponentModel;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel
{
    /// <summary>
    /// 任务项正在处理的
    /// </summary>
   
    public partial class TaskDoingItem : Window.ControlBase.UserControlBase
    {
        /// <summary>
        /// 子选项的数据模型
        /// </summary>
        public IZalsatoExtensionsAsynModel<CommonState, bool> CommonModel { private set; get; }

        
        /// <summary>
        /// 实例化控件
        /// </summary>
        public TaskDoingItem()
        {
            InitializeComponent();

            // lblProgress is only ever refreshed from the bar's ChangeValue event, so this
            // subscription is what turns a progress value into the percentage text.
            progressBar1.ChangeValue += new EventHandler<CommonEventArgs<int>>(progressBar1_ChangeValue);

            // The checkbox and Selected are linked both ways: a click sets Selected, which raises
            // ChangeChecked, and the handler below pushes the value back into chk. The change
            // check in Selected's setter stops the round trip once both sides agree.
            chk.ChangeChecked += (sender, args) => { this.Selected = args.Result; };

            ChangeChecked += (sender, args) => { chk.Checked = args.Result; };

        }

        /// <summary>
        /// Builds a row for a live task. CommonModel must be set before InitCommonModel runs,
        /// because every step there reads or subscribes to it.
        /// </summary>
        public TaskDoingItem(IZalsatoExtensionsAsynModel<CommonState, bool> CommonModel)
        {
            InitializeComponent();

            progressBar1.ChangeValue += new EventHandler<CommonEventArgs<int>>(progressBar1_ChangeValue);
            this.CommonModel = CommonModel;
            InitCommonModel();

        }
        /// <summary>
        /// Mirrors the bar's value into lblProgress as "&lt;value&gt;%" when IsShowPercent is true,
        /// e.g. 42 gives "42%"; otherwise the label is hidden and cleared on every change.
        /// </summary>
        void progressBar1_ChangeValue(object sender, CommonEventArgs<int> e)
        {
            if (this.IsShowPercent)
            {
                lblProgress.Visible = true;
               
                    lblProgress.Text = e.Result.ToString() + "%";
               
            }
            else
            {
                lblProgress.Visible = false;
                lblProgress.Text = string.Empty;
            }
        }
        /// <summary>
        /// Backing field for IsShowPercent. It is only read when the bar's value changes, so
        /// toggling it takes effect on the next progress update.
        /// </summary>
        bool _IsShowPercent = true;
        /// <summary>
        /// 进度显示类型
        /// </summary>
        [Description("是否显示百分比文本"), DefaultValue(typeof(Boolean), "True")]
        public bool IsShowPercent
        {
            get
            {
                return this._IsShowPercent;

            }
            set
            {
                this._IsShowPercent = value;
            }
        }


        /// <summary>
        /// Shortens a display name to its first five characters plus "..." and puts the full name
        /// in the name tooltip. For example "ABCDEFGH" (length 8) becomes "ABCDE...", while "ABCDE"
        /// is returned unchanged with no tooltip set. Null or empty gives "".
        /// </summary>
        private string EntityNameSet(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }
            else
            {
                string EntityName = name;
                if (name.Length > 5)
                {
                    EntityName = name.Substring(0, 5) + "...";
                    toolTipName.SetToolTip(lblAppName, name);

                }
                return EntityName;
            }
              
        }  
        /// <summary>
        /// 初始化模型
        /// </summary>
        private void InitCommonModel()
        {

            // Each handler is removed before it is added so that calling this method again for the
            // same model leaves exactly one subscription per event rather than doubling every UI
            // update. Removing a handler that was never attached does nothing for ordinary
            // delegate events.
            this.CommonModel.ChangeProgressPercentage -= new EventHandler<CommonEventArgs<int>>(CommonModel_ChangeProgressPercentage);
            this.CommonModel.ChangeModelState -= new EventHandler<CommonEventArgs<CommonState>>(CommonModel_ChangeModelState);
            this.CommonModel.ChangeCanCancel -= new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanCancel);
            this.CommonModel.ChangeCanContinue -= new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanContinue);
            this.CommonModel.ChangeCanExecute -= new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanExecute);
            this.CommonModel.ChangeCanPause -= new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanPause);

            this.CommonModel.ChangeProgressPercentage += new EventHandler<CommonEventArgs<int>>(CommonModel_ChangeProgressPercentage);
            this.CommonModel.ChangeModelState += new EventHandler<CommonEventArgs<CommonState>>(CommonModel_ChangeModelState);
            this.CommonModel.ChangeCanCancel += new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanCancel);
            this.CommonModel.ChangeCanContinue += new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanContinue);
            this.CommonModel.ChangeCanExecute += new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanExecute);
            this.CommonModel.ChangeCanPause += new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanPause);

            // Initial button visibility comes straight from the model's capability flags. The
            // designer places btnPause, btnContinue and btnReInstall at almost the same spot, so
            // these flags decide which of them the user actually sees.
            this.btnContinue.Visible = this.CommonModel.CanContinue;
            this.btnDelete.Visible = this.CommonModel.CanCancel;
            this.btnPause.Visible = this.CommonModel.CanPause;
            this.btnReInstall.Visible = this.CommonModel.CanExecute;

            //下载模型
            if (this.CommonModel is IDownloadModel)
            {
                var downloadModel = this.CommonModel as IDownloadModel;
                var entiyt = this.CommonModel as IDownloadModel;

                // The download branch picks its labels by the runtime type of DownloadEntity.
                // Sizes on these entities are converted from bytes to megabytes for display.
                if (entiyt.DownloadEntity is ResourceEntity)
                {
                    var model = (entiyt.DownloadEntity as ResourceEntity);
                    lblAppName.Text = EntityNameSet(model.ResourceName);

                  
                    if (model.ResourceName.Length > 5)
                    {
                        lblAppName.Text = model.ResourceName.Substring(0, 5) + "...";
                    }

                    // Bytes to megabytes with two decimals, e.g. FileSize 3,208,642 → 3,208,642 /
                    // 1024 / 1024 ≈ 3.0599 → "3.06MB".
                    double size = model.FileSize;
                    size = size / 1024 / 1024;
                    lblSize.Text = size.ToString("f2") + "MB";
                    lblVersion.Text = model.Version;

                    // ApkLocation 0, 1 and 2 map to server, local and offline package. Any other
                    // value leaves lblSource with its designer text.
                    switch (model.ApkLocation)
                    {
                        case 0:
                            lblSource.Text = "服务器";
                            break;
                        case 1:
                            lblSource.Text = "本地";
                            break;
                        case 2:
                            lblSource.Text = "离线包";
                            break;
                    }

                    lblType.Text = model.FcatName;
                    // A non-empty image path or URL is handed to ImageLocation so the PictureBox
                    // loads it itself. Without one the built-in default icon is shown.
                    string imageUrl = model.GetIamage();
                    if (!string.IsNullOrEmpty(imageUrl))
                    {
                        this.pbImage.ImageLocation = imageUrl;
                    }
                    else
                    {
                        this.pbImage.Image = Window.Properties.Resources.ico_default;
                    }
                }
                else if (entiyt.DownloadEntity is AnimeEntity)
                {
                    // Anime, read and music downloads also report their size while downloading, so
                    // the row listens for ChangeDownloadSize to update lblSize. The same
                    // remove-then-add pattern avoids a second subscription.
                    downloadModel.ChangeDownloadSize -= new EventHandler<CommonEventArgs<long>>(downloadModel_ChangeDownloadSize);
                    downloadModel.ChangeDownloadSize += new EventHandler<CommonEventArgs<long>>(downloadModel_ChangeDownloadSize);

                    var model = (entiyt.DownloadEntity as AnimeEntity);
                    lblAppName.Text = EntityNameSet(model.FileName);
                    double size = model.Size;
                    size = size / 1024 / 1024;
                    lblSize.Text = size.ToString("f2") + "MB";
                    lblSource.Text = "";

                    lblType.Text = "动漫";
                    this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Picture;

                }
                else if (entiyt.DownloadEntity is ReadEntity)
                {
                    downloadModel.ChangeDownloadSize -= new EventHandler<CommonEventArgs<long>>(downloadModel_ChangeDownloadSize);
                    downloadModel.ChangeDownloadSize += new EventHandler<CommonEventArgs<long>>(downloadModel_ChangeDownloadSize);

                    var model = (entiyt.DownloadEntity as ReadEntity);
                    lblAppName.Text =EntityNameSet(model.FileName);
                    double size = model.Size;
                    size = size / 1024 / 1024;
                    lblSize.Text = size.ToString("f2") + "MB";
                    lblSource.Text = "";

                    lblType.Text = "阅读";
                    this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Picture;

                }
                else if (entiyt.DownloadEntity is MusicEntity)
                {
                    downloadModel.ChangeDownloadSize -= new EventHandler<CommonEventArgs<long>>(downloadModel_ChangeDownloadSize);
                    downloadModel.ChangeDownloadSize += new EventHandler<CommonEventArgs<long>>(downloadModel_ChangeDownloadSize);

                    var model = (entiyt.DownloadEntity as MusicEntity);
                    lblAppName.Text = EntityNameSet(model.FileName);
                    double size = model.Size;
                    size = size / 1024 / 1024;
                    lblSize.Text = size.ToString("f2") + "MB";
                    lblSource.Text = "";

                    lblType.Text = "音乐";
                    this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Music;
                }
                else if (entiyt.DownloadEntity is VideoEntity)
                {
                    var model = (entiyt.DownloadEntity as VideoEntity);
                    lblAppName.Text = EntityNameSet(model.FileName); 
                    lblSource.Text = "";

                    lblType.Text = "视频";
                    this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Movie;

                    // Hides pause for videos even when CanPause is true. A later ChangeCanPause
                    // event, or the replay at the end of this method when the state isn't Init,
                    // sets the button from CanPause again.
                    btnPause.Visible = false;//视频无暂停
                }
            }
            else if (this.CommonModel is IResourceInstallModel)//安装模型
            {
                // Replaces the designer's waiting text for install tasks. Progress above zero
                // later swaps it for the running text.
                progressBar1.TextShow = "等待安装";
                var installModel = this.CommonModel as IResourceInstallModel;
                var model = (installModel.ResourceEntity as ResourceEntity);
                lblAppName.Text = EntityNameSet(model.ResourceName);              
                // FileSizeStr is shown as given. Only when it is null or empty is the size
                // computed from FileSize in bytes, e.g. 5,242,880 → "5.00MB".
                lblSize.Text = model.FileSizeStr;

                if (string.IsNullOrEmpty(model.FileSizeStr))
                {
                    double size = model.FileSize;
                    size = size / 1024 / 1024;
                    lblSize.Text = size.ToString("f2") + "MB";
                }

                lblVersion.Text = model.Version;

                switch (model.ApkLocation)
                {
                    case 0:
                        lblSource.Text = "服务器";
                        break;
                    case 1:
                        lblSource.Text = "本地";
                        break;
                    case 2:
                        lblSource.Text = "离线包";
                        break;
                }

                lblType.Text = model.FcatName;
                string imageUrl = model.GetIamage();
                if (!string.IsNullOrEmpty(imageUrl))
                {
                    this.pbImage.ImageLocation = imageUrl;
                }
                else
                {
                    this.pbImage.Image = Window.Properties.Resources.ico_default;
                }

            }
            else if (this.CommonModel is AnimeInstallModel)
            {

                // Anime, read and music install models always show the server as their source and
                // use fixed type labels and icons.
                var model = CommonModel as AnimeInstallModel;
                var anime = model.AnimeEntity;
                lblAppName.Text = EntityNameSet(anime.FileName);
                double size = anime.Size;
                size = size / 1024 / 1024;
                lblSize.Text = size.ToString("f2") + "MB";
                lblSource.Text = "服务器";
                lblType.Text = "动漫";
                this.pbImage.Image = Properties.Resources.ico_default;


            }
            else if (this.CommonModel is ReadInstallModel)
            {
                var model = CommonModel as ReadInstallModel;
                var read = model.ReadEntity;
                lblAppName.Text = EntityNameSet(read.FileName);
                double size = read.Size;
                size = size / 1024 / 1024;
                lblSize.Text = size.ToString("f2") + "MB";
                lblVersion.Text = string.Empty;
                lblSource.Text = "服务器";
                lblType.Text = "阅读";
                this.pbImage.Image = Properties.Resources.ico_default;
            }
            else if (this.CommonModel is MusicInstallModel)
            {
                var model = CommonModel as MusicInstallModel;
                var music = model.MusicEntity;
                lblAppName.Text = EntityNameSet(music.FileName);
                double size = music.Size;
                size = size / 1024 / 1024;
                lblSize.Text = size.ToString("f2") + "MB";
                lblVersion.Text = string.Empty;
                lblSource.Text = "服务器";
                lblType.Text = "音乐";
                this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Music;
            }
            else if (this.CommonModel is APKInstallModel)
            {
            }
            else if (this.CommonModel is LocalFilePushModel)
            {
                // Local file pushes show the file's own name and size with a local source. The
                // type label and icon depend on FileResourceType.
                var model = CommonModel as LocalFilePushModel;
                var localFile = model.LocalFileEntity;
                lblAppName.Text = EntityNameSet(localFile.Name);
                lblVersion.Text = string.Empty;               
                lblSize.Text = localFile.GetMBSize();
                lblSource.Text = "本地";
                // FileResourceType 1, 2, 3 and 4 mean music, video, reading and app. -1 means
                // other, and any other value clears the type label and shows the default icon.
                switch (localFile.FileResourceType)
                {
                    case 1:
                        lblType.Text = "音乐";
                        this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Music;
                        break;
                    case 2://视频
                        lblType.Text = "视频";
                        this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Movie;
                        break;
                    case 3:
                        lblType.Text = "阅读";
                        this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Book;
                        break;
                    case 4:
                        // An app icon is used only if its path is non-empty and the file exists on
                        // disk. A missing file falls back to the default icon instead of leaving
                        // the picture empty.
                        if (!string.IsNullOrEmpty(localFile.ImagePath) && System.IO.File.Exists(localFile.ImagePath))
                        {
                            this.pbImage.ImageLocation = localFile.ImagePath;
                        }
                        else
                        {
                            this.pbImage.Image = Properties.Resources.ico_default;
                        }
                        lblType.Text = "应用";
                        break;
                    case -1:
                        lblType.Text = "其他";
                        this.pbImage.Image = Properties.Resources.filedefault;
                        break;
                    default:
                        lblType.Text = "";
                        this.pbImage.Image = Properties.Resources.ico_default;
                        break;
                }
            }
            else if (this.CommonModel is IOfflineDataUploadModel)
            {
                // Offline uploads carry no entity data, so the descriptive labels are filled with
                // dashes. The checkbox is disabled here, but a later CanCancel change sets
                // chk.Enabled from its value again.
                lblAppName.Text = "离线数据";
                lblProgress.Text = string.Empty;
                lblVersion.Text = "-";
                lblType.Text = "-";
                lblSource.Text = "-";
                lblSize.Text = "-";
                chk.Enabled = false;//离线包不可选
            }



            // A row created for a task that has already started would otherwise show the designer
            // defaults until the next event. Calling the handlers directly with the model's
            // current progress, state and flags brings the row up to date. In Init nothing has
            // happened yet, so only the button visibility set above applies.
            if (this.CommonModel.ModelState != CommonState.Init)
            {
                CommonModel_ChangeProgressPercentage(this.CommonModel, new CommonEventArgs<int>(this.CommonModel.ProgressPercentage, null));
                CommonModel_ChangeModelState(this.CommonModel, new CommonEventArgs<CommonState>(this.CommonModel.ModelState, null));
                this.CommonModel_ChangeCanCancel(this.CommonModel, new CommonEventArgs<bool>(this.CommonModel.CanCancel, null));
                this.CommonModel_ChangeCanContinue(this.CommonModel, new CommonEventArgs<bool>(this.CommonModel.CanContinue, null));
                this.CommonModel_ChangeCanExecute(this.CommonModel, new CommonEventArgs<bool>(this.CommonModel.CanExecute, null));
                this.CommonModel_ChangeCanPause(this.CommonModel, new CommonEventArgs<bool>(this.CommonModel.CanPause, null));
            }


        }

        /// <summary>
        /// Updates the displayed size from the byte count reported during a download, e.g.
        /// 1,572,864 → "1.50MB". Like the model handlers, it goes through UIThread.
        /// </summary>
        void downloadModel_ChangeDownloadSize(object sender, CommonEventArgs<long> e)
        {
           
            this.UIThread(() =>
                {
                      double size = e.Result;
                      size = size / 1024 / 1024;                  
                      lblSize.Text = size.ToString("f2")+ "MB";                  
                });
        }
        /// <summary>
        /// 模型状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommonModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            // Maps each model state to the bar, state label and error label. lblState is made
            // visible on every call, even for states that leave its text alone.
            this.UIThread(() =>
                {
                    lblState.Visible = true;
                    switch (e.Result)
                    {
                        // Waiting: the bar text and any earlier error are cleared and the state
                        // label shows waiting.
                        case CommonState.Init:
                            progressBar1.TextShow = string.Empty;
                            lblErro.Text = string.Empty;
                            lblState.Text = "等待";

                            break;
                        // The green colour is set again because Pause turns the bar grey. Without
                        // this, a continued task would keep the paused colour.
                        case CommonState.Executing:
                            progressBar1.Visible = true;
                            lblState.Text = string.Empty;
                            lblErro.Text = string.Empty;
                            // The running text depends on the model kind: download, upload, or
                            // install for everything else.
                            progressBar1.ProgressColor = System.Drawing.Color.FromArgb(27, 175, 27);
                            if (CommonModel is IDownloadModel)
                            {
                                progressBar1.TextShow = "正在下载";
                            }
                            else if (CommonModel is IOfflineDataUploadModel)
                            {
                                progressBar1.TextShow = "正在上传";
                            }
                            else
                            {
                                progressBar1.TextShow = "正在安装";
                            }
                            break;
                        // On completion the bar is hidden and the state label shows done.
                        case CommonState.End:
                            progressBar1.Visible = false;
                            lblState.Text = "完成";
                            lblErro.Text = string.Empty;
                            progressBar1.TextShow = string.Empty;
                            break;
                        // CallBack changes nothing on the row.
                        case CommonState.CallBack:
                            break;
                        // On error the bar and percentage are hidden and an orange message names
                        // the failed operation. The tooltip adds a localized text looked up from
                        // the model's exception code when there is one.
                        case CommonState.Error:
                            {
                                progressBar1.Visible = false;
                                progressBar1.Visible = false;
                                lblProgress.Visible = false;
                                lblErro.ForeColor = System.Drawing.Color.FromArgb(0xff, 0x8a, 0x00);
                                progressBar1.TextShow = string.Empty;

                                // tempString names the operation, e.g. a download model gives "下载"
                                // so the label reads "下载失败". A model matching none of the listed
                                // types leaves it empty, and the label shows only "失败".
                                string tempString = string.Empty;
                                if (CommonModel is IDownloadModel)
                                {
                                    tempString = "下载";
                                }
                                else if (CommonModel is IResourceInstallModel)
                                {
                                    tempString = "安装";
                                }

                                else if (CommonModel is AnimeInstallModel)
                                {
                                    tempString = "安装动漫";
                                }
                                else if (CommonModel is ReadInstallModel)
                                {
                                    tempString = "安装阅读";
                                }
                                else if (CommonModel is MusicInstallModel)
                                {
                                    tempString = "安装音乐";
                                }
                                else if (CommonModel is LocalFilePushModel)
                                {
                                    tempString = "推送文件";
                                }
                                else if (CommonModel is IOfflineDataUploadModel)
                                {
                                    // Offline uploads show a complete network message instead of
                                    // "<operation>失败" and return early, so lblState keeps its
                                    // previous text rather than switching to stopped.
                                    tempString = "上传失败，请检查您的网络";
                                    lblErro.Text = tempString;
                                    string tooltipstr = "失败：";
                                    if (CommonModel != null && CommonModel.CommonException != null)
                                    {
                                        tooltipstr += ZenvolixGlobalModel.Instance.Globalization.GetString(CommonModel.CommonException.ExceptionCode);
                                    }
                                    toolTipError.SetToolTip(lblErro, tooltipstr);
                                    return;
                                }

                                // Shared ending for every other model: error text, tooltip with
                                // the localized exception text if present, then the stopped state.
                                lblErro.Text = tempString + "失败";
                                string tooltipstr2 = "失败：";
                                if (CommonModel != null && CommonModel.CommonException != null)
                                {
                                    tooltipstr2 += ZenvolixGlobalModel.Instance.Globalization.GetString(CommonModel.CommonException.ExceptionCode);
                                }

                                toolTipError.SetToolTip(lblErro, tooltipstr2);

                                lblState.Text = "停止";
                                break;
                            }
                        // Paused: texts are cleared and the bar turns grey until Executing sets it
                        // green again.
                        case CommonState.Pause:
                            progressBar1.TextShow = string.Empty;
                            lblErro.Text = string.Empty;
                            lblState.Text = "暂停";
                            progressBar1.ProgressColor = System.Drawing.Color.FromArgb(170, 170, 170);
                            break;
                    }
                });
        }

        /// <summary>
        /// 模型执行进度改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CommonModel_ChangeProgressPercentage(object sender, CommonEventArgs<int> e)
        {
            // Only a positive percentage switches the bar to its running text, so a value of 0
            // keeps the waiting text. The value itself is always applied, which in turn refreshes
            // lblProgress through the bar's ChangeValue event.
            this.UIThread(() =>
            {
                if (e.Result > 0)
                {
                    if (CommonModel is IDownloadModel)
                    {
                        progressBar1.TextShow = "正在下载";
                    }
                    else if (CommonModel is IOfflineDataUploadModel)
                    {
                        progressBar1.TextShow = "正在上传";
                    }
                    else
                    {
                        progressBar1.TextShow = "正在安装";
                    }
                }
                progressBar1.Value = e.Result;
            });
        }
        void CommonModel_ChangeCanPause(object sender, CommonEventArgs<bool> e)
        {
            // Only visibility follows CanPause. Clicking the button calls the model's Pause.
            this.UIThread(() =>
                {
                    btnPause.Visible = e.Result;
                });
        }
        void CommonModel_ChangeCanExecute(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                // btnReInstall sits almost exactly where btnPause and btnContinue are, so the
                // model's flags must keep at most one of them meaningful at a time.
                btnReInstall.Visible = e.Result;
            });
        }
        void CommonModel_ChangeCanContinue(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
           {
               // CanContinue alone decides whether the continue button is shown.
               btnContinue.Visible = e.Result;
           });
        }

        void CommonModel_ChangeCanCancel(object sender, CommonEventArgs<bool> e)
        {
            // Whether a task can be cancelled also controls selection. When it can't, the delete
            // button is hidden, the row is unchecked and the checkbox is disabled and greyed
            // (204,204,204). When it can, the checkbox is enabled with a white background.
            this.UIThread(() =>
            {
                btnDelete.Visible = e.Result;
                if (!e.Result)
                {
                    this.chk.Checked = false;
                }
                this.chk.Enabled = e.Result;
                if (!this.chk.Enabled)
                {
                    this.chk.BackGround = System.Drawing.Color.FromArgb(204, 204, 204);
                }
                else
                {
                    this.chk.BackGround = System.Drawing.Color.FromArgb(255, 255, 255);
                }
            });
        }

        /// <summary>
        /// 释放事件
        /// </summary>
        public void ZenvolixDispose()
        {
            // Removes every handler InitCommonModel added. The host should call this before
            // discarding the row, since the model's events otherwise keep referencing this control
            // and keep updating it.
            this.CommonModel.ChangeProgressPercentage -= new EventHandler<CommonEventArgs<int>>(CommonModel_ChangeProgressPercentage);
            this.CommonModel.ChangeModelState -= new EventHandler<CommonEventArgs<CommonState>>(CommonModel_ChangeModelState);
            this.CommonModel.ChangeCanCancel -= new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanCancel);
            this.CommonModel.ChangeCanContinue -= new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanContinue);
            this.CommonModel.ChangeCanExecute -= new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanExecute);
            this.CommonModel.ChangeCanPause -= new EventHandler<CommonEventArgs<bool>>(CommonModel_ChangeCanPause);
            // The size handler was only added for anime, read and music downloads, but removing it
            // from any download model is harmless because removing an absent handler has no
            // effect.
            if (this.CommonModel is IDownloadModel)
            {
                (this.CommonModel as IDownloadModel).ChangeDownloadSize -= new EventHandler<CommonEventArgs<long>>(downloadModel_ChangeDownloadSize);
            }
        }


        /// <summary>
        /// 其他的按钮事件
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            // The button is only visible while the model reports CanContinue, and the resulting
            // state and flag changes come back through the model's events.
            this.CommonModel.Continue();
        }
        private void btnReInstall_Click(object sender, EventArgs e)
        {
            // Starting execution is skipped while the task is already executing, so a second click
            // can't launch a parallel run.
            if (this.CommonModel.ModelState != CommonState.Executing)
            {
                this.CommonModel.ZalsatoExecuteAsyn();
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete asks the model to cancel. The row itself is not removed here.
            this.CommonModel.Cancel();
        }
        private void btnPause_Click(object sender, EventArgs e)
        {

            // Pausing is left to the model. The Pause state then turns the bar grey through
            // CommonModel_ChangeModelState.
            this.CommonModel.Pause();
        }
        /// <summary>
        /// 选中改变
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeChecked;
        /// <summary>
        /// The handler is copied to a local first, so the null check and the call use the same
        /// delegate even if a subscriber detaches in between.
        /// </summary>
        protected virtual void OnChangeChecked(CommonEventArgs<bool> e)
        {
            EventHandler<CommonEventArgs<bool>> handler = ChangeChecked;
            if (handler != null) handler(this, e);
        }


        /// <summary>
        /// Stores the last value assigned through IsSelect. It is not updated when the user clicks
        /// the checkbox; Selected tracks that.
        /// </summary>
        protected bool _IsSelect;

        /// <summary>
        /// 设置选择
        /// </summary>
        public bool IsSelect
        {
            get
            {
                return _IsSelect;

            }
            set
            {

                // Setting IsSelect checks or unchecks chk. Any link to Selected goes through chk's
                // own ChangeChecked event, not through this setter.
                _IsSelect = value;
                chk.Checked = _IsSelect;
            }
        }


        private bool _selected;
        /// <summary>
        /// Selection state of the row as seen by its host. It is set from the checkbox when the
        /// user clicks it, and changes are announced through ChangeChecked.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                // Raising ChangeChecked only on a real change keeps the chk ↔ Selected link from
                // cycling and avoids duplicate notifications when the same value is set twice.
                if (_selected != value)
                {
                    _selected = value;
                    OnChangeChecked(new CommonEventArgs<bool>(value, null));
                }
            }
        }
    }
}
