using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;
using ContextMenu = Zalsato.Zenvolix.Client.Window.MMNewUIControl.ContextMenu;
using WindowResources = Zalsato.Zenvolix.Client.Window.Properties.Resources;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    partial class MM_MainForm
    {
        /// <summary>
        /// 菜单栏上的栏目按钮
        /// </summary>
        private ButtonBase MenuButton(string text, int index, System.EventHandler click)
        {
            ButtonBase button = new ButtonBase
            {
                BtnText = text,
                IsText = true,
                IsRadioButton = true,
                IsMutex = true,
                Background = WindowResources.Png_Btn_Base,
                ButtonSize = new Size(66, 36),
                Location = new Point(150 + index * 70, 30),
                Size = new Size(66, 36),
                BackColor = Color.Transparent,
                Name = "btnMenu" + index
            };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// 右上角的图片按钮
        /// </summary>
        private static ButtonBase TopButton(string name, Bitmap background, int right, int top, Size size)
        {
            return new ButtonBase
            {
                Name = name,
                Background = background,
                ButtonSize = size,
                Size = size,
                Location = new Point(1004 - right, top),
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                BackColor = Color.Transparent
            };
        }

        private ToolStripMenuItemEx SettingItem(string text)
        {
            ToolStripMenuItemEx item = new ToolStripMenuItemEx { Text = text };
            item.Click += toolStripMenuItem_Click;
            return item;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMenu = new PanelBasePanel();
            this.btnDefault = MenuButton("首  页", 0, btnDefault_Click);
            this.btnMobileManager = MenuButton("手机管理", 1, btnMobileManager_Click);
            this.btnProvincesPrefecture = MenuButton("省级专区", 2, btnProvincesPrefecture_Click);
            this.btnHot = MenuButton("热门必备", 3, btnHot_Click);
            this.btnAppCenter = MenuButton("应用中心", 4, btnAppCenter_Click);
            this.btnMusic = MenuButton("音  乐", 5, btnMusic_Click);
            this.btnRead = MenuButton("阅  读", 6, btnRead_Click);
            this.btnAnime = MenuButton("动  漫", 7, btnAnime_Click);
            this.btnVideo = MenuButton("视  频", 8, btnVideo_Click);
            this.btnClose = TopButton("btnClose", WindowResources.Png_CloseButton, 28, 2, new Size(24, 24));
            this.btnMax = TopButton("btnMax", WindowResources.Png_Btn_Base, 54, 2, new Size(24, 24));
            this.btnMin = TopButton("btnMin", WindowResources.Png_Top_Min, 80, 2, new Size(24, 24));
            this.btnSet = TopButton("btnSet", WindowResources.Png_Btn_Base, 106, 2, new Size(24, 24));
            this.btnRwManage = TopButton("btnRwManage", WindowResources.Png_Task_Pause_16_16, 40, 36, new Size(36, 30));
            this.btnMobileConn = TopButton("btnMobileConn", WindowResources.Png_Btn_Top_Mobile, 84, 36, new Size(40, 30));
            this.taskDoingControl1 = new TaskDoingControl();
            this.taskDoingImg = new TaskDoingControl();
            this.lblUserName = new Label();
            this.lblOffline = new Label();
            this.picIMEI = new PanelBasePanel();
            this.picIMEIChild = new PictureBox();
            this.panelPagesMain = new PanelBasePanel();
            this.pageDefault1 = new PageDefault();
            this.webBrowser1 = new WebBrowser();
            this.pageMobileManager1 = new PageMobileManager();
            this.offlinePanel1 = new OfflinePanel();
            this.offPackagePage1 = new OffPackagePage();
            this.offPackagePage2 = new OffPackagePage();
            this.cmenuConn = new ContextMenu();
            this.cmenuSetting = new ContextMenuStrip(this.components);
            this.设置ToolStripMenuItem = SettingItem("设置");
            this.修改密码toolStripMenuItem = SettingItem("修改密码");
            this.切换账号ToolStripMenuItem = SettingItem("切换账号");
            this.检查更新ToolStripMenuItem = SettingItem("检查更新");
            this.版本新特性ToolStripMenuItem = SettingItem("版本新特性");
            this.后台管理系统ToolStripMenuItem = SettingItem("后台管理系统");
            this.异常上报ToolStripMenuItem = SettingItem("异常上报");
            this.notifyIcon1 = new NotifyIcon(this.components);
            this.notifyContextMenu = new ContextMenuStrip(this.components);
            this.menuItemExit = new ToolStripMenuItemEx { Text = "退出" };
            this.toolTip1 = new ToolTip(this.components);
            this.btnTest = new Button { Text = "Test", Visible = false };
            this.btnTestBackupSMS = new Button { Text = "TestBackupSMS", Visible = false };
            this.btnTestMsg = new Button { Text = "TestMsg", Visible = false };
            this.btnTestConnState = new Button { Text = "TestConnState", Visible = false };
            this.panelMenu.SuspendLayout();
            this.panelPagesMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMenu
            // 
            this.panelMenu.BackColor = Color.FromArgb(53, 175, 255);
            this.panelMenu.Dock = DockStyle.Top;
            this.panelMenu.Size = new Size(1004, 70);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Controls.AddRange(new Control[]
            {
                this.btnDefault, this.btnMobileManager, this.btnProvincesPrefecture, this.btnHot, this.btnAppCenter,
                this.btnMusic, this.btnRead, this.btnAnime, this.btnVideo, this.btnClose, this.btnMax, this.btnMin,
                this.btnSet, this.btnRwManage, this.btnMobileConn, this.taskDoingControl1, this.taskDoingImg,
                this.lblUserName, this.lblOffline, this.picIMEI
            });
            this.panelMenu.MouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left && !this._isFullScreen)
                {
                    FormMove(this.Handle);
                }
            };
            // 
            // top buttons
            // 
            this.btnClose.Click += btnClose_Click;
            this.btnMax.Click += btnMax_Click;
            this.btnMin.Click += btnMin_Click;
            this.btnSet.Click += btnSet_Click;
            this.btnRwManage.Click += btnRwManage_Click;
            this.btnMobileConn.Click += btnMobileConn_Click;
            this.toolTip1.SetToolTip(this.btnRwManage, "任务管理");
            this.toolTip1.SetToolTip(this.btnMobileConn, "连接手机");
            // 
            // taskDoingControl1, taskDoingImg
            // 
            this.taskDoingControl1.Location = new Point(1004 - 226, 34);
            this.taskDoingControl1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.taskDoingControl1.Name = "taskDoingControl1";
            this.taskDoingControl1.Visible = false;
            this.taskDoingImg.Location = new Point(1004 - 226, 34);
            this.taskDoingImg.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.taskDoingImg.Name = "taskDoingImg";
            // 
            // lblUserName, lblOffline
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.ForeColor = Color.White;
            this.lblUserName.Location = new Point(1004 - 300, 8);
            this.lblUserName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Click += lblUserName_Click;
            this.lblUserName.MouseEnter += lblUserName_MouseEnter;
            this.lblUserName.MouseLeave += lblUserName_MouseLeave;
            this.lblOffline.AutoSize = true;
            this.lblOffline.ForeColor = Color.Yellow;
            this.lblOffline.Location = new Point(1004 - 360, 8);
            this.lblOffline.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblOffline.Name = "lblOffline";
            this.lblOffline.Text = "离线";
            this.lblOffline.Visible = false;
            // 
            // picIMEI
            // 
            this.picIMEI.BackColor = Color.Transparent;
            this.picIMEI.Location = new Point(1004 - 104, 36);
            this.picIMEI.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picIMEI.Size = new Size(18, 18);
            this.picIMEI.Name = "picIMEI";
            this.picIMEI.Controls.Add(this.picIMEIChild);
            this.picIMEI.MouseEnter += picIMEI_MouseEnter;
            this.picIMEI.MouseLeave += picIMEI_MouseLeave;
            this.picIMEIChild.Size = new Size(16, 17);
            this.picIMEIChild.Name = "picIMEIChild";
            // 
            // panelPagesMain
            // 
            this.panelPagesMain.BackColor = Color.White;
            this.panelPagesMain.Dock = DockStyle.Fill;
            this.panelPagesMain.Name = "panelPagesMain";
            this.pageDefault1.Dock = DockStyle.Fill;
            this.pageDefault1.Name = "pageDefault1";
            this.pageDefault1.Load += pageDefault1_Load;
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Visible = false;
            this.webBrowser1.DocumentCompleted += webBrowser1_DocumentCompleted;
            this.pageMobileManager1.Dock = DockStyle.Fill;
            this.pageMobileManager1.Name = "pageMobileManager1";
            this.pageMobileManager1.Visible = false;
            this.offlinePanel1.Dock = DockStyle.Fill;
            this.offlinePanel1.Name = "offlinePanel1";
            this.offlinePanel1.Visible = false;
            this.offPackagePage1.Name = "offPackagePage1";
            this.offPackagePage1.Visible = false;
            this.offPackagePage2.Name = "offPackagePage2";
            this.offPackagePage2.Visible = false;
            this.panelPagesMain.Controls.AddRange(new Control[]
            {
                this.pageDefault1, this.webBrowser1, this.pageMobileManager1, this.offlinePanel1,
                this.offPackagePage1, this.offPackagePage2
            });
            // 
            // cmenuSetting
            // 
            this.cmenuSetting.ShowImageMargin = false;
            this.cmenuSetting.Items.AddRange(new ToolStripItem[]
            {
                this.设置ToolStripMenuItem, this.修改密码toolStripMenuItem, this.切换账号ToolStripMenuItem,
                this.检查更新ToolStripMenuItem, this.版本新特性ToolStripMenuItem, this.后台管理系统ToolStripMenuItem,
                this.异常上报ToolStripMenuItem
            });
            // 
            // notifyIcon1
            // 
            this.notifyContextMenu.Items.Add(this.menuItemExit);
            this.menuItemExit.Click += menuItemExit_Click;
            this.notifyIcon1.ContextMenuStrip = this.notifyContextMenu;
            this.notifyIcon1.Icon = SystemIcons.Application;
            this.notifyIcon1.Text = "MM手机助手";
            this.notifyIcon1.MouseClick += notifyIcon1_MouseClick;
            // 
            // test buttons (kept for debugging, not shown)
            // 
            this.btnTest.Click += btnTest_Click;
            this.btnTestMsg.Click += btnTestMsg_Click;
            this.btnTestConnState.Click += btnTestConnState_Click;
            // 
            // MM_MainForm
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(1004, 720);
            this.Controls.Add(this.panelPagesMain);
            this.Controls.Add(this.panelMenu);
            this.Font = new Font("宋体", 9F);
            this.Name = "MM_MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MM手机助手";
            this.Load += MainForm_Load;
            this.Shown += MainForm_Shown;
            this.FormClosing += MainForm_FormClosing;
            this.FormClosed += MainForm_FormClosed;
            this.MouseMove += MM_MainForm_MouseMove;
            this.panelMenu.ResumeLayout(false);
            this.panelMenu.PerformLayout();
            this.panelPagesMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
