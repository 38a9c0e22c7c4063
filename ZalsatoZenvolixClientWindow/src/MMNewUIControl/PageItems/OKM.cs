/*
 * Part of a WinForms user control that shows two phone areas side by side, a backup side on the
 * left and a restore side on the right, with a connection hint in between and buttons along the
 * bottom. InitializeComponent builds and places the controls and hooks up click, link and
 * CheckChanged handlers. Helper methods record per-category results in dictionaries keyed by
 * OKMType, each holding a BackupInfo with counts, a failure flag, error messages and start and end
 * times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public partial class OKM : UserControlBase
    {
        #region 设计器

        private System.ComponentModel.IContainer components;
        private PanelBasePanel panelBackup;
        private PanelBasePanel panelReduce;
        private System.Windows.Forms.PictureBox picConn;
        private ButtonBase btnBackup;
        private ButtonBase btnOKM;
        /// <summary>
        /// Each phone area holds two OKMPanels at the same location and size. The second one starts
        /// hidden and covers the first when shown.
        /// </summary>
        private OKMPanel backupPanel;
        private OKMPanel reducePanel;
        private PanelBasePanel PanelBackupTop;
        private System.Windows.Forms.PictureBox LPicPhone;
        private System.Windows.Forms.Label lblBackupMobileName;
        private PanelBasePanel PanelReduceTop;
        private System.Windows.Forms.Label lblReduceMobileName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblInfo;
        private OKMPanel okmPanel2;
        private OKMPanel okmPanel1;
        private ButtonBase btnChangeMobile;
        private System.Windows.Forms.LinkLabel btnOpenBackupDir;
        private System.Windows.Forms.Label lblOut;
        private System.Windows.Forms.Label lblIn;

        /// <summary>
        /// Disposes the component container only when called with disposing true and the container
        /// exists, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on each container while properties are set and resumed at the end,
        /// so layout runs once rather than after every change. The top name strips, the
        /// change-phone button and the folder link start hidden, and both action buttons start
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelBackupTop = new PanelBasePanel();
            this.lblOut = new System.Windows.Forms.Label();
            this.lblBackupMobileName = new System.Windows.Forms.Label();
            this.LPicPhone = new System.Windows.Forms.PictureBox();
            this.PanelReduceTop = new PanelBasePanel();
            this.lblIn = new System.Windows.Forms.Label();
            this.lblReduceMobileName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnChangeMobile = new ButtonBase();
            this.btnOKM = new ButtonBase();
            this.btnBackup = new ButtonBase();
            this.picConn = new System.Windows.Forms.PictureBox();
            this.panelReduce = new PanelBasePanel();
            this.okmPanel2 = new OKMPanel();
            this.reducePanel = new OKMPanel();
            this.panelBackup = new PanelBasePanel();
            this.okmPanel1 = new OKMPanel();
            this.backupPanel = new OKMPanel();
            this.btnOpenBackupDir = new System.Windows.Forms.LinkLabel();
            this.PanelBackupTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LPicPhone)).BeginInit();
            this.PanelReduceTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConn)).BeginInit();
            this.panelReduce.SuspendLayout();
            this.panelBackup.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBackupTop
            // 
            this.PanelBackupTop.ChildMidleCenterPanel = null;
            this.PanelBackupTop.Controls.Add(this.lblOut);
            this.PanelBackupTop.Controls.Add(this.lblBackupMobileName);
            this.PanelBackupTop.Controls.Add(this.LPicPhone);
            this.PanelBackupTop.Location = new System.Drawing.Point(26, 60);
            this.PanelBackupTop.Name = "PanelBackupTop";
            this.PanelBackupTop.Size = new System.Drawing.Size(241, 47);
            this.PanelBackupTop.TabIndex = 7;
            this.PanelBackupTop.Visible = false;
            // 
            // lblOut
            // 
            this.lblOut.AutoSize = true;
            this.lblOut.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblOut.ForeColor = System.Drawing.Color.FromArgb(129, 129, 129);
            this.lblOut.Location = new System.Drawing.Point(204, 19);
            this.lblOut.Name = "lblOut";
            this.lblOut.Size = new System.Drawing.Size(37, 14);
            this.lblOut.TabIndex = 9;
            this.lblOut.Text = "导出";
            this.lblOut.Visible = false;
            // 
            // lblBackupMobileName
            // 
            this.lblBackupMobileName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblBackupMobileName.ForeColor = System.Drawing.Color.FromArgb(129, 129, 129);
            this.lblBackupMobileName.Location = new System.Drawing.Point(30, 17);
            this.lblBackupMobileName.Name = "lblBackupMobileName";
            this.lblBackupMobileName.Size = new System.Drawing.Size(172, 18);
            this.lblBackupMobileName.TabIndex = 8;
            this.lblBackupMobileName.Text = "手机名称";
            // 
            // LPicPhone
            // 
            this.LPicPhone.Image = Resources.Png_OKM_LittlePhone;
            this.LPicPhone.Location = new System.Drawing.Point(7, 14);
            this.LPicPhone.Name = "LPicPhone";
            this.LPicPhone.Size = new System.Drawing.Size(18, 24);
            this.LPicPhone.TabIndex = 8;
            this.LPicPhone.TabStop = false;
            // 
            // PanelReduceTop
            // 
            this.PanelReduceTop.ChildMidleCenterPanel = null;
            this.PanelReduceTop.Controls.Add(this.lblIn);
            this.PanelReduceTop.Controls.Add(this.lblReduceMobileName);
            this.PanelReduceTop.Controls.Add(this.pictureBox1);
            this.PanelReduceTop.Location = new System.Drawing.Point(608, 60);
            this.PanelReduceTop.Name = "PanelReduceTop";
            this.PanelReduceTop.Size = new System.Drawing.Size(202, 47);
            this.PanelReduceTop.TabIndex = 9;
            this.PanelReduceTop.Visible = false;
            // 
            // lblIn
            // 
            this.lblIn.AutoSize = true;
            this.lblIn.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblIn.ForeColor = System.Drawing.Color.FromArgb(129, 129, 129);
            this.lblIn.Location = new System.Drawing.Point(165, 19);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(37, 14);
            this.lblIn.TabIndex = 10;
            this.lblIn.Text = "导入";
            this.lblIn.Visible = false;
            // 
            // lblReduceMobileName
            // 
            this.lblReduceMobileName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblReduceMobileName.ForeColor = System.Drawing.Color.FromArgb(129, 129, 129);
            this.lblReduceMobileName.Location = new System.Drawing.Point(30, 17);
            this.lblReduceMobileName.Name = "lblReduceMobileName";
            this.lblReduceMobileName.Size = new System.Drawing.Size(135, 18);
            this.lblReduceMobileName.TabIndex = 8;
            this.lblReduceMobileName.Text = "手机名称";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Png_OKM_LittlePhone;
            this.pictureBox1.Location = new System.Drawing.Point(7, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 24);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(255, 132, 0);
            this.lblInfo.Location = new System.Drawing.Point(234, 298);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(349, 52);
            this.lblInfo.TabIndex = 10;
            this.lblInfo.Text = "您还未连接手机？赶紧连接手机来体验一下吧！";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnChangeMobile
            // 
            this.btnChangeMobile.BackColor = System.Drawing.Color.Transparent;
            this.btnChangeMobile.Background = Resources.Png_OKM_ChangeMobile_100_28;
            this.btnChangeMobile.BtnText = null;
            this.btnChangeMobile.ButtonSize = new System.Drawing.Size(100, 28);
            this.btnChangeMobile.EButtonStyle = EButtonStyle.Normal;
            this.btnChangeMobile.IsMutex = false;
            this.btnChangeMobile.IsOpenSelected = false;
            this.btnChangeMobile.IsRadioButton = false;
            this.btnChangeMobile.IsText = false;
            this.btnChangeMobile.Location = new System.Drawing.Point(358, 362);
            this.btnChangeMobile.Name = "btnChangeMobile";
            this.btnChangeMobile.OffSetX = 1;
            this.btnChangeMobile.OffSetY = 0;
            this.btnChangeMobile.Selected = false;
            this.btnChangeMobile.Size = new System.Drawing.Size(100, 28);
            this.btnChangeMobile.TabIndex = 11;
            this.btnChangeMobile.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnChangeMobile.TextMaxWidth = 0;
            this.btnChangeMobile.Visible = false;
            this.btnChangeMobile.Click += new System.EventHandler(this.btnChangeMobile_Click);
            // 
            // btnOKM
            // 
            this.btnOKM.BackColor = System.Drawing.Color.Transparent;
            this.btnOKM.Background = Resources.Png_OKM_BtnBase_130_38;
            this.btnOKM.BtnText = "双机搬家";
            this.btnOKM.ButtonSize = new System.Drawing.Size(130, 38);
            this.btnOKM.EButtonStyle = EButtonStyle.Normal;
            this.btnOKM.Enabled = false;
            this.btnOKM.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOKM.ForeColor = System.Drawing.Color.White;
            this.btnOKM.IsMutex = false;
            this.btnOKM.IsOpenSelected = false;
            this.btnOKM.IsRadioButton = false;
            this.btnOKM.IsText = true;
            this.btnOKM.Location = new System.Drawing.Point(419, 527);
            this.btnOKM.Name = "btnOKM";
            this.btnOKM.OffSetX = 0;
            this.btnOKM.OffSetY = 2;
            this.btnOKM.Selected = false;
            this.btnOKM.Size = new System.Drawing.Size(130, 38);
            this.btnOKM.TabIndex = 5;
            this.btnOKM.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOKM.TextMaxWidth = 0;
            this.btnOKM.Click += new System.EventHandler(this.btnOKM_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnBackup.Background = Resources.Png_OKM_BtnBase_130_38;
            this.btnBackup.BtnText = "备份/还原";
            this.btnBackup.ButtonSize = new System.Drawing.Size(130, 38);
            this.btnBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackup.EButtonStyle = EButtonStyle.Normal;
            this.btnBackup.Enabled = false;
            this.btnBackup.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBackup.ForeColor = System.Drawing.Color.White;
            this.btnBackup.IsMutex = false;
            this.btnBackup.IsOpenSelected = false;
            this.btnBackup.IsRadioButton = false;
            this.btnBackup.IsText = true;
            this.btnBackup.Location = new System.Drawing.Point(269, 527);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.OffSetX = 0;
            this.btnBackup.OffSetY = 2;
            this.btnBackup.Selected = false;
            this.btnBackup.Size = new System.Drawing.Size(130, 38);
            this.btnBackup.TabIndex = 4;
            this.btnBackup.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnBackup.TextMaxWidth = 0;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // picConn
            // 
            this.picConn.BackgroundImage = Resources.Png_OKM_NoConn;
            this.picConn.Location = new System.Drawing.Point(255, 223);
            this.picConn.Name = "picConn";
            this.picConn.Size = new System.Drawing.Size(306, 80);
            this.picConn.TabIndex = 3;
            this.picConn.TabStop = false;
            // 
            // panelReduce
            // 
            this.panelReduce.BackgroundImage = Resources.Png_MobileManager_Phone2;
            this.panelReduce.ChildMidleCenterPanel = null;
            this.panelReduce.Controls.Add(this.okmPanel2);
            this.panelReduce.Controls.Add(this.reducePanel);
            this.panelReduce.Location = new System.Drawing.Point(589, 100);
            this.panelReduce.Name = "panelReduce";
            this.panelReduce.Size = new System.Drawing.Size(221, 409);
            this.panelReduce.TabIndex = 2;
            // 
            // okmPanel2
            // 
            this.okmPanel2.BackColor = System.Drawing.Color.FromArgb(58, 68, 72);
            this.okmPanel2.Font = new System.Drawing.Font("Arial", 9F);
            this.okmPanel2.ForeColor = System.Drawing.Color.FromArgb(152, 201, 255);
            this.okmPanel2.Location = new System.Drawing.Point(24, 47);
            this.okmPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.okmPanel2.Name = "okmPanel2";
            this.okmPanel2.Size = new System.Drawing.Size(174, 309);
            this.okmPanel2.TabIndex = 11;
            this.okmPanel2.Visible = false;
            // 
            // reducePanel
            // 
            this.reducePanel.BackColor = System.Drawing.Color.FromArgb(58, 68, 72);
            this.reducePanel.Font = new System.Drawing.Font("Arial", 9F);
            this.reducePanel.ForeColor = System.Drawing.Color.FromArgb(152, 201, 255);
            this.reducePanel.Location = new System.Drawing.Point(24, 47);
            this.reducePanel.Margin = new System.Windows.Forms.Padding(0);
            this.reducePanel.Name = "reducePanel";
            this.reducePanel.Size = new System.Drawing.Size(174, 309);
            this.reducePanel.TabIndex = 1;
            this.reducePanel.CheckChanged += new OKMPanel.CheckChangeArgs(this.reducePanel_CheckChanged);
            // 
            // panelBackup
            // 
            this.panelBackup.BackgroundImage = Resources.Png_MobileManager_Phone;
            this.panelBackup.ChildMidleCenterPanel = null;
            this.panelBackup.Controls.Add(this.okmPanel1);
            this.panelBackup.Controls.Add(this.backupPanel);
            this.panelBackup.Location = new System.Drawing.Point(7, 100);
            this.panelBackup.Name = "panelBackup";
            this.panelBackup.Size = new System.Drawing.Size(221, 409);
            this.panelBackup.TabIndex = 1;
            // 
            // okmPanel1
            // 
            this.okmPanel1.BackColor = System.Drawing.Color.FromArgb(58, 68, 72);
            this.okmPanel1.Font = new System.Drawing.Font("Arial", 9F);
            this.okmPanel1.ForeColor = System.Drawing.Color.FromArgb(123, 123, 123);
            this.okmPanel1.Location = new System.Drawing.Point(23, 44);
            this.okmPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.okmPanel1.Name = "okmPanel1";
            this.okmPanel1.Size = new System.Drawing.Size(174, 309);
            this.okmPanel1.TabIndex = 1;
            this.okmPanel1.Visible = false;
            this.okmPanel1.CheckChanged += new OKMPanel.CheckChangeArgs(this.okmPanel1_CheckChanged);
            // 
            // backupPanel
            // 
            this.backupPanel.BackColor = System.Drawing.Color.FromArgb(58, 68, 72);
            this.backupPanel.Font = new System.Drawing.Font("Arial", 9F);
            this.backupPanel.ForeColor = System.Drawing.Color.FromArgb(123, 123, 123);
            this.backupPanel.Location = new System.Drawing.Point(23, 44);
            this.backupPanel.Margin = new System.Windows.Forms.Padding(0);
            this.backupPanel.Name = "backupPanel";
            this.backupPanel.Size = new System.Drawing.Size(174, 309);
            this.backupPanel.TabIndex = 0;
            this.backupPanel.CheckChanged += new OKMPanel.CheckChangeArgs(this.backupPanel_CheckChanged);
            // 
            // btnOpenBackupDir
            // 
            this.btnOpenBackupDir.AutoSize = true;
            this.btnOpenBackupDir.ForeColor = System.Drawing.Color.FromArgb(129, 129, 129);
            this.btnOpenBackupDir.LinkColor = System.Drawing.Color.FromArgb(129, 129, 129);
            this.btnOpenBackupDir.Location = new System.Drawing.Point(709, 8);
            this.btnOpenBackupDir.Name = "btnOpenBackupDir";
            this.btnOpenBackupDir.Size = new System.Drawing.Size(101, 12);
            this.btnOpenBackupDir.TabIndex = 12;
            this.btnOpenBackupDir.TabStop = true;
            this.btnOpenBackupDir.Text = "打开备份所在目录";
            this.btnOpenBackupDir.Visible = false;
            this.btnOpenBackupDir.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnOpenBackupDir_LinkClicked);
            // 
            // OKM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.Controls.Add(this.btnChangeMobile);
            this.Controls.Add(this.btnOKM);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.picConn);
            this.Controls.Add(this.panelReduce);
            this.Controls.Add(this.panelBackup);
            this.Controls.Add(this.PanelReduceTop);
            this.Controls.Add(this.PanelBackupTop);
            this.Controls.Add(this.lblInfo);
            this.Name = "OKM";
            this.Size = new System.Drawing.Size(819, 606);
            this.PanelBackupTop.ResumeLayout(false);
            this.PanelBackupTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LPicPhone)).EndInit();
            this.PanelReduceTop.ResumeLayout(false);
            this.PanelReduceTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConn)).EndInit();
            this.panelReduce.ResumeLayout(false);
            this.panelBackup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Returns a fixed label instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return "控件:一键搬家";
        }

        protected MMMobileModel MobileModel { get; set; }

        private MMMobileModel RMobileModel { get; set; }

        private MMMobileModel LMobileModel { get; set; }

        private MobileDeviceInfo BackupMobileModelDeviceInfo;
        private OKMTipsPanel _tips;

        #region 根据情况执行的共通 方法

        /// <summary>
        /// Records one backup category's result in BackupLogs, creating the entry on first use. The
        /// failure count itself is not stored here.
        /// </summary>
        private void SetBackuplogs(OKMType okm, int successCount, int failure, bool b, string infoS)
        {
            // Keeps one entry per category, so a second call for the same OKMType overwrites
            // SuccessCount instead of adding a new entry.
            if (BackupLogs.ContainsKey(okm))
            {
                BackupLogs[okm].SuccessCount = successCount;
            }
            else
            {
                BackupLogs.Add(okm, new BackupInfo { SuccessCount = successCount });
            }

            // Any failure marks the category as failed whatever b says. The error message and
            // BackupName are recorded only when failure is zero.
            if (failure > 0)
            {
                // Example: failure 2 sets IsFailure true and leaves ErrorLog and BackupName
                // untouched.
                BackupLogs[okm].IsFailure = true;
            }
            else
            {
                // Example: failure 0, b true, infoS "x" gives IsFailure true, ErrorLog gains "x",
                // and BackupName is set.
                BackupLogs[okm].IsFailure = b;

                if (b)
                {
                    // infoS is added even when it is null or empty.
                    BackupLogs[okm].ErrorLog.Add(infoS);
                }

                // okm + "" gives the enum member's name as text.
                BackupLogs[okm].BackupName = okm + "";
            }
        }

        /// <summary>
        /// Records one restore category's result in ReduceLogs, creating the entry on first use.
        /// </summary>
        private void SetReducelogs(OKMType okm, int successCount, int failure, bool b, string logS)
        {
            if (ReduceLogs.ContainsKey(okm))
            {
                ReduceLogs[okm].SuccessCount = successCount;
            }
            else
            {
                ReduceLogs.Add(okm, new BackupInfo { SuccessCount = successCount });
            }

            // Unlike backups, the failure count is stored on every call, before the failed flag is
            // worked out.
            ReduceLogs[okm].FailureCount = failure;
            if (failure > 0)
            {
                // Example: failure 1 sets FailureCount 1 and IsFailure true, and neither ErrorLog
                // nor BackupName changes.
                ReduceLogs[okm].IsFailure = true;
            }
            else
            {
                ReduceLogs[okm].IsFailure = b;

                // Null or empty messages are skipped, so b can be true with no ErrorLog entry.
                if (b && !string.IsNullOrEmpty(logS))
                {
                    ReduceLogs[okm].ErrorLog.Add(logS);
                }

                // BackupName is set only on the zero-failure path, so a category that only ever
                // fails keeps its default name.
                ReduceLogs[okm].BackupName = okm + "";
            }
        }

        /// <summary>
        /// Returns the localized message for the exception's code, or an empty string when the
        /// event carries no exception.
        /// </summary>
        private string GetErrorInfo(CommonEventArgs<bool> args)
        {
            if (args.Exception != null)
            {
                // The text comes from the global localization table, looked up by the exception's
                // code rather than by its message.
                string msg = ZenvolixGlobalModel.Instance.Globalization.GetString(args.Exception.ExceptionCode);
                return msg;
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates the entry if it is missing, then stamps local time as either the start or the
        /// end. Each call overwrites the earlier stamp for that end.
        /// </summary>
        private void SetBackupTime(Dictionary<OKMType, BackupInfo> oInfos, OKMType okm, bool isStart)
        {
            // The time helpers can create an entry before any result is logged, so later log calls
            // find it and only update its counts.
            if (!oInfos.ContainsKey(okm))
            {
                oInfos.Add(okm, new BackupInfo());
            }

            if (isStart)
            {
                oInfos[okm].BackupStartTime = DateTime.Now;
            }
            else
            {
                oInfos[okm].BackupEndTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Replaces ErrorLog rather than appending to it. The entry then shares the caller's list,
        /// so later changes to infos show up here.
        /// </summary>
        private void SetLogs(Dictionary<OKMType, BackupInfo> oInfos, OKMType okm, List<string> infos)
        {
            if (!oInfos.ContainsKey(okm))
            {
                oInfos.Add(okm, new BackupInfo());
            }

            // Any earlier ErrorLog on the entry, including messages added by the log helpers, is
            // dropped.
            oInfos[okm].ErrorLog = infos;
        }

        #endregion

        #region 还原定义变量（列表）

        /// <summary>
        /// Created along with the control, so these models are never null when first read.
        /// </summary>
        private ReduceModel OKMReduceModel = new ReduceModel();

        #endregion

        #region 备份定义变量（列表）

        BackupModel OKMBackupModel = new BackupModel();

        #endregion

        #region 备份数据  
        BackupModel BackupModel = new BackupModel();
        ReduceModel ReduceModel = new ReduceModel();
        /// <summary>
        /// These per-category models have no initializer and stay null until assigned.
        /// </summary>
        ContactModel ContactModel;
        SMSModel SMSModel;
        Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup.BookModel BookModel;
        Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup.AppModel AppModel;
        Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup.PictureModel PictureModel;
        Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup.MusicModel MusicModel;
        Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup.MovieModel MovieModel;
        #region 还原
        BackupReduceTwoModel BackupReduceTwoModel = new BackupReduceTwoModel();
        BackupReduceModel BackupReduceModel = new BackupReduceModel();

        #endregion

        #endregion

     }
}
