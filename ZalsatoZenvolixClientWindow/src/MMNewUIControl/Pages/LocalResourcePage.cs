/*
 * Lists local resources one row per item. The items come from a delegate, and a second delegate
 * turns each item into a control. The list is rebuilt whenever the page becomes visible. While it
 * is visible, it is also rebuilt whenever the local resource, local file or local theme model
 * reports a changed item count, so a hidden page catches up on its next show. Only one of the
 * scrolling row panel and the empty-text label is shown at a time. The optional import button
 * passes chosen files to the local file model.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages
{
    /// <summary>
    /// 本机资源的列表页：每个资源一行，显示时及本机资源的列表改变时按当前的列表重建；
    /// 导入的本机文件的页用导入按钮添加文件
    /// </summary>
    public class LocalResourcePage : UserControl
    {
        private readonly Func<IEnumerable> _items;
        private readonly Func<object, Control> _createRow;
        private readonly Panel _panelItems = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly Label _lblEmpty = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Visible = false };

        /// <summary>
        /// 以资源列表和行的创建方法创建
        /// </summary>
        /// <param name="emptyText">没有资源时的提示</param>
        /// <param name="items">资源</param>
        /// <param name="createRow">一个资源的行</param>
        /// <param name="canImport">有导入按钮（导入的本机文件的页）</param>
        public LocalResourcePage(string emptyText, Func<IEnumerable> items, Func<object, Control> createRow, bool canImport = false)
        {
            _items = items;
            _createRow = createRow;
            _lblEmpty.Text = emptyText;
            BackColor = Color.White;
            // The two Fill controls are added before the Top button. Docking works from the back
            // of the z-order, so the button takes the top strip first and the panel or label fills
            // the rest.
            Controls.Add(_panelItems);
            Controls.Add(_lblEmpty);
            if (canImport)
            {
                Button import = new Button { Text = "导入文件", Dock = DockStyle.Top, Height = 30 };
                import.Click += (sender, args) => ImportFiles();
                Controls.Add(import);
            }
            VisibleChanged += (sender, args) =>
            {
                if (Visible)
                {
                    RefreshItems();
                }
            };
            // One handler is shared by all three models, so a change in any of them rebuilds this
            // page, whichever list it shows. It goes through UIThread and does nothing while the
            // page is hidden.
            EventHandler<CommonEventArgs<int>> changed = (sender, args) => this.UIThread(() =>
            {
                if (Visible)
                {
                    RefreshItems();
                }
            });
            LocalResourceManagerModel.Instance.ChangeItemCount += changed;
            LocalFileManagerModel.Instance.ChangeItemCount += changed;
            LocalThemeManagerModel.Instance.ChangeItemCount += changed;
        }

        /// <summary>
        /// 行
        /// </summary>
        public Control.ControlCollection Rows
        {
            get { return _panelItems.Controls; }
        }

        /// <summary>
        /// 导入在打开文件对话框中选中的文件
        /// </summary>
        private void ImportFiles()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true })
            {
                // Cancelling the dialog adds nothing. Otherwise each selected path goes to the
                // file model in turn.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string file in dialog.FileNames)
                    {
                        LocalFileManagerModel.Instance.AddFile(file);
                    }
                }
            }
        }

        /// <summary>
        /// 按当前的列表重建各行
        /// </summary>
        public void RefreshItems()
        {
            _panelItems.SuspendLayout();
            _panelItems.Controls.Clear();
            foreach (object item in _items())
            {
                Control row = _createRow(item);
                row.Dock = DockStyle.Top;
                _panelItems.Controls.Add(row);
                // Top-docked controls are laid out from the back of the z-order. Bringing each new
                // row to the front places it below the earlier ones: items A then B end up as [B,
                // A] in the collection and show A above B.
                row.BringToFront();
            }
            _panelItems.ResumeLayout(true);
            // An empty list shows the empty text in place of the panel.
            _lblEmpty.Visible = _panelItems.Controls.Count == 0;
            _panelItems.Visible = !_lblEmpty.Visible;
        }
    }
}
