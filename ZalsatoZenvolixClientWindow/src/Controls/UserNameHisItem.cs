/*
 * A row in the user-name history list. A name label fills the row and a 30-pixel "×" label sits on
 * the right. Clicks on the two labels are raised again as the control's own ItemClicked and
 * DeleteUser events. The name label turns light blue while the mouse is over it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    /// <summary>
    /// 用户名历史中的一项：点击选中，点击右边的 × 删除
    /// </summary>
    public class UserNameHisItem : UserControl
    {
        private readonly Label _lblName;
        private readonly Label _lblDelete;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserNameHisItem"/> class.
        /// </summary>
        public UserNameHisItem()
        {
            // The name label is docked Fill and added before the right-docked delete label.
            // Because of that order, it takes only the space left of the 30-pixel "×".
            _lblName = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(10, 0, 0, 0), BackColor = Color.Transparent };
            _lblDelete = new Label { Dock = DockStyle.Right, Width = 30, Text = "×", TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.FromArgb(131, 131, 131), BackColor = Color.Transparent, Cursor = Cursors.Hand };
            Controls.Add(_lblName);
            Controls.Add(_lblDelete);
            // The label's own sender is dropped, so handlers of ItemClicked and DeleteUser get
            // this item as sender and can tell which history entry was picked.
            _lblName.Click += (sender, args) => OnItemClicked(EventArgs.Empty);
            _lblDelete.Click += (sender, args) => OnDeleteUser(EventArgs.Empty);
            // Only the name label is highlighted; hovering over "×" leaves the row unchanged.
            _lblName.MouseEnter += (sender, args) => _lblName.BackColor = Color.FromArgb(229, 243, 255);
            _lblName.MouseLeave += (sender, args) => _lblName.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _lblName.Text; }
            set { _lblName.Text = value; }
        }

        /// <summary>
        /// 选中了该项
        /// </summary>
        public event EventHandler ItemClicked;
        protected virtual void OnItemClicked(EventArgs e)
        {
            if (ItemClicked != null)
                ItemClicked(this, e);
        }

        /// <summary>
        /// 删除该用户
        /// </summary>
        public event EventHandler DeleteUser;
        protected virtual void OnDeleteUser(EventArgs e)
        {
            if (DeleteUser != null)
                DeleteUser(this, e);
        }
    }
}
