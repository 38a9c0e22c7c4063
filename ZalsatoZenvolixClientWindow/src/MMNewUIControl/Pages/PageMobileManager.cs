/*
 * Mobile management view with a 180-pixel menu docked left and a page area filling the rest. Init
 * registers a factory per function name, builds four menu groups as a chain of tree items, and
 * creates three tool pages early. It then subscribes to virus scan state and shows the phone page.
 * GetPage makes each function page on first use and keeps it in _pages, inside _panelPage.
 * ShowPage shows one of those pages, or the scan result label, and hides the rest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTreeViewFolder;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages
{
    /// <summary>
    /// 手机管理：左边是功能菜单，右边是选中的功能页。功能页在第一次选中时创建；只从手机的改变事件
    /// 得知手机的几页在 Init 时创建
    /// </summary>
    public class PageMobileManager : UserControl
    {
        private readonly Panel _panelMenu = new Panel { Dock = DockStyle.Left, Width = 180, AutoScroll = true, BackColor = Color.FromArgb(247, 247, 247) };
        private readonly Panel _panelPage = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
        /// <summary>
        /// Keys are menu texts, and every key also appears in the menu built by Init, so Find has a
        /// match for each page shown.
        /// </summary>
        private readonly Dictionary<string, Func<Control>> _pageFactories = new Dictionary<string, Func<Control>>();
        /// <summary>
        /// Pages already built, under the same keys; each page is created at most once.
        /// </summary>
        private readonly Dictionary<string, Control> _pages = new Dictionary<string, Control>();
        private readonly MenuItemManagerUIModel _menu = new MenuItemManagerUIModel();
        /// <summary>
        /// Shares _panelPage with the function pages. It takes the scan page's place when there is
        /// no phone or when a scan result is shown.
        /// </summary>
        private readonly Label _lblVirusScanResult = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("宋体", 18F, FontStyle.Bold), Visible = false };

        /// <summary>
        /// Initializes a new instance of the <see cref="PageMobileManager"/> class.
        /// </summary>
        public PageMobileManager()
        {
            Controls.Add(_panelPage);
            // The menu panel is added last, so it docks left first and the page panel fills the
            // remaining width.
            Controls.Add(_panelMenu);
            _panelPage.Controls.Add(_lblVirusScanResult);
        }

        /// <summary>
        /// 建立菜单，显示“我的手机”
        /// </summary>
        public void Init()
        {
            _pageFactories["我的手机"] = () => new MyMobileManager();
            _pageFactories["我的应用"] = () => new MobileInstallApp();
            _pageFactories["应用升级"] = () => new MobileUpgradeApp();
            _pageFactories["我的音乐"] = () => new MobileMusicManager();
            _pageFactories["应用"] = () => new LocalResourcePage("还没有下载应用", () => LocalResourceManagerModel.Instance.GetAllItem(), item =>
            {
                ResourceDownloadItem row = new ResourceDownloadItem();
                row.SetResourceItem((ResourceEntity)item);
                return row;
            });
            _pageFactories["最近导入"] = () => new LocalResourcePage("还没有导入的文件", () => LocalFileManagerModel.Instance.GetAllItem(), item =>
            {
                ResourceComputerItem row = new ResourceComputerItem();
                row.setResourceItem((LocalFileEntity)item);
                return row;
            }, true);
            _pageFactories["主题"] = () => new LocalResourcePage("还没有下载主题", () => LocalThemeManagerModel.Instance.GetAllItem(), item =>
            {
                ThemeItem row = new ThemeItem();
                row.setThemeItem((ResourceEntity)item);
                return row;
            });
            _pageFactories["音乐"] = () => new MusicDownload();
            _pageFactories["阅读"] = () => new ReadDownload();
            _pageFactories["动漫"] = () => new AnimeDownload();
            _pageFactories["内存清理"] = () => new MobileClear();
            _pageFactories["病毒查杀"] = () =>
            {
                AntivirusPage2_Scanner scanner = new AntivirusPage2_Scanner();
                // 每次打开时扫描
                scanner.VisibleChanged += (sender, args) =>
                {
                    if (scanner.Visible)
                    {
                        scanner.VirusScanApp();
                    }
                };
                return scanner;
            };
            _pageFactories["一键搬家"] = () => new OKM();
            _pageFactories["彩云备份"] = () => new CaiyunBackupReduce();

            // A Root with null is a single item without children. The others take their first
            // child as default.
            _menu.ListAll = new List<MenuItemModel>
            {
                Root("我的手机", null),
                Root("手机应用", "我的应用", "应用升级", "我的音乐"),
                Root("本地资源", "应用", "最近导入", "主题", "音乐", "阅读", "动漫"),
                Root("工具箱", "内存清理", "病毒查杀", "一键搬家", "彩云备份")
            };
            MMTreeViewItem previous = null;
            int top = 0;
            foreach (MenuItemModel root in _menu.ListAll)
            {
                // 留出竖滚动条的宽度：各组都展开时菜单比页面高
                MMTreeViewItem item = new MMTreeViewItem { Width = _panelMenu.Width - SystemInformation.VerticalScrollBarWidth, Location = new Point(0, top) };
                item.SetMenuItem(root);
                // An expanded group is 40 pixels plus 40 per child; for example, the four-child
                // toolbox group is 40 + 4 * 40 = 200. A collapsed group is 40.
                item.Height = root.Expansion && root.ListChildUIModel != null ? 40 + root.ListChildUIModel.Count * 40 : 40;
                _panelMenu.Controls.Add(item);
                // Items form a doubly linked chain in menu order, and the last one is stored on
                // the menu model.
                item.PrevMenuItem = previous;
                if (previous != null)
                {
                    previous.NextMenuItem = item;
                }
                previous = item;
                // Each item starts where the previous one ends.
                top = item.Bottom;
                // Clicking a group title such as 手机应用 reaches ShowPage, which returns at once
                // because no factory has that name.
                root.Click += (sender, args) => ShowPage(args.Result.MenuText);
            }
            _menu.LastItem = previous;
            // 这几页只从手机的改变事件得知手机，先建立它们，以便看到此后接入的手机。
            // Mono 只把窗口建在已有窗口的父控件里：先由上而下建立这里的窗口
            IntPtr window = Handle;
            // The page panel's handle is created here, after this control's, so pages created by
            // GetPage below get their handles inside it.
            window = _panelPage.Handle;
            foreach (string name in new[] { "内存清理", "一键搬家", "彩云备份" })
            {
                GetPage(name);
            }
            VirusScanPageUntity.Instance.ChangeVirusScanState += VirusScanPageUntity_ChangeVirusScanState;
            // Removing the handler on dispose stops the scan singleton from calling this page
            // afterwards.
            Disposed += (sender, args) => VirusScanPageUntity.Instance.ChangeVirusScanState -= VirusScanPageUntity_ChangeVirusScanState;
            // Goto needs the factories and menu above to be in place already.
            Goto("我的手机");
        }

        /// <summary>
        /// children must be null or hold at least one name, because Defalut takes childs[0].
        /// Root("x") with no names gets an empty array, and childs[0] then throws.
        /// </summary>
        private static MenuItemModel Root(string name, params string[] children)
        {
            MenuItemModel root;
            if (children == null)
            {
                root = new MenuItemModel(name);
            }
            else
            {
                List<MenuItemModel> childs = new List<MenuItemModel>();
                root = new MenuItemModel(name, childs);
                foreach (string child in children)
                {
                    // Children are linked to their parent; only roots are marked IsRoot.
                    childs.Add(new MenuItemModel(child) { Parent = root });
                }
                root.Defalut = childs[0];
            }
            root.IsRoot = true;
            return root;
        }

        /// <summary>
        /// 转到菜单中的功能（菜单项的文字）
        /// </summary>
        public void Goto(string name)
        {
            // Updates the menu selection before the page is shown.
            _menu.ClickOne(name);
            ShowPage(name);
        }

        /// <summary>
        /// 功能页，第一次时建立
        /// </summary>
        private Control GetPage(string name)
        {
            Control page;
            if (!_pages.TryGetValue(name, out page))
            {
                // An unknown name throws KeyNotFoundException here. ShowPage checks the key first,
                // and Init passes only registered names.
                page = _pageFactories[name]();
                page.Dock = DockStyle.Fill;
                // 先隐藏着建立窗口：页面在加载时开始工作，其结果要回到这个线程
                page.Visible = false;
                IntPtr handle = page.Handle;
                // The page is added hidden, so creating it never changes which page is on screen.
                _panelPage.Controls.Add(page);
                _pages[name] = page;
            }
            return page;
        }

        private void ShowPage(string name)
        {
            if (!_pageFactories.ContainsKey(name))
            {
                return;
            }
            Control page = GetPage(name);
            // This check runs on every show. After a phone is connected, choosing the menu again
            // shows the scanner, and its VisibleChanged handler starts a scan.
            if (page is AntivirusPage2_Scanner && MMMainModel.Instance.CurrentMobileModel == null)
            {
                // 没有手机时不扫描，在页面的位置说明
                _lblVirusScanResult.Text = "您还未连接手机？赶紧连接手机来体验一下吧！";
                page = _lblVirusScanResult;
            }
            // The label is one of these children, so it is hidden whenever a real page is shown.
            foreach (Control child in _panelPage.Controls)
            {
                child.Visible = child == page;
            }
            // For registered names Find never returns null.
            _menu.OnClick(new CommonEventArgs<MenuItemModel>(Find(name)));
        }

        /// <summary>
        /// 病毒查杀报告的状态：默认时重新扫描；扫描和清理的结果显示在页面的位置（取消扫描由页面自己显示）
        /// </summary>
        private void VirusScanPageUntity_ChangeVirusScanState(object sender, CommonEventArgs<VirusScanState> e)
        {
            Control scanner;
            // Events are ignored until the scan page exists and is visible. Once a result has
            // replaced the page with the label, later states are also ignored until the page is
            // shown again.
            if (!_pages.TryGetValue("病毒查杀", out scanner) || !scanner.Visible)
            {
                return;
            }
            switch (e.Result)
            {
                // 默认 restarts the scan and leaves the scanner on screen.
                case VirusScanState.默认:
                    ((AntivirusPage2_Scanner)scanner).VirusScanApp();
                    return;
                case VirusScanState.正常_未发现可疑应用:
                    _lblVirusScanResult.Text = "扫描完成,未发现可疑应用";
                    break;
                case VirusScanState.扫描失败:
                    _lblVirusScanResult.Text = "扫描失败,请重新扫描";
                    break;
                case VirusScanState.清除所有可疑应用_正常:
                    _lblVirusScanResult.Text = "可疑应用已全部清除";
                    break;
                // Any other state leaves the scanner as it is.
                default:
                    return;
            }
            foreach (Control child in _panelPage.Controls)
            {
                child.Visible = child == _lblVirusScanResult;
            }
        }

        private MenuItemModel Find(string name)
        {
            // Checks each root before its children and returns the first match, or null if no item
            // has this text.
            foreach (MenuItemModel root in _menu.ListAll)
            {
                if (root.MenuText == name)
                {
                    return root;
                }
                if (root.ListChildUIModel != null)
                {
                    MenuItemModel child = root.ListChildUIModel.Find(item => item.MenuText == name);
                    if (child != null)
                    {
                        return child;
                    }
                }
            }
            return null;
        }
    }
}
