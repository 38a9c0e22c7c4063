/*
 * A 620×420 connection panel holds a title strip with minimize and close buttons, two pages
 * stacked at one spot, and a message label covering the same area. Every SetState overload ends in
 * the two-argument one. It stores the state and text, passes a normalized state to both pages, and
 * shows the label only when the state belongs to neither page. Minimize and close clicks are
 * forwarded as events, and a mouse-down on the title is raised again as this control's own
 * mouse-down.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel
{
    /// <summary>
    /// 连接窗体的连接面板：标题栏（最小化、关闭），按连接状态显示连接页、驱动页或一行提示
    /// </summary>
    public class MobileConnNormal : UserControlBase
    {
        /// <summary>
        /// 驱动安装的状态
        /// </summary>
        public enum State
        {
            /// <summary>无驱动安装：连接中</summary>
            Null,
            /// <summary>正在安装驱动</summary>
            InstallDrive,
            /// <summary>驱动安装失败</summary>
            InstallDriveFailure
        }

        /// <summary>
        /// Default text per state; any state not listed falls back to the text chosen in
        /// SetState(MobileConnState).
        /// </summary>
        private static readonly Dictionary<MobileConnState, string> Messages = new Dictionary<MobileConnState, string>
        {
            { MobileConnState.Connecting, "已识别到您的手机,正在连接中,请稍候..." },
            { MobileConnState.StartingMonitor, "驱动已安装，正在启动手机连接服务，请稍候..." },
            { MobileConnState.NeedPhoneAuthorize, "请在手机上允许USB调试，授权这台电脑连接手机。" },
            { MobileConnState.ADBConnectFailReconnect, "手机连接失败，请重新插拔手机数据线。" },
            { MobileConnState.NeedInsertDevices, "请用USB数据线连接手机。" },
            { MobileConnState.Connected, "手机已连接。" }
        };

        private Label lblTitle;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnMin;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private ConnPage1_Conning connPage1;
        private ConnPage2_InstallDrive connPage2;
        private Label lblMsg;

        /// <summary>
        /// 创建面板，显示“未连接手机”
        /// </summary>
        public MobileConnNormal()
        {
            this.InitializeComponent();
            // Null is not in the message table and is none of the page states, so the panel starts
            // with the fallback text and the label visible.
            this.SetState(MobileConnState.Null);
        }

        /// <summary>
        /// 点击了最小化
        /// </summary>
        public event EventHandler MinClicked;

        /// <summary>
        /// 点击了关闭
        /// </summary>
        public event EventHandler CloseClicked;

        /// <summary>
        /// 当前的连接状态
        /// </summary>
        public MobileConnState ConnState { get; set; }

        /// <summary>
        /// 提示文字
        /// </summary>
        public string Msg
        {
            get { return lblMsg.Text; }
            set { lblMsg.Text = value; }
        }

        /// <summary>
        /// 按驱动安装的状态显示
        /// </summary>
        public void SetState(State state)
        {
            // InstallDrive becomes InstallingDrive, InstallDriveFailure becomes
            // InstalledDrive_Failed, and Null becomes Connecting.
            this.SetState(state == State.InstallDrive ? MobileConnState.InstallingDrive
                : state == State.InstallDriveFailure ? MobileConnState.InstalledDrive_Failed
                : MobileConnState.Connecting);
        }

        /// <summary>
        /// 按连接状态显示，提示取该状态的默认文字
        /// </summary>
        public void SetState(MobileConnState state)
        {
            string message;
            this.SetState(state, Messages.TryGetValue(state, out message) ? message : "未连接手机。");
        }

        /// <summary>
        /// 按连接状态显示，提示为 message：连接中、有同类软件、安装驱动显示连接页，驱动安装失败
        /// 显示驱动页，其他状态显示提示
        /// </summary>
        public void SetState(MobileConnState state, string message)
        {
            this.ConnState = state;
            this.Msg = message;
            // DriverInstalling and DriverInstalledFailure reach the pages as InstallingDrive and
            // InstalledDrive_Failed, so both spellings behave alike; ConnState keeps the unmapped
            // value.
            MobileConnState pageState = state == MobileConnState.DriverInstalling ? MobileConnState.InstallingDrive
                : state == MobileConnState.DriverInstalledFailure ? MobileConnState.InstalledDrive_Failed
                : state;
            connPage1.SetInfo(pageState);
            connPage2.SetInfo(pageState);
            // The label shows for every other state, for example Connected or NeedInsertDevices,
            // and it sits over the same area as the pages.
            lblMsg.Visible = pageState != MobileConnState.Connecting && pageState != MobileConnState.HaveSameSoftware
                && pageState != MobileConnState.InstallingDrive && pageState != MobileConnState.InstalledDrive_Failed;
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            if (MinClicked != null)
                MinClicked(this, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (CloseClicked != null)
                CloseClicked(this, e);
        }

        /// <summary>
        /// A parent that handles this control's MouseDown also gets presses on the title, which
        /// covers the top 40 pixels.
        /// </summary>
        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnMin = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.connPage1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.ConnPage1_Conning();
            this.connPage2 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.ConnPage2_InstallDrive();
            this.lblMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblTitle.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Conn_Title;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(620, 40);
            this.lblTitle.Text = "连接手机到电脑";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Top_Min;
            this.btnMin.ButtonSize = new System.Drawing.Size(22, 24);
            this.btnMin.Location = new System.Drawing.Point(571, 1);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(22, 24);
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_CloseButton;
            this.btnClose.ButtonSize = new System.Drawing.Size(22, 24);
            this.btnClose.Location = new System.Drawing.Point(596, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 24);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.connPage1.Location = new System.Drawing.Point(1, 41);
            this.connPage1.Name = "connPage1";
            this.connPage2.Location = new System.Drawing.Point(1, 41);
            this.connPage2.Name = "connPage2";
            this.lblMsg.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.lblMsg.Location = new System.Drawing.Point(1, 41);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(618, 351);
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.connPage1);
            this.Controls.Add(this.connPage2);
            this.Controls.Add(this.lblMsg);
            this.Name = "MobileConnNormal";
            this.Size = new System.Drawing.Size(620, 420);
            this.ResumeLayout(false);
        }
    }
}
