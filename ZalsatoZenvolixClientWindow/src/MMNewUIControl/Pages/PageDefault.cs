/*
 * Home page with a web browser filling the control below a 36-pixel bar. The bar holds shortcut
 * links that raise a goto event carrying the link text, and it can be hidden or shown on its own.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages
{
    /// <summary>
    /// 首页：商城的首页网页，上方有转到手机管理常用功能的快捷入口
    /// </summary>
    public class PageDefault : UserControl
    {
        private readonly Panel _panelTop = new Panel();
        private readonly string[] _gotoNames = { "我的应用", "我的音乐", "内存清理", "一键搬家" };

        /// <summary>
        /// Initializes a new instance of the <see cref="PageDefault"/> class.
        /// </summary>
        public PageDefault()
        {
            WebBrowser = new WebBrowser { Dock = DockStyle.Fill };
            _panelTop.Dock = DockStyle.Top;
            _panelTop.Height = 36;
            _panelTop.BackColor = Color.FromArgb(247, 247, 247);
            Controls.Add(WebBrowser);
            // The bar is added last, so it docks to the top first and the browser fills the rest.
            Controls.Add(_panelTop);
        }

        /// <summary>
        /// 首页的网页
        /// </summary>
        public WebBrowser WebBrowser { get; private set; }

        /// <summary>
        /// 网页的框架：不显示脚本错误、右键菜单，不接受拖放
        /// </summary>
        public void SetFrame()
        {
            WebBrowser.ScriptErrorsSuppressed = true;
            WebBrowser.IsWebBrowserContextMenuEnabled = false;
            WebBrowser.AllowWebBrowserDrop = false;
        }

        /// <summary>
        /// 快捷入口：点击转到手机管理中的功能
        /// </summary>
        public void SetClickGoto()
        {
            // Clearing first lets repeated calls rebuild the links rather than add duplicates.
            _panelTop.Controls.Clear();
            for (int i = 0; i < _gotoNames.Length; i++)
            {
                string name = _gotoNames[i];
                // Links sit 90 pixels apart, at x = 12, 102, 192 and 282.
                LinkLabel link = new LinkLabel { Text = name, AutoSize = true, Location = new Point(12 + i * 90, 10) };
                // name is declared inside the loop, so each handler keeps its own text. These
                // strings are also menu entries in PageMobileManager.
                link.LinkClicked += (sender, args) => MainFormPageClickGoto.Instance.OnClickGoTo(new CommonEventArgs<string>(name));
                _panelTop.Controls.Add(link);
            }
        }

        /// <summary>
        /// 显示或隐藏快捷入口
        /// </summary>
        public void ShowPageDefaultTop(bool show)
        {
            _panelTop.Visible = show;
        }
    }
}
