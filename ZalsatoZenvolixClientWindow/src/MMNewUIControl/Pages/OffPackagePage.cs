/*
 * Shows one exported offline package: its name, two menu links that each pick an advertising
 * image, and a row for each package resource found among the offline resources. Init stores the
 * package number, and SetDefault rebuilds everything from the package model. The menu links do
 * nothing until SetDefault finds a package. Both menus share one picture box, and its loads are
 * taken one at a time through _adUrl and _adLoading. The install button installs every ticked row
 * on the connected phone.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages
{
    /// <summary>
    /// 离线包页：本机导出的一个离线包（省级专区或热门包）的应用，两个菜单各有广告图，
    /// 可勾选后一键安装到手机
    /// </summary>
    public class OffPackagePage : UserControl
    {
        /// <summary>
        /// The controls use fixed positions inside the 764 by 580 size set in the constructor.
        /// </summary>
        private readonly Label _lblTitle = new Label { AutoSize = true, Location = new Point(12, 12), Font = new Font("宋体", 11F, FontStyle.Bold) };
        private readonly LinkLabel _lnkMenu1 = new LinkLabel { AutoSize = true, Location = new Point(12, 40) };
        private readonly LinkLabel _lnkMenu2 = new LinkLabel { AutoSize = true, Location = new Point(120, 40) };
        private readonly Button _btnInstall = new Button { Text = "一键安装", Location = new Point(600, 36), Size = new Size(90, 26) };
        private readonly PictureBox _picAd = new PictureBox { Location = new Point(12, 66), Size = new Size(700, 80), SizeMode = PictureBoxSizeMode.Zoom };
        private readonly FlowLayoutPanel _panelItems = new FlowLayoutPanel { Location = new Point(12, 152), Size = new Size(740, 420), AutoScroll = true };
        /// <summary>
        /// The package number given to Init, compared as a string against PackageID.
        /// </summary>
        private int _func;
        private ExportEntity _package;
        /// <summary>
        /// _adUrl holds the image most recently asked for. _adLoading is true from the start of a
        /// load until LoadCompleted.
        /// </summary>
        private string _adUrl;
        private bool _adLoading;

        /// <summary>
        /// Initializes a new instance of the <see cref="OffPackagePage"/> class.
        /// </summary>
        public OffPackagePage()
        {
            Size = new Size(764, 580);
            BackColor = Color.White;
            Controls.AddRange(new Control[] { _lblTitle, _lnkMenu1, _lnkMenu2, _btnInstall, _picAd, _panelItems });
            _lnkMenu1.LinkClicked += (sender, args) => ShowMenu(1);
            _lnkMenu2.LinkClicked += (sender, args) => ShowMenu(2);
            // Ends the current load and calls LoadAd again, which starts the latest request if it
            // differs from the image just loaded.
            _picAd.LoadCompleted += (sender, args) =>
            {
                _adLoading = false;
                LoadAd();
            };
            _btnInstall.Click += (sender, args) =>
            {
                // With no connected phone nothing is installed, even if rows are ticked.
                if (MMMainModel.Instance.CurrentMobileModel == null)
                {
                    MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                    return;
                }
                bool selected = false;
                // SetDefault adds only OffPackagePageItemChild rows, and this loop casts every
                // control in the panel to that type.
                foreach (OffPackagePageItemChild item in _panelItems.Controls)
                {
                    if (item.GetSelected())
                    {
                        selected = true;
                        // The loop keeps going after a match, so every ticked row starts its own
                        // install.
                        item.InstallResource("1");
                    }
                }
                if (!selected)
                {
                    MMMsg.Show("请选择要安装的应用");
                }
            };
        }

        /// <summary>
        /// 显示离线功能（OffFuncEnum）的包
        /// </summary>
        public void Init(int func)
        {
            _func = func;
            SetDefault();
        }

        /// <summary>
        /// 重新读取包并显示第一个菜单
        /// </summary>
        public void SetDefault()
        {
            // For example, Init(3) looks for the package whose PackageID is "3"; Find returns the
            // first match.
            _package = ExportPackageManageModel.Instance.Packages.Find(item => item.PackageID == _func.ToString());
            _panelItems.Controls.Clear();
            // Without a package only the title changes. The menu links keep their text, and
            // ShowMenu does nothing because _package stays null.
            if (_package == null)
            {
                _lblTitle.Text = "没有离线包";
                return;
            }
            _lblTitle.Text = _package.PackageName;
            _lnkMenu1.Text = _package.MenuName_1;
            _lnkMenu2.Text = _package.MenuName_2;
            List<ResourceEntity> resources = OffResourceManagerModel.Instance.GetAllItem();
            // Rows follow the order of ResourceIDs. IDs with no matching offline resource are
            // skipped.
            foreach (string id in _package.ResourceIDs)
            {
                ResourceEntity resource = resources.Find(item => item.Id == id);
                if (resource != null)
                {
                    OffPackagePageItemChild item = new OffPackagePageItemChild();
                    item.SetControl(resource, _package);
                    _panelItems.Controls.Add(item);
                }
            }
            // Every rebuild goes back to the first menu's image.
            ShowMenu(1);
        }

        private void ShowMenu(int menu)
        {
            if (_package != null)
            {
                // Any menu number other than 1 selects the second image.
                _adUrl = menu == 1 ? _package.ADImageUrl_1 : _package.ADImageUrl_2;
                LoadAd();
            }
        }

        /// <summary>
        /// 加载最近要显示的广告图：图框一次只能加载一个地址，加载中要的地址等这次加载完再加载
        /// </summary>
        private void LoadAd()
        {
            // Worked case: menu 1 starts loading URL1. Clicking menu 2 during that load only
            // records URL2. When URL1 completes, URL2 differs from ImageLocation, so URL2 is
            // loaded. An empty URL, or one already shown, starts nothing.
            if (!_adLoading && !string.IsNullOrEmpty(_adUrl) && _adUrl != _picAd.ImageLocation)
            {
                _adLoading = true;
                _picAd.ImageLocation = _adUrl;
            }
        }

        /// <summary>
        /// 包中应用的行
        /// </summary>
        public Control.ControlCollection Items
        {
            // The same collection the install button walks.
            get { return _panelItems.Controls; }
        }
    }
}
