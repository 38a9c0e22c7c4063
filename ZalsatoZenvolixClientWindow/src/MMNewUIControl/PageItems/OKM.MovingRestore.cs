/*
 * Part of the OKM user control that finishes a one-key move restore, sends a move statistic to the
 * sync server database, opens the local backup folder and switches the paired phone. The
 * completion handler runs its body through UIThread, re-enables the panels, posts a statistic of
 * type 2, then either announces success or offers a retry that reruns OKMReduceModel, falling back
 * to OKMSetBackupWait. BackupStateStruct carries the per-category status codes for that statistic,
 * while BackupInfo and BackupDebug record per-category timing, counts and errors written to the
 * system error log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;
using Zalsato.FrameworkBase;
using ZenvolixAddrBookModel = Zalsato.Zenvolix.Client.ZenvolixBase.Model.ZenvolixAddrBookModel;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public partial class OKM : UserControlBase
    {
        /// <summary>
        /// Called when the async restore ends; e.Exception decides between the partial-result path
        /// and the generic failure path, and the statistic status is 0 without an exception and 1
        /// with one.
        /// </summary>
        private void OKMReduceModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // Everything below changes buttons and shows dialogs, so it runs inside the UIThread
            // call.
            this.UIThread(() =>
            {
                SetBackupAndReducePanelEnable(true);
                RemoveTips();
                //手机搬家自动上传统计
                MMZebraAddKeyToMove(2, e.Exception == null ? 0 : 1, StateStruct, RMobileModel.MobileDeviceInfo,
                                    LMobileModel.MobileDeviceInfo);
                // A run without an exception can still have failed categories; their count comes
                // from ReduceLogs, and err returns through ref with any trailing '、' trimmed
                // before it is shown.
                if (e.Exception == null)
                {
                    string err = "";
                    var logErrCount = LogErrCount(ReduceLogs, ref err);
                    if (logErrCount > 0)
                    {

                        string strErr = "请您再试一次！";
                        // When a book, music, picture or video category took part, a missing SD
                        // card on the receiving phone replaces the generic retry hint.
                        if (ReduceLogs.ContainsKey(OKMType.Book) ||
                            ReduceLogs.ContainsKey(OKMType.Music) ||
                            ReduceLogs.ContainsKey(OKMType.Picture) ||
                            ReduceLogs.ContainsKey(OKMType.Video))
                        {
                            if (!CheckExistSd(BackupReduceTwoModel.Instance.ReduceMobile))
                            {
                                strErr = "请检查您手机是否存在SD卡！";
                            }
                        }
                        DialogResult result = MMMsg.Show(this, NoticeType.Error, err.TrimEnd('、') + "搬家出错了，" + strErr,"错误",
                                                         Buttons.OKCancel, "再试一次", "取消搬家");
                        // The per-category report is logged only on this partial-failure path, and
                        // only after the user has answered the dialog.
                        BackupDebug.WriteDebugInfo("一键搬家还原完成", ReduceLogs);
                        if (result == DialogResult.OK)
                        {
                            //再试一次
                            if (OKMReduceModel != null)
                            {
                                // Retry reruns the same model without resetting anything, so the
                                // panels stay enabled as set at the top.
                                OKMReduceModel.ZalsatoExecuteAsyn();
                            }
                        }
                        else
                        {
                            OKMSetBackupWait();
                        }
                    }
                    else
                    {
                        //成功
                        SetBtnOkmEnabled(true);
                        btnChangeMobile.Enabled = true;
                        // Every checkbox in okmPanel1 is cleared, so the next move starts with
                        // nothing selected.
                        foreach (var o in okmPanel1.Items)
                        {
                            o.Value.Checked = false;
                        }
                        btnBackup.Enabled = true;
                        // After success the change-mobile button is hidden even though it was just
                        // enabled.
                        btnChangeMobile.Visible = false;
                        MMMsg.Show(this, NoticeType.Success, "恭喜,您已经搬家成功！","完成", Buttons.OK, "知道了");
                    }
                }
                else
                {
                    // An exception gives only the generic message, with no category names, no SD
                    // card check and no log write.
                    DialogResult result = MMMsg.Show(this, NoticeType.Error, "搬家出错了，请您再试一次！","错误",
                                                     Buttons.OKCancel, "再试一次", "取消搬家");
                    if (result == DialogResult.OK)
                    {
                        //再试一次
                        if (OKMReduceModel != null)
                        {
                            OKMReduceModel.ZalsatoExecuteAsyn();
                        }
                    }
                    else
                    {
                        OKMSetBackupWait();
                    }
                }
            });
        }

        #region okm模块各种数据

        /// <summary>
        /// Holds one status code per category for the statistic; each starts at -1, so a category
        /// never assigned is sent as "-1".
        /// </summary>
        public class BackupStateStruct
        {
            private int _smsStatus = -1;
            private int _appStatus = -1;
            private int _addrBookStatus = -1;
            private int _bookStatus = -1;
            private int _musicStatus = -1;
            private int _picStatus = -1;
            private int _videoStatus = -1;

            public int smsStatus { get { return _smsStatus; } set { _smsStatus = value; } }
            public int appStatus { get { return _appStatus; } set { _appStatus = value; } }
            public int addrBookStatus { get { return _addrBookStatus; } set { _addrBookStatus = value; } }
            public int bookStatus { get { return _bookStatus; } set { _bookStatus = value; } }
            public int musicStatus { get { return _musicStatus; } set { _musicStatus = value; } }
            public int picStatus { get { return _picStatus; } set { _picStatus = value; } }
            public int videoStatus { get { return _videoStatus; } set { _videoStatus = value; } }
        }
        #endregion

        /// <summary>
        /// Builds one AKeyToMoveEntity with the server time to the second, the logged-in user id
        /// and every status as text, then passes it to SyncServerDB.AddItem with the offline flag.
        /// The handler passes RMobileModel as the restore device and LMobileModel as the backup
        /// device; a null device leaves its IMEI, brand and model unset.
        /// </summary>
        private void MMZebraAddKeyToMove(int type, int status, BackupStateStruct stateStruct, MobileDeviceInfo restoreInfo, MobileDeviceInfo backupInfo)
        {
            AKeyToMoveEntity statistic = new AKeyToMoveEntity
            {
                createtime = ValidateTimeModel.Instance.GetServerTime().ToString("yyyy-MM-dd HH:mm:ss"),
                type = type.ToString(),
                userid = MMApplicationModel.Instance.ZenvolixGlobalModel.LoginModel.UserEntity.Id,
                status = status.ToString(),
                smsStatus = stateStruct.smsStatus.ToString(),
                appStatus = stateStruct.appStatus.ToString(),
                addrBookStatus = stateStruct.addrBookStatus.ToString(),
                bookStatus = stateStruct.bookStatus.ToString(),
                musicStatus = stateStruct.musicStatus.ToString(),
                picStatus = stateStruct.picStatus.ToString(),
                videoStatus = stateStruct.videoStatus.ToString(),
            };
            if (restoreInfo != null)
            {
                statistic.restoreIMEI = restoreInfo.IMEI;
                statistic.restoreBrand = restoreInfo.Brand;
                statistic.restoreMode = restoreInfo.Model;
            }
            if (backupInfo != null)
            {
                statistic.backupIMEI = backupInfo.IMEI;
                statistic.backupBrand = backupInfo.Brand;
                statistic.backupMode = backupInfo.Model;
            }

            ZenvolixGlobalModel.Instance.SyncServerDB.AddItem(statistic, ZenvolixGlobalModel.Instance.IsOffline);
        }

        /// <summary>
        /// Opens Explorer on the Backuptemp folder under the current directory, and does nothing
        /// when that folder does not exist.
        /// </summary>
        private void btnOpenBackupDir_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var path = ZalsatoGlobalModel.Instance.CurrentDirectory + "\\Backuptemp";
            if (Directory.Exists(path))
            {
                System.Diagnostics.Process.Start("explorer.exe", path);
            }
        }

        /// <summary>
        /// Explicit values fix OneMobile, TwoMobile and Null at 0, 1 and 2.
        /// </summary>
        public enum Mode
        {
            OneMobile = 0,
            TwoMobile = 1,
            Null = 2,
        }

        private void btnChangeMobile_Click(object sender, EventArgs e)
        {
            // Switching happens only with more than one device in MobileManagerModel; with one or
            // none the click does nothing.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount > 1)
            {
                this.BackupReduceTwoModel.ChangeMobile();
            }
        }
    }

    #region Debug
    public class BackupDebug
    {
        /// <summary>
        /// 输出备份或还原的消息到日志
        /// </summary>
        /// <param name="info">信息</param>
        /// <param name="backupInfos">备份或还原情况</param>
        public static void WriteDebugInfo(string info, Dictionary<OKMType, BackupInfo> backupInfos)
        {
            // Writes one log entry per category, made of a newline, the info text, a newline and
            // that BackupInfo's ToString report; an empty dictionary writes nothing.
            foreach (var backupInfo in backupInfos)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteSysErrorLog("BackupDebug", "\n" + info + "\n" + backupInfo.Value);
            }
        }
    }
    /// <summary>
    /// 备份或恢复的信息
    /// </summary>
    public class BackupInfo
    {
        /// <summary>
        /// 备份开始时间
        /// </summary>
        public DateTime BackupStartTime { get; set; }
        /// <summary>
        /// 备份结束时间
        /// </summary>
        public DateTime BackupEndTime { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string BackupName { get; set; }
        /// <summary>
        /// 备份项总个数
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 备份成功个数
        /// </summary>
        public int SuccessCount { get; set; }
        /// <summary>
        /// 备份失败个数
        /// </summary>
        public int FailureCount { get; set; }
        /// <summary>
        /// 备份失败的错误
        /// </summary>
        public List<string> ErrorLog { get; set; }
        /// <summary>
        /// 项目标识
        /// </summary>
        public string Id { get; set; }

        public BackupInfo()
        {
            // The Id is the creation time's minutes, seconds and milliseconds, so 12:34:56.789
            // gives "3456789" and the same value comes round again each hour.
            Id = DateTime.Now.ToString("mmssfff");
            // ErrorLog starts as an empty list, which lets ToString read its Count without a null
            // check.
            ErrorLog = new List<string>();
        }

        public bool IsFailure { get; set; }

        public override string ToString()
        {
            StringBuilder sb=new StringBuilder();
            sb.AppendLine("项目名称：" + BackupName);
            sb.AppendLine("项目标识：" + Id);
            sb.AppendLine("开始时间：" + BackupStartTime.ToString("HH:mm:ss.fff"));
            sb.AppendLine("结束时间：" + BackupEndTime.ToString("HH:mm:ss.fff"));
            // The duration is printed in fractional minutes, so a 90-second run shows 1.5分.
            sb.AppendLine("总共时间：" + (BackupEndTime-BackupStartTime).TotalMinutes+"分");
            sb.AppendLine("成功个数：" + SuccessCount);
            sb.AppendLine("失败个数：" + FailureCount);
            // The error block with its separator lines appears only when at least one error was
            // recorded.
            if(ErrorLog.Count>0)
            {
                sb.AppendLine("=-=-=-=-=-=-=-=-错误信息-=-=-=-=-=-=-=-=");
                foreach (var e in ErrorLog)
                {
                    sb.AppendLine(e);
                }
                sb.AppendLine("=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=");
            }
            // The verdict comes from IsFailure alone, not from FailureCount or the error list.
            sb.AppendLine("结果判定：" + (IsFailure ? "失败" : "成功"));
            return sb.ToString();
        }
    }
    #endregion
}
