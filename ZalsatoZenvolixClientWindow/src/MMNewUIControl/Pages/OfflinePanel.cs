/*
 * Stands in for the store sections while offline. It holds one docked page per section and creates
 * each page only when that section is first selected. Setting ClickItem builds the page if needed,
 * then makes it the only visible child. The app section is a LocalResourcePage over locally
 * downloaded apps. Music, reading and anime use their download pages, and video or any other value
 * shows a fixed notice.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages
{
    /// <summary>
    /// 离线时商城栏目的替代：本机已下载的应用、音乐、阅读、动漫
    /// </summary>
    public class OfflinePanel : UserControl
    {
        /// <summary>
        /// Starts as AppCenter, but no page exists until ClickItem is set.
        /// </summary>
        private PageEnum _clickItem;
        private Control _appCenter;
        private Control _music;
        private Control _read;
        private Control _anime;
        private Label _unsupported;

        /// <summary>
        /// 商城栏目
        /// </summary>
        public enum PageEnum
        {
            /// <summary>应用中心</summary>
            AppCenter,
            /// <summary>音乐</summary>
            Music,
            /// <summary>阅读</summary>
            Read,
            /// <summary>动漫</summary>
            Anime,
            /// <summary>视频</summary>
            Video
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflinePanel"/> class.
        /// </summary>
        public OfflinePanel()
        {
            BackColor = Color.White;
        }

        /// <summary>
        /// 显示的栏目
        /// </summary>
        public PageEnum ClickItem
        {
            get { return _clickItem; }
            set
            {
                _clickItem = value;
                // Page runs first, so a page created now is already in Controls when the
                // visibility loop runs.
                Control page = Page(value);
                foreach (Control child in Controls)
                {
                    child.Visible = child == page;
                }
            }
        }

        private Control Page(PageEnum item)
        {
            switch (item)
            {
                case PageEnum.AppCenter:
                    // Each ?? keeps the page made on the first call, so switching back shows the
                    // same instance.
                    return _appCenter ?? (_appCenter = Add(new LocalResourcePage("离线时没有已下载的应用", () => LocalResourceManagerModel.Instance.GetAllItem(), resource =>
                    {
                        ResourceDownloadItem row = new ResourceDownloadItem();
                        row.SetResourceItem((MobileMarketBLL.ZebraWebservice.ResourceEntity)resource);
                        return row;
                    })));
                case PageEnum.Music:
                    return _music ?? (_music = Add(new MusicDownload()));
                case PageEnum.Read:
                    return _read ?? (_read = Add(new ReadDownload()));
                case PageEnum.Anime:
                    return _anime ?? (_anime = Add(new AnimeDownload()));
                // Covers Video and any value outside the enum.
                default:
                    return _unsupported ?? (_unsupported = (Label)Add(new Label { Text = "离线状态下不支持视频", TextAlign = ContentAlignment.MiddleCenter }));
            }
        }

        /// <summary>
        /// Returns its argument so that a case can create, add and store a page in one expression.
        /// </summary>
        private Control Add(Control page)
        {
            page.Dock = DockStyle.Fill;
            Controls.Add(page);
            return page;
        }
    }
}
