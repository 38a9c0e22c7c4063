using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages
{
    /// <summary>
    /// 本机资源的列表页：每个资源一行，显示时按当前的列表重建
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
        public LocalResourcePage(string emptyText, Func<IEnumerable> items, Func<object, Control> createRow)
        {
            _items = items;
            _createRow = createRow;
            _lblEmpty.Text = emptyText;
            BackColor = Color.White;
            Controls.Add(_panelItems);
            Controls.Add(_lblEmpty);
            VisibleChanged += (sender, args) =>
            {
                if (Visible)
                {
                    RefreshItems();
                }
            };
        }

        /// <summary>
        /// 行
        /// </summary>
        public Control.ControlCollection Rows
        {
            get { return _panelItems.Controls; }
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
                row.BringToFront();
            }
            _panelItems.ResumeLayout(true);
            _lblEmpty.Visible = _panelItems.Controls.Count == 0;
            _panelItems.Visible = !_lblEmpty.Visible;
        }
    }
}
