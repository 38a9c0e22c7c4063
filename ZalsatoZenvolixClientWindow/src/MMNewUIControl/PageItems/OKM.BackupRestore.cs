using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    partial class OKM
    {
        private void btnBackup_Click(object sender, EventArgs e)
        {
            // The logs are emptied at each start so LogErrCount and the debug output cover only
            // this run.
            BackupLogs.Clear();
            ReduceLogs.Clear();

            // This check comes first. With a conflicting process the click shows only the warning.
            if (((BaseMainModel)MMMainModel.Instance).IsAdbConflict)
            {
                MMMsg.Show(this, NoticeType.Warnning, string.Format("{0}进程可能会造成客户端备份还原功能运行失败，建议您操作之前先关闭该进程和它的应用程序", (MMMainModel.Instance).CurrentADBProcessName), "软件冲突");
                return;
            }

            if (this.OneKeyMovingMode == Mode.OneMobile)
            {
                // The action is chosen by the exact button text, which
                // BackupReduceModel_ChangeModelState sets ("备份/还原" after connecting, "开始还原" in
                // BackupWait). Any change to those strings must be matched here.
                if (this.btnBackup.BtnText == "开始备份" ||
                    this.btnBackup.BtnText == "备份/还原")
                {
                    if (this.BackupModel == null) return;
                    if (this.BackupModel.ListAll.Count == 0)
                    {
                        MMMsg.Show(this, NoticeType.Warnning, "请您选择需要备份的内容！", "提示");
                        return;
                    }

                    // Backup starts only from MobileConnected or BackupFailure. In any other state
                    // the click does nothing and shows no message.
                    if (this.BackupReduceModel.ModelState == BackupReduceModelState.MobileConnected
                        || this.BackupReduceModel.ModelState == BackupReduceModelState.BackupFailure)
                    {
                        // Removing the handler before adding it keeps a single subscription
                        // however often the button is pressed.
                        this.BackupModel.ChangeModelState -= BackupModel_ChangeModelState;
                        this.BackupModel.ChangeModelState += BackupModel_ChangeModelState;
                        this.btnBackup.Enabled = false;
                        this.SetBtnOkmEnabled(false);
                        this.SetBackupAndReducePanelEnable(false);
                        this.BackupModel.ZalsatoExecuteAsyn();
                    }

                }
                else if (this.btnBackup.BtnText == "开始还原")
                {
                    if (this.ReduceModel == null) return;

                    if (this.ReduceModel.ListAll.Count == 0)
                    {
                        MMMsg.Show(this, NoticeType.Warnning, "请您选择需要还原的内容！", "提示");
                        return;
                    }

                    // Same unsubscribe-then-subscribe step as for backup, so each state event
                    // arrives once.
                    this.ReduceModel.ChangeModelState -= ReduceModel_ChangeModelState;
                    this.ReduceModel.ChangeModelState += ReduceModel_ChangeModelState;
                    this.btnBackup.Enabled = false;
                    this.SetBackupAndReducePanelEnable(false);
                    this.ReduceModel.ZalsatoExecuteAsyn();

                }
            }
            else
            {
                // Any mode other than OneMobile refuses both backup and restore.
                MMMsg.Show(this, NoticeType.Warnning, "请移除一部手机", "提示");
            }



        }

        /// <summary>
        /// Enables or disables every item in all four panels together: backup, restore and both okm
        /// panels.
        /// </summary>
        public void SetBackupAndReducePanelEnable(bool b)
        {
            foreach (var item in this.backupPanel.Items)
            {
                item.Value.Enabled = b;
            }

            foreach (var item in this.reducePanel.Items)
            {
                item.Value.Enabled = b;
            }

            foreach (var item in this.okmPanel1.Items)
            {
                item.Value.Enabled = b;
            }

            foreach (var item in this.okmPanel2.Items)
            {
                item.Value.Enabled = b;
            }
        }

        void ReduceModel_ChangeModelState(object sender, CommonEventArgs<ReduceModelState> e)
        {
            this.UIThread(() =>
                {
                    // Events that arrive after the phone is gone are ignored, and the panels stay
                    // as they were.
                    if (this.MobileModel == null) return;

                    if (e.Result == ReduceModelState.ReduceFinish)
                    {
                        // The second argument is 1 when the finish event carries an exception and
                        // 0 otherwise.
                        MMZebraAddKeyToMove(1, (e.Exception == null ? 0 : 1), StateStruct, this.MobileModel.MobileDeviceInfo, this.BackupMobileModelDeviceInfo);

                        this.SetBackupAndReducePanelEnable(true);

                    }
                    else if (e.Result == ReduceModelState.ReduceFailure)
                    {
                        var result = MMMsg.Show(this, NoticeType.Error, "还原出错了,请您再试一次！", "错误", Zalsato.Zenvolix.Client.Window.Buttons.OKCancel, "再试一次", "取消还原");
                        if (result == DialogResult.OK)
                        {
                            // The retry dialog is modal, so the phone may have left while it was
                            // open. It is checked again before retrying.
                            if (this.MobileModel == null)
                            {
                                MMMsg.Show(this, NoticeType.Error, ZenvolixGlobalModel.Instance.Globalization.GetString("MobileHasSuspended_ReduceFailure"), "失败");
                                return;
                            }
                            this.ReduceModel.ZalsatoExecuteAsyn();
                        }
                        else
                        {
                            this.BackupReduceModel.SetBackupWait();

                        }
                    }

                });
        }

        void BackupModel_ChangeModelState(object sender, CommonEventArgs<BackupModelState> e)
        {
            this.UIThread(() =>
            {
                if (this.MobileModel == null) return;

                if (e.Result == BackupModelState.BackupFailure)
                {
                    // The tips and waiting panels are removed before the modal dialog so they
                    // don't stay behind it.
                    RemoveTips();
                    RemoveWaitting();

                    var result = MMMsg.Show(this, NoticeType.Error, "备份出错了,请您再试一次！", "错误", Zalsato.Zenvolix.Client.Window.Buttons.OKCancel, "再试一次", "取消备份");
                    if (result == DialogResult.OK)
                    {
                        // The phone may have left while the modal dialog was open, so it is
                        // checked again.
                        if (this.MobileModel == null)
                        {
                            MMMsg.Show(this, NoticeType.Error, ZenvolixGlobalModel.Instance.Globalization.GetString("MobileHasSuspended_BackupFailure"), "失败");
                            return;
                        }
                        this.BackupReduceModel.BackupModel.ZalsatoExecuteAsyn();
                    }
                    else
                    {
                        this.BackupReduceModel.SetBackupWait();

                    }
                }
                else if (e.Result == BackupModelState.BackupFinish)
                {
                    this.SetBackupAndReducePanelEnable(true);
                }

                // The debug log is written for both outcomes, after any retry has already been
                // started.
                if (e.Result == BackupModelState.BackupFinish ||
                    e.Result == BackupModelState.BackupFailure)
                {
                    BackupDebug.WriteDebugInfo("备份完成", BackupLogs);
                }

            });
        }

        void BackupReduceModel_ChangeModelState(object sender, CommonEventArgs<BackupReduceModelState> e)
        {
            this.UIThread(() =>
                {

                    switch (e.Result)
                    {
                        case BackupReduceModelState.Clear:
                            // Resets to the no-phone state. Panels are emptied, buttons disabled,
                            // and the saved device info and StateStruct discarded.
                            this.RemoveTips();
                            this.RemoveInfoTips();
                            this.RemoveWaitting();
                            this.btnBackup.BtnText = "备份/还原";

                            this.lblIn.Visible = false;
                            this.lblOut.Visible = false;

                            this.btnBackup.Enabled = false;

                            this.SetBtnOkmEnabled(false);
                            this.lblInfo.Text = "您还未连接手机？赶紧连接手机来体验一下吧！";

                            this.backupPanel.Clear();
                            this.reducePanel.Clear();

                            this.BackupMobileModelDeviceInfo = null;

                            this.btnOpenBackupDir.Visible = false;

                            this.StateStruct = new BackupStateStruct();
                            break;
                        case BackupReduceModelState.MobileConnecting:
                            this.btnBackup.BtnText = "备份/还原";
                            this.WaitingPanel.Tips = "手机正在连接，请稍候...";
                            this.WaitingPanel.SetEnable = false;

                            break;
                        case BackupReduceModelState.MobileConnected:
                            this.RemoveTips();
                            this.RemoveInfoTips();
                            this.RemoveWaitting();
                            this.reducePanel.Clear();
                            this.btnBackup.Enabled = true;

                            this.SetBtnOkmEnabled(true);
                            this.btnChangeMobile.Visible = false;

                            this.btnOpenBackupDir.Visible = false;

                            // Selections from an earlier phone are dropped. Checkboxes are cleared
                            // and the item lists of all four models emptied, so a backup click
                            // needs a fresh choice.
                            if (this.backupPanel.Items.Count > 0)
                            {
                                foreach (var item in this.backupPanel.Items)
                                {
                                    item.Value.Checked = false;
                                }
                            }

                            var model = this.BackupReduceModel.BackupModel;
                            if (model != null)
                                model.ListAll.Clear();

                            var model1 = this.BackupReduceModel.ReduceModel;
                            if (model1 != null)
                                model1.ListAll.Clear();

                            var model2 = this.BackupReduceTwoModel.BackupModel;
                            if (model2 != null)
                                model2.ListAll.Clear();

                            var model3 = this.BackupReduceTwoModel.ReduceModel;
                            if (model3 != null)
                                model3.ListAll.Clear();

                            this.lblInfo.Text = "请选择需要的内容,进行备份。";
                            this.btnBackup.BtnText = "备份/还原";


                            foreach (var item in this.backupPanel.Items)
                            {
                                item.Value.Enabled = true;
                            }

                            break;
                        case BackupReduceModelState.BackupFinish:
                            this.btnOpenBackupDir.Visible = true;
                            RemoveTips();
                            string value = "";
                            // LogErrCount leaves a trailing "、", which is trimmed here. Example:
                            // App and SMS failed gives "应用、短信、", shown as "应用、短信备份出错了…".
                            int count = this.LogErrCount(BackupLogs, ref value);
                            if (count > 0)
                            {
                                var result = MMMsg.Show(this, NoticeType.Error, value.TrimEnd('、') + "备份出错了,请您再试一次！", "错误", Zalsato.Zenvolix.Client.Window.Buttons.OKCancel, "再试一次", "取消备份");
                                // Cancel goes back through SetBackupWait; OK reruns the whole
                                // backup model.
                                if (result == DialogResult.Cancel)
                                {
                                    this.BackupReduceModel.SetBackupWait();
                                    return;
                                }
                                if (this.MobileModel == null)
                                {
                                    MMMsg.Show(this, NoticeType.Error, ZenvolixGlobalModel.Instance.Globalization.GetString("MobileHasSuspended_BackupFailure"), "失败");
                                    return;
                                }

                                var model4 = this.BackupModel;
                                if (model4 != null)
                                    model4.ZalsatoExecuteAsyn();
                            }
                            else
                            {
                                this.AddWaitting();
                                this.lblInfo.Text = "请选择需要的内容,进行备份。";
                                this.btnBackup.BtnText = "备份/还原";

                                // Keeps the backed-up phone's device info for
                                // ReduceModel_ChangeModelState. All restore items are checked but
                                // locked (OKMEnabled false).
                                this.BackupMobileModelDeviceInfo = this.MobileModel.MobileDeviceInfo;

                                foreach (var item in this.reducePanel.Items)
                                {
                                    item.Value.Checked = true;
                                    item.Value.OKMEnabled = false;
                                }
                            }

                            break;
                        case BackupReduceModelState.Backuping:
                            ShowBackupingTips("备份");
                            break;
                        case BackupReduceModelState.NewMobileConnecting:
                            this.WaitingPanel.Tips = "旧手机已断开,请接入新手机";
                            break;
                        case BackupReduceModelState.BackupWait:
                            this.RemoveTips();
                            this.RemoveWaitting();
                            // The new text routes the next btnBackup click to the restore branch.
                            this.btnBackup.BtnText = "开始还原";
                            this.lblInfo.Text = "";
                            this.btnBackup.Enabled = true;
                            foreach (var item in this.reducePanel.Items)
                            {
                                // Each restore item goes through the check handler as if ticked,
                                // and is then unlocked.
                                reducePanel_CheckChanged(item.Key, true);
                                item.Value.OKMEnabled = true;
                            }
                            break;
                        case BackupReduceModelState.Reducing:
                            ShowReducingTips();
                            break;
                        case BackupReduceModelState.ReduceWait:
                            // ReduceWait is passed straight on to SetBackupWait.
                            this.BackupReduceModel.SetBackupWait();
                            this.btnOpenBackupDir.Visible = false;
                            break;
                        case BackupReduceModelState.ReduceFinish:
                            this.btnOpenBackupDir.Visible = false;
                            this.RemoveTips();

                            BackupDebug.WriteDebugInfo("还原完成", ReduceLogs);

                            string value1 = "";
                            int count1 = this.LogErrCount(ReduceLogs, ref value1);
                            if (count1 > 0)
                            {
                                string value2 = "请您再试一次！";
                                // This tests whether the log has an entry for a file type, not
                                // whether that entry failed. If it does and no SD card is found,
                                // the SD hint replaces "请您再试一次！".
                                if (ReduceLogs.ContainsKey(OKMType.Book) ||
                                    ReduceLogs.ContainsKey(OKMType.Music) ||
                                    ReduceLogs.ContainsKey(OKMType.Picture) ||
                                    ReduceLogs.ContainsKey(OKMType.Video))
                                {
                                    if (!this.CheckExistSd(MobileModel))
                                    {
                                        value2 = "请检查您手机是否存在SD卡！";
                                    }
                                }

                                var result = MMMsg.Show(this, NoticeType.Error, value1.TrimEnd('、') + "还原出错了，" + value2, "错误", Zalsato.Zenvolix.Client.Window.Buttons.OKCancel, "再试一次", "取消还原");
                                if (result == DialogResult.Cancel)
                                {
                                    this.BackupReduceModel.SetBackupWait();
                                    return;
                                }
                                if (this.MobileModel == null)
                                {
                                    MMMsg.Show(this, NoticeType.Error, ZenvolixGlobalModel.Instance.Globalization.GetString("MobileHasSuspended_BackupFailure"), "失败");
                                    return;
                                }


                                var model5 = this.ReduceModel;
                                if (model5 != null)
                                    model5.ZalsatoExecuteAsyn();
                            }
                            else
                            {
                                // On success the restore panel is emptied and the backup items are
                                // unlocked before returning to wait.
                                this.reducePanel.Clear();
                                foreach (var item in this.backupPanel.Items)
                                {
                                    item.Value.OKMEnabled = true;
                                }
                                MMMsg.Show(this, NoticeType.Success, "还原成功！", "还原");
                                this.BackupReduceModel.SetBackupWait();

                            }
                            break;
                    }

                });
        }

        private bool CheckExistSd(IMobileModel model)
        {
            if (model == null)
                return false;
            // A null model also counts as having no card. Any size above 0.1 counts as a card.
            if (model.MobileDeviceInfo.StorageEntity.aSDSize > 0.1)
                return true;
            else
                return false;
        }

        private int LogErrCount(Dictionary<OKMType, BackupInfo> infos, ref string info)
        {
            // Counts entries marked IsFailure. info is appended to, not cleared, so callers pass
            // "". A type with no name adds a lone "、".
            int count = 0;
            foreach (var item in infos)
            {
                if (item.Value.IsFailure)
                {
                    count++;
                    info += LogItemName(item.Key) + "、";
                }
            }
            return count;
        }

        private string LogItemName(OKMType okm)
        {
            switch (okm)
            {
                case OKMType.App:
                    return "应用";
                case OKMType.Book:
                    return "书籍";
                case OKMType.Contact:
                    return "联系人";
                case OKMType.Music:
                    return "音乐";
                case OKMType.Picture:
                    return "图片";
                case OKMType.SMS:
                    return "短信";
                case OKMType.Video:
                    return "视频";
                default:
                    return "";
            }
        }


        OKMTipsPanel Tips
        {
            get
            {
                // The panel is created on first use. Setting null makes the next read create a new
                // panel.
                return _tips ?? (_tips = new OKMTipsPanel());
            }
            set { _tips = value; }
        }

        void ShowBackupingTips(String stri)
        {

            RemoveTips();

            long fileSize = 0;

            // Falls back to OKMBackupModel when BackupModel is null. With neither model, no tips
            // are shown.
            var model = BackupModel;

            if (BackupModel == null)
                model = OKMBackupModel;

            if (model == null) return;

            
            if (model.ListAll.Contains(BookModel))
            {
                foreach (var item in this.MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs)
                {
                    fileSize += item.size;
                }
            }
            if (model.ListAll.Contains(PictureModel))
            {
                foreach (var item in this.MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs)
                {
                    fileSize += item.size;
                }
            }
            if (model.ListAll.Contains(MusicModel))
            {
                foreach (var item in this.MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs)
                {
                    fileSize += item.size;
                }
            }
            if (model.ListAll.Contains(MovieModel))
            {
                foreach (var item in this.MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs)
                {
                    fileSize += item.size;
                }
            }

            // Whole MB only: 1.5 MB gives 1, and under 1 MB adds nothing to the estimate. The
            // "0.00" format then always prints .00.
            long nMB = fileSize / 1024 / 1024;

            int expectTime = 0;
            int smsCount = 0, contactCount = 0, appCount = 0;
            if (this.MobileModel.SMSInitModel.SMSCount > 0 && model.ListAll.Contains(SMSModel))
            {
                expectTime += this.MobileModel.SMSInitModel.SMSCount;
                smsCount = this.MobileModel.SMSInitModel.SMSCount;
            }
            if (this.MobileModel.ContactInitModel.ContactCount > 0 && model.ListAll.Contains(ContactModel))
            {
                expectTime += this.MobileModel.ContactInitModel.ContactCount;
                contactCount = this.MobileModel.ContactInitModel.ContactCount;
            }
            if (this.MobileModel.MobileDeviceInfo.MyAppInfo.ItemCount > 0 && model.ListAll.Contains(AppModel))
            {
                // Weights are 1 per SMS and per contact, 30 per app and 10 per MB. The total is
                // divided by 60 to give minutes.
                expectTime += this.MobileModel.MobileDeviceInfo.MyAppInfo.ItemCount * 30;

                appCount = this.MobileModel.MobileDeviceInfo.MyAppInfo.ItemCount;
            }
            if (nMB > 0)
            {
                expectTime += (int)nMB * 10;
            }

            String strExcet = "";
            // Example: 200 SMS, 100 contacts, 10 apps and 250 MB give 200+100+300+2500 = 3100,
            // floor(3100/60) = 51, shown as "51分". Totals of 60 or less show "1分".
            if (expectTime > 60)
            {
                strExcet = System.Math.Floor(expectTime * 1d / 60d) + "分";
            }
            else
            {
                strExcet = "1分";
            }
            // stri is spliced into both lines. "备份" gives "您备份的内容：…" and "备份过程中,请勿拔出手机...".
            string s = string.Format("您" + stri + "的内容：短信{0}个,联系人{1}个,应用{2}个,其它内容共{3}兆,预计用时{4},请您耐心等待！", smsCount, contactCount, appCount, nMB.ToString("0.00"), strExcet);
            AddTips(s, (stri + "过程中,请勿拔出手机..."));
        }
    }
}
