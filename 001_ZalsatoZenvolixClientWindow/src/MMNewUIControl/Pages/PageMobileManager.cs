using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTreeViewFolder;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages
{
    /// <summary>
    /// 手机管理：左边是功能菜单，右边是选中的功能页；功能页在第一次选中时创建
    /// </summary>
    public class PageMobileManager : UserControl
    {
        private readonly Panel _panelMenu = new Panel { Dock = DockStyle.Left, Width = 180, BackColor = Color.FromArgb(247, 247, 247) };
        private readonly Panel _panelPage = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
        private readonly Dictionary<string, Func<Control>> _pageFactories = new Dictionary<string, Func<Control>>();
        private readonly Dictionary<string, Control> _pages = new Dictionary<string, Control>();
        private readonly MenuItemManagerUIModel _menu = new MenuItemManagerUIModel();

        /// <summary>
        /// Initializes a new instance of the <see cref="PageMobileManager"/> class.
        /// </summary>
        public PageMobileManager()
        {
            Controls.Add(_panelPage);
            Controls.Add(_panelMenu);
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
            });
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
            _pageFactories["病毒查杀"] = () => new AntivirusPage2_Scanner();
            _pageFactories["一键搬家"] = () => new OKM();
            _pageFactories["彩云备份"] = () => new CaiyunBackupReduce();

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
                MMTreeViewItem item = new MMTreeViewItem { Width = _panelMenu.Width, Location = new Point(0, top) };
                item.SetMenuItem(root);
                item.Height = root.Expansion && root.ListChildUIModel != null ? 40 + root.ListChildUIModel.Count * 40 : 40;
                _panelMenu.Controls.Add(item);
                item.PrevMenuItem = previous;
                if (previous != null)
                {
                    previous.NextMenuItem = item;
                }
                previous = item;
                top = item.Bottom;
                root.Click += (sender, args) => ShowPage(args.Result.MenuText);
            }
            _menu.LastItem = previous;
            Goto("我的手机");
        }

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
            _menu.ClickOne(name);
            ShowPage(name);
        }

        private void ShowPage(string name)
        {
            Func<Control> factory;
            if (!_pageFactories.TryGetValue(name, out factory))
            {
                return;
            }
            Control page;
            if (!_pages.TryGetValue(name, out page))
            {
                page = factory();
                page.Dock = DockStyle.Fill;
                // 先隐藏着建立窗口：页面在加载时开始工作，其结果要回到这个线程
                page.Visible = false;
                IntPtr handle = page.Handle;
                _panelPage.Controls.Add(page);
                _pages[name] = page;
            }
            foreach (Control child in _panelPage.Controls)
            {
                child.Visible = child == page;
            }
            _menu.OnClick(new CommonEventArgs<MenuItemModel>(Find(name)));
        }

        private MenuItemModel Find(string name)
        {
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
