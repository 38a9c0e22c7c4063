/*
 * Runs the one-key move between two phones: the user ticks content types in okmPanel1, a backup
 * runs on the source phone, and on success the same types are restored to the target phone. Each
 * checkbox change is mirrored into OKMBackupModel. btnOKM_Click validates the setup and starts
 * OKMBackupModel. Its completion handler either offers a retry or copies the checked types into
 * OKMReduceModel and starts the restore. Centered overlay panels (Tips, WaitingPanel, InfoTips)
 * show progress and prompts, and SetMode switches the layout between one-phone and two-phone use
 * depending on how many phones are connected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 一键搬家控件
    /// </summary>
    public partial class OKM : UserControlBase
    {
        #region 提示信息
        /// <summary>
        /// 显示备份或还原过程中的提示信息
        /// </summary>
        /// <param name="stri"></param>
        /// <param name="mmMobileModel"></param>
        private void ShowBackupingTips(string stri, MMMobileModel mmMobileModel)
        {
            // Clears any overlay that is already shown. AddTips clears it again before building
            // the new one, so the order here does not matter.
            RemoveTips();
            long bookSize = 0;

            // Uses BackupModel when it is set and falls back to OKMBackupModel otherwise. If both
            // are null, or no phone model is given, the method returns and no tip is shown.
            BackupModel backupModel = BackupModel;
            if (BackupModel == null)
            {
                backupModel = OKMBackupModel;
            }
            if (backupModel == null)
            {
                return;
            }
            if (mmMobileModel == null)
            {
                return;
            }

            // bookSize holds the total bytes of all four selected media kinds (books, pictures,
            // music and video), not only books. A kind counts only if its model is in the
            // selection, and each kind sums the sizes from the phone's file scan.
            if (backupModel.ListAll.Contains(BookModel))
            {
                foreach (MobileFileData item in mmMobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs)
                {
                    bookSize += item.size;
                }
            }
            if (backupModel.ListAll.Contains(PictureModel))
            {
                foreach (MobileFileData item in mmMobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs)
                {
                    bookSize += item.size;
                }
            }
            if (backupModel.ListAll.Contains(MusicModel))
            {
                foreach (MobileFileData item in mmMobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs)
                {
                    bookSize += item.size;
                }
            }
            if (backupModel.ListAll.Contains(MovieModel))
            {
                foreach (MobileFileData item in mmMobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs)
                {
                    bookSize += item.size;
                }
            }
            // Integer division drops the remainder, so 5,767,168 bytes (5.5 MB) gives 5. Anything
            // under 1 MB gives 0, which adds nothing to the estimate and is displayed as "0.00".
            long bookMB = bookSize / 1024 / 1024;

            int totalcount = 0;
            int smscount = 0;
            int contactcount = 0;
            int appcount = 0;
            // totalcount is a weighted estimate that is later divided by 60 and shown in minutes.
            // Each SMS and each contact adds 1, each app adds 30 and each whole MB of media adds
            // 10. A kind counts only when it is selected and its count is above zero.
            if (mmMobileModel.SMSInitModel.SMSCount > 0 && backupModel.ListAll.Contains(SMSModel))
            {
                totalcount += mmMobileModel.SMSInitModel.SMSCount;
                smscount = mmMobileModel.SMSInitModel.SMSCount;
            }
            if (mmMobileModel.ContactInitModel.ContactCount > 0 && backupModel.ListAll.Contains(ContactModel))
            {
                totalcount += mmMobileModel.ContactInitModel.ContactCount;
                contactcount = mmMobileModel.ContactInitModel.ContactCount;
            }
            if (mmMobileModel.MobileDeviceInfo.MyAppInfo.ItemCount > 0 && backupModel.ListAll.Contains(AppModel))
            {
                totalcount += mmMobileModel.MobileDeviceInfo.MyAppInfo.ItemCount * 30;
                appcount = mmMobileModel.MobileDeviceInfo.MyAppInfo.ItemCount;
            }
            if (bookMB > 0)
            {
                totalcount += (int)bookMB * 10;
            }
            string timestr = "";
            // Worked example: 100 SMS + 2 apps (60) + 3 MB (30) gives 190, and Math.Floor(190/60)
            // = 3, so the text is "3分". Any total of 119 or less shows "1分", because values from
            // 61 to 119 also floor to 1.
            if (totalcount > 60)
            {
                timestr = Math.Floor(totalcount * 1.0 / 60.0) + "分";
            }
            else
            {
                timestr = "1分";
            }
            // stri names the operation and is joined into the message text. btnOKM_Click passes
            // "搬家". The media size is a whole number, so the "0.00" format always ends in .00.
            string tip1 = string.Format("您" + stri + "的内容：短信{0}个,联系人{1}个,应用{2}个,其它内容共{3}兆,预计用时{4},请您耐心等待！",
                   smscount, contactcount, appcount, bookMB.ToString("0.00"), timestr);
            // The second line warns not to unplug the phone while the operation named by stri is
            // running.
            this.AddTips(tip1, stri + "过程中,请勿拔出手机...");
        }
        /// <summary>
        /// Builds the restore estimate from the checked rows of reducePanel rather than from a
        /// backup model. Counts come from each row's Count, and media sizes come from MobileModel's
        /// file scan. Media weighs 2 per MB here instead of 10. If several checked rows share a
        /// type, totalcount adds them all, but the displayed count keeps only the last row's value.
        /// </summary>
        private void ShowReducingTips()
        {
            RemoveTips();


            int totalcount = 0;
            long booksize = 0;
            int smscount = 0;
            int contactcount = 0;
            int appcount = 0;
            foreach (var item in reducePanel.Items)
            {
                if (item.Value.Checked)
                {
                    OKMType name = item.Value.BackType;
                    switch (name)
                    {
                        case OKMType.App:
                            totalcount += item.Value.Count * 30;
                            appcount = item.Value.Count;
                            break;
                        case OKMType.Contact:
                            totalcount += item.Value.Count;
                            contactcount = item.Value.Count;
                            break;
                        case OKMType.SMS:
                            totalcount += item.Value.Count;
                            smscount = item.Value.Count;
                            break;
                        case OKMType.Book:
                            foreach (MobileFileData file in MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs)
                            {
                                booksize += file.size;
                            }
                            break;
                        case OKMType.Picture:
                            foreach (MobileFileData file in MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs)
                            {
                                booksize += file.size;
                            }
                            break;
                        case OKMType.Music:
                            foreach (MobileFileData file in MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs)
                            {
                                booksize += file.size;
                            }
                            break;
                        case OKMType.Video:
                            foreach (MobileFileData file in MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs)
                            {
                                booksize += file.size;
                            }
                            break;
                    }
                }
            }
            // Same truncation as in the backup estimate: under 1 MB of media becomes 0 and adds no
            // time.
            long bookMB = booksize / 1024 / 1024;
            if (bookMB > 0)
            {
                totalcount += (int)bookMB * 2;
            }

            string timestr = "";
            // Same rounding to minutes as the backup estimate: a total of 60 or less, or anything
            // that floors to 1, shows "1分".
            if (totalcount > 60)
            {
                timestr = Math.Floor(totalcount * 1.0 / 60.0) + "分";
            }
            else
            {
                timestr = "1分";
            }

            string tip1 = string.Format("您还原的内容：短信{0}个,联系人{1}个,应用{2}个,其它内容共{3}兆,预计用时{4},请您耐心等待！",
                smscount, contactcount, appcount, bookMB.ToString("0.00"), timestr);
            AddTips(tip1, "还原过程中,请勿拔出手机...");
        }

        /// <summary>
        /// Shows the two-line tip centered on this control. RemoveTips disposes the current panel
        /// and sets Tips to null, and the next line reads Tips again. The Tips property must
        /// therefore yield a fresh panel once it has been nulled.
        /// </summary>
        public void AddTips(string tip1, string tip2)
        {
            this.RemoveTips();
            this.Tips.Tips1 = tip1;
            this.Tips.Tips2 = tip2;
            // Centering uses the control's current size, so the panel does not move if the control
            // is resized after this call.
            this.Tips.Left = this.Width / 2 - Tips.Width / 2;
            this.Tips.Top = this.Height / 2 - Tips.Height / 2;
            this.Controls.Add(Tips);
            Tips.BringToFront();
        }
        /// <summary>
        /// Disposing a WinForms control also detaches it from its parent. Setting the reference to
        /// null lets the next AddTips work with a new panel.
        /// </summary>
        public void RemoveTips()
        {
            if (Tips != null)
            {
                Tips.Dispose();
                Tips = null;
            }
        }
        #endregion


        #region 备份等待工作区
        /// <summary>
        /// Backing field for the waiting overlay. The getter creates the panel on first use and
        /// again after RemoveWaitting sets it to null.
        /// </summary>
        private OKMWaitingPanel _waitingPanel;
        private OKMWaitingPanel WaitingPanel
        {
            get { return _waitingPanel ?? (_waitingPanel = new OKMWaitingPanel()); }
            set { _waitingPanel = value; }
        }
        /// <summary>
        /// Shows the "backup done, swap phones" overlay. The CancelBackuped handler checks whether
        /// a phone is still current. With none, it resets the flow to normal and restores the
        /// button caption; otherwise it goes back to waiting for backup. A handler is attached on
        /// each call, so a panel reused without RemoveWaitting collects one handler per call.
        /// </summary>
        private void AddWaitting()
        {
            WaitingPanel.Left = this.Width / 2 - WaitingPanel.Width / 2;
            WaitingPanel.Top = this.Height / 2 - WaitingPanel.Height / 2;
            WaitingPanel.Tips = "备份成功,请您移除这台手机,接入新手机！";
            WaitingPanel.CancelBackuped += (sender, args) =>
            {
                if (MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.CurrentMobileModel == null)
                {
                    BackupReduceModel.SetNormal();
                    {
                        this.btnBackup.BtnText = "备份/还原";
                    }
                }
                else
                {
                    BackupReduceModel.SetBackupWait();
                }
            };
            this.Controls.Add(WaitingPanel);
            WaitingPanel.BringToFront();
        }
        private void RemoveWaitting()
        {
            // The WaitingPanel getter never returns null, so this branch always runs. If no panel
            // exists, it creates one only to dispose it.
            if (WaitingPanel != null)
            {
                this.Controls.Remove(WaitingPanel);
                WaitingPanel.Dispose();
                WaitingPanel = null;
            }
        }
        #endregion
        #region 提示框
        /// <summary>
        /// Backing field for the single-message prompt. It is created on first access and again
        /// after RemoveInfoTips sets it to null.
        /// </summary>
        private OKMTipsPanel2 _infoTips;
        public OKMTipsPanel2 InfoTips
        {
            get { return _infoTips ?? (_infoTips = new OKMTipsPanel2()); }
            set { _infoTips = value; }
        }
        /// <summary>
        /// Replaces any current prompt with a new one showing str, centered on this control and
        /// brought in front of other children.
        /// </summary>
        public void AddInfoTips(string str)
        {
            RemoveInfoTips();
            this.InfoTips.Info = str;
            InfoTips.Left = this.Width / 2 - InfoTips.Width / 2;
            InfoTips.Top = this.Height / 2 - InfoTips.Height / 2;
            this.Controls.Add(InfoTips);
            InfoTips.BringToFront();
        }
        public void RemoveInfoTips()
        {
            // Reading InfoTips always yields a panel, so this return is never taken.
            if (InfoTips == null) return;
            InfoTips.Dispose();
            InfoTips = null;
        }
        #endregion

        /// <summary>
        /// Chooses the layout from the number of connected phones. With two or more, it clears the
        /// backup log, shows both panels, selects TwoMobile and resets StateStruct. With fewer,
        /// including zero while a manager exists, it hides both panels and the change-phone button
        /// and selects OneMobile. With no manager at all, it selects Null. UI work runs through
        /// ControlExtensions.UIThread, so in the first two cases _oneKeyMovingMode is set inside
        /// that delegate, while the return value is given at once.
        /// </summary>
        private Mode SetMode()
        {
            if (ZenvolixGlobalModel.Instance.MobileManagerModel != null)
            {
                if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount >= 2)
                {
                    ControlExtensions.UIThread(this, delegate
                                          {
                                              this.BackupLogs.Clear();
                                              if (!this.okmPanel1.Visible)
                                              {
                                                  this.okmPanel1.Visible = true;
                                                  this.okmPanel2.Visible = true;
                                              }
                                              _oneKeyMovingMode = Mode.TwoMobile;
                                              // Reading InfoTips here creates the prompt panel if
                                              // needed and sets its text, but does not add it to
                                              // the control.
                                              this.InfoTips.Info = "手机正在连接,请稍后...";
                                          });
                    // This reset runs outside the UI-thread delegate, on whatever thread called
                    // SetMode.
                    StateStruct = new BackupStateStruct();
                    return Mode.TwoMobile;
                }
                ControlExtensions.UIThread(this, delegate
                                      {
                                          if (this.okmPanel1.Visible)
                                          {
                                              this.okmPanel1.Visible = false;
                                              this.okmPanel2.Visible = false;
                                          }
                                          _oneKeyMovingMode = Mode.OneMobile;
                                          this.btnChangeMobile.Visible = false;
                                      });
                return Mode.OneMobile;
            }
            _oneKeyMovingMode = Mode.Null;
            return Mode.Null;
        }
        /// <summary>
        /// Current layout mode. SetMode writes it, and the public setter lets other code override
        /// it.
        /// </summary>
        private Mode _oneKeyMovingMode = Mode.Null;
        public Mode OneKeyMovingMode
        {
            get { return _oneKeyMovingMode; }
            set { _oneKeyMovingMode = value; }
        }

        #region 备份选中事件
        /// <summary>
        /// Keeps OKMBackupModel in step with okmPanel1's checkboxes. Checking a type adds its model
        /// and unchecking removes it; OKMType.Video maps to MovieModel. When OKMBackupModel is
        /// null, changes are ignored, so nothing is recorded until it exists.
        /// </summary>
        private void okmPanel1_CheckChanged(OKMType type, bool b)
        {
            if (OKMBackupModel == null)
            {
                return;
            }
            switch (type)
            {
                case OKMType.App:
                    if (b)
                    {
                        OKMBackupModel.AddBackupReduceModel(AppModel);
                    }
                    else
                    {
                        OKMBackupModel.RemoveBackupReduceModel(AppModel);
                    }
                    break;
                case OKMType.Book:
                    if (b)
                    {
                        OKMBackupModel.AddBackupReduceModel(BookModel);
                    }
                    else
                    {
                        OKMBackupModel.RemoveBackupReduceModel(BookModel);
                    }
                    break;
                case OKMType.Contact:
                    if (b)
                    {
                        OKMBackupModel.AddBackupReduceModel(ContactModel);
                    }
                    else
                    {
                        OKMBackupModel.RemoveBackupReduceModel(ContactModel);
                    }
                    break;
                case OKMType.Music:
                    if (b)
                    {
                        OKMBackupModel.AddBackupReduceModel(MusicModel);
                    }
                    else
                    {
                        OKMBackupModel.RemoveBackupReduceModel(MusicModel);
                    }
                    break;
                case OKMType.Picture:
                    if (b)
                    {
                        OKMBackupModel.AddBackupReduceModel(PictureModel);
                    }
                    else
                    {
                        OKMBackupModel.RemoveBackupReduceModel(PictureModel);
                    }
                    break;
                case OKMType.SMS:
                    if (b)
                    {
                        OKMBackupModel.AddBackupReduceModel(SMSModel);
                    }
                    else
                    {
                        OKMBackupModel.RemoveBackupReduceModel(SMSModel);
                    }
                    break;
                case OKMType.Video:
                    if (b)
                    {
                        OKMBackupModel.AddBackupReduceModel(MovieModel);
                    }
                    else
                    {
                        OKMBackupModel.RemoveBackupReduceModel(MovieModel);
                    }
                    break;
            }
        }
        #endregion
        #region 选中备份
        /// <summary>
        /// Sets a checkbox in okmPanel1 only when that type has a row. Types without a row are
        /// silently skipped.
        /// </summary>
        private void SetOKM1(OKMType okm, bool b)
        {
            if (okmPanel1.Items.ContainsKey(okm))
            {
                okmPanel1.Items[okm].Checked = b;
            }
        }
        #endregion
        #region 一键搬家点击
        /// <summary>
        /// Entry point of the move. It checks for an ADB conflict, the phone count, that both
        /// phones are connected, a non-empty selection, app consent and an SD card on the target.
        /// It then trims both models to the checked types, locks the UI and starts the backup. Each
        /// failed check returns without starting anything.
        /// </summary>
        private void btnOKM_Click(object sender, EventArgs e)
        {
            // When another phone assistant holds ADB, the move is refused and the user is told
            // which process to close.
            if (MMMainModel.Instance.IsAdbConflict)
            {

                MMMsg.Show(this, NoticeType.Warnning, "检测到您还开启了其他类手机助手软件，双机搬家功能已被禁用 请您先关闭" + MMMainModel.Instance.CurrentADBProcessName + "进程和它的应用程序，稍后再试！", "提示");
                return;
            }


            // With only one phone, the backup button is disabled and the user is asked to connect
            // a second phone. The prompt's button closes the prompt, re-enables backup and marks
            // the backup phone as disconnected.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
            {
                btnBackup.Enabled = false;
                AddInfoTips("请连接您的第二部手机！");
                InfoTips.BtnClicked += (o, args) =>
                                           {
                                               RemoveInfoTips();
                                               btnBackup.Enabled = true;
                                               BackupReduceModel.SetModelState(BackupReduceModelState.BackupMobileDisConnected);
                                           };
                return;
            }


            // Goes on only when both RMobileModel and LMobileModel exist and are connected.
            // Otherwise the click does nothing, with no message.
            if (RMobileModel != null && LMobileModel != null && RMobileModel.MMobileConnectModel.ModelState == CommonState.Connected && LMobileModel.MMobileConnectModel.ModelState == CommonState.Connected)
            {
                if (OKMBackupModel == null)
                {
                    return;
                }
                // An empty selection is rejected with a warning before any work starts.
                if (OKMBackupModel.ListAll.Count == 0)
                {
                    MMMsg.Show(this, NoticeType.Warnning, "请您选择需要搬家的内容！", "提示");
                    return;
                }

                // Moving apps may lose some app data, so the user must confirm. Cancel stops the
                // whole move.
                if (OKMBackupModel.ListAll.Contains(AppModel))
                {

                    DialogResult dr = MMMsg.Show(this, NoticeType.Warnning, "手机内应用搬家会造成部分用户应用数据无法恢复,确认继续？！", "提示", Buttons.OKCancel);
                    if (dr == DialogResult.Cancel)
                    {
                        return;
                    }

                }


                // RMobileModel is treated as the target phone. If it reports no SD space (aSDSize
                // of 0 or less), book, music, picture and video are removed from the model and
                // unticked. The user is asked to choose again and must click once more to start.
                if (RMobileModel.MMMobileDeviceInfo.StorageEntity.aSDSize <= 0)
                {
                    if (OKMBackupModel.ListAll.Contains(BookModel) || OKMBackupModel.ListAll.Contains(MusicModel) || OKMBackupModel.ListAll.Contains(PictureModel) || OKMBackupModel.ListAll.Contains(MovieModel))
                    {
                        OKMBackupModel.RemoveBackupReduceModel(BookModel);
                        OKMBackupModel.RemoveBackupReduceModel(MusicModel);
                        OKMBackupModel.RemoveBackupReduceModel(PictureModel);
                        OKMBackupModel.RemoveBackupReduceModel(MovieModel);
                        SetOKM1(OKMType.Book, false);
                        SetOKM1(OKMType.Music, false);
                        SetOKM1(OKMType.Picture, false);
                        SetOKM1(OKMType.Video, false);
                        MMMsg.Show("您的导入手机没有SD卡，无法将书籍、音乐、图片及视频搬家至您的手机，请重新选择搬家项目。");
                        return;
                    }
                }


                // Any unticked type is removed from both OKMBackupModel and OKMReduceModel, so
                // neither model keeps a type the panel no longer shows as selected.
                IBackupReduceModel find = null;
                foreach (var item in this.okmPanel1.Items)
                {
                    if (!(item.Value.Checked))
                    {
                        switch (item.Key)
                        {
                            case OKMType.App:
                                find = AppModel;
                                break;
                            case OKMType.Book:
                                find = BookModel;
                                break;
                            case OKMType.Contact:
                                find = ContactModel;
                                break;
                            case OKMType.Music:
                                find = MusicModel;
                                break;
                            case OKMType.Picture:
                                find = PictureModel;
                                break;
                            case OKMType.SMS:
                                find = SMSModel;
                                break;
                            case OKMType.Video:
                                find = MovieModel;
                                break;
                        }
                        if (find != null)
                        {
                            OKMBackupModel.RemoveBackupReduceModel(find);
                            OKMReduceModel.RemoveBackupReduceModel(find);
                        }
                    }
                }

                // Logs are cleared so that error counting after the run covers only this run. Then
                // the move and backup buttons, the change-phone button and, after the start, the
                // backup and restore panels are disabled. LMobileModel is used for the estimate
                // because it is the phone being backed up.
                this.BackupLogs.Clear();
                this.ReduceLogs.Clear();
                SetBtnOkmEnabled(false);
                btnBackup.Enabled = false;
                this.btnChangeMobile.Enabled = false;
                ShowBackupingTips("搬家", LMobileModel);
                // Removing the handler before adding it keeps exactly one subscription across
                // repeated clicks and retries, so completion runs once per run.
                OKMBackupModel.ZalsatoExecuteAsynCompleted -= OKMBackupModel_ZalsatoExecuteAsynCompleted;
                OKMBackupModel.ZalsatoExecuteAsynCompleted += OKMBackupModel_ZalsatoExecuteAsynCompleted;
                OKMBackupModel.ZalsatoExecuteAsyn();
                SetBackupAndReducePanelEnable(false);
            }
        }
        #endregion
        #region 备份完成业务逻辑
        /// <summary>
        /// Runs after the backup finishes. If it threw, the user may retry or give up. If some
        /// items logged errors, the failing kinds are listed with the same choice. If it fully
        /// succeeded, the checked types are added to OKMReduceModel and the restore is started.
        /// </summary>
        private void OKMBackupModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            if (e.Exception == null)
            {
                string failurecontent = "";
                // LogErrCount returns how many log entries failed and fills failurecontent with
                // their names joined by '、'. The trailing separator is trimmed when the message is
                // shown.
                int errcount = LogErrCount(BackupLogs, ref failurecontent);
                if (errcount > 0)
                {
                    BackupDebug.WriteDebugInfo("一键搬家备份完成", BackupLogs);

                    DialogResult rt = MMMsg.Show(this, NoticeType.Error, failurecontent.TrimEnd('、') + "搬家出错了,请您再试一次！", "错误", Buttons.OKCancel, new string[] { "再试一次", "取消备份" });
                    // Cancel re-enables the panels, removes the progress tip and, with two phones
                    // connected, resets the buttons and checkboxes. OK reruns the same backup; its
                    // completion handler is still attached, so this method runs again.
                    if (rt == DialogResult.Cancel)
                    {
                        this.SetBackupAndReducePanelEnable(true);
                        RemoveTips();
                        OKMSetBackupWait();
                    }
                    else
                    {
                        if (OKMBackupModel != null)
                        {
                            OKMBackupModel.ZalsatoExecuteAsyn();
                        }
                    }
                    return;
                }
                else
                {
                    // On success, each checked type's model is added to OKMReduceModel, so the
                    // restore uses the same selection the backup used.
                    foreach (var item in this.okmPanel1.Items)
                    {
                        if (item.Value.Checked)
                        {
                            switch (item.Key)
                            {
                                case OKMType.App:
                                    OKMReduceModel.AddBackupReduceModel(AppModel);
                                    break;
                                case OKMType.Book:
                                    OKMReduceModel.AddBackupReduceModel(BookModel);
                                    break;
                                case OKMType.Contact:
                                    OKMReduceModel.AddBackupReduceModel(ContactModel);
                                    break;
                                case OKMType.Music:
                                    OKMReduceModel.AddBackupReduceModel(MusicModel);
                                    break;
                                case OKMType.SMS:
                                    OKMReduceModel.AddBackupReduceModel(SMSModel);
                                    break;
                                case OKMType.Picture:
                                    OKMReduceModel.AddBackupReduceModel(PictureModel);
                                    break;
                                case OKMType.Video:
                                    OKMReduceModel.AddBackupReduceModel(MovieModel);
                                    break;
                            }
                        }
                    }
                }
                // Same remove-then-add step as for the backup, so the restore completion handler
                // is attached exactly once before the restore starts.
                OKMReduceModel.ZalsatoExecuteAsynCompleted -= OKMReduceModel_ZalsatoExecuteAsynCompleted;
                OKMReduceModel.ZalsatoExecuteAsynCompleted += OKMReduceModel_ZalsatoExecuteAsynCompleted;
                OKMReduceModel.ZalsatoExecuteAsyn();
            }
            else
            {
                // The backup threw an exception. The panels are re-enabled first so they are
                // usable whatever the user picks. OK reruns the backup with the existing handler;
                // any other answer goes back to the waiting state.
                this.SetBackupAndReducePanelEnable(true);
                DialogResult rt = MMMsg.Show(this, NoticeType.Error, "搬家出错了，请您再试一次！", "错误", Buttons.OKCancel, new string[] { "再试一次", "取消搬家" });

                if (rt == DialogResult.OK)
                {
                    BackupModel cmd = OKMBackupModel;
                    if (cmd != null)
                    {
                        cmd.ZalsatoExecuteAsyn();
                    }
                }
                else
                {
                    OKMSetBackupWait();
                }
            }
        }

        /// <summary>
        /// Returns the UI to its pre-move state, but only when exactly two phones are connected. It
        /// re-enables the move, backup and change-phone buttons and unticks every type in
        /// okmPanel1. With any other phone count it does nothing.
        /// </summary>
        private void OKMSetBackupWait()
        {
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 2)
            {
                SetBtnOkmEnabled(true);
                btnBackup.Enabled = true;
                this.btnChangeMobile.Enabled = true;
                foreach (var item in okmPanel1.Items)
                {
                    item.Value.Checked = false;
                }
            }

        }

        #endregion
    }




}
