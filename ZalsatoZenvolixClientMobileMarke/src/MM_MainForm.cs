/*
 * Declares part of the mobile market main form, with its navigation and window buttons, page and
 * menu panels, settings and tray menus, and task and message views. It also holds public and
 * private flags for connection, default-page, tray-tooltip and exit state. When the form is
 * disposed, it releases its components container before the base form cleans up.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.Window.Controls;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;
using ContextMenu = Zalsato.Zenvolix.Client.Window.MMNewUIControl.ContextMenu;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    [ComVisible(true)]
    public partial class MM_MainForm : MainFormBase , ITaskShowMessageView
    {
        /// <summary>
        /// Holds components registered with the form, and Dispose releases them; it may stay null,
        /// which Dispose checks before using it.
        /// </summary>
        private IContainer components;
        private ButtonBase btnDefault;
        private PanelBasePanel panelMenu;
        private ButtonBase btnMobileManager;
        private ButtonBase btnProvincesPrefecture;
        private ButtonBase btnAppCenter;
        private ButtonBase btnHot;
        private ButtonBase btnMusic;
        private ButtonBase btnRead;
        private ButtonBase btnAnime;
        private ButtonBase btnVideo;
        private ButtonBase btnMax;
        private ButtonBase btnMin;
        private ButtonBase btnSet;
        private Label lblUserName;

        private PanelBasePanel panelPagesMain;
        private PageDefault pageDefault1;
        private ButtonBase btnMobileConn;
        private ContextMenu cmenuConn;
        private PageMobileManager pageMobileManager1;


        private ContextMenuStrip cmenuSetting;
        private ToolStripMenuItemEx 设置ToolStripMenuItem;
        private ToolStripMenuItemEx 修改密码toolStripMenuItem;
        private ToolStripMenuItemEx 切换账号ToolStripMenuItem;
        private ToolStripMenuItemEx 检查更新ToolStripMenuItem;
        private ToolStripMenuItemEx 版本新特性ToolStripMenuItem;
        private ToolStripMenuItemEx 后台管理系统ToolStripMenuItem;
        private ToolStripMenuItemEx 异常上报ToolStripMenuItem;
        private ButtonBase btnRwManage;
        private ButtonBase btnClose;
        
        private TaskDoingControl taskDoingControl1;
        private WebBrowser webBrowser1;
        /// <summary>
        /// Public and with no initializer, so it starts false and other code can read or set it
        /// directly.
        /// </summary>
        public bool TaskManagerIsShow;

        /// <summary>
        /// Starts false until code elsewhere marks the connection as finished.
        /// </summary>
        public bool IsConnectionCompleted = false;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip notifyContextMenu;
        private ToolStripMenuItemEx menuItemExit;
        private OfflinePanel offlinePanel1;
        public bool IsClickDefault = false;

        private TaskDoingControl taskDoingImg;

        private Button btnTest;
        private Button btnTestBackupSMS;
        private Button btnTestMsg;
        private bool _hasShowCompeting = false;
        private OffPackagePage offPackagePage1;
        private OffPackagePage offPackagePage2;
        private ToolTip toolTip1;
        private PictureBox picIMEIChild;
        private PanelBasePanel picIMEI;
        private Button btnTestConnState;

        // 提示框
        private MMMsgBox mmMsgBox;

        private PanelWithArrow PanelUserInfo;

        private Rectangle _lblUserRect;

        /// <summary>
        /// Has no access modifier, so it is private, and it starts false.
        /// </summary>
        bool ExitByUser = false;

        private Label lblOffline;

        /// <summary>
        /// On the disposing path, the container is released first and the base class then frees its
        /// own resources. When called with disposing false, only the base call runs, because
        /// managed objects must not be touched there.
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
        /// Protected so derived forms can read and change it, and it starts false.
        /// </summary>
        protected bool tooltipShown = false;///是否显示气泡的可用性提示
    }
}
