/*
 * Moves a child form with its parent. On each parent LocationChanged it shifts the child by the
 * parent's offset since the last move, so the child keeps its position relative to the parent,
 * including any place the user dragged it to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.FormMethod
{
    /// <summary>
    /// 吸附：子窗体跟随父窗体移动，保持两者的相对位置
    /// </summary>
    public class MagneticMagnager : IDisposable
    {
        private readonly Form _parent;
        private readonly Form _child;
        private Point _parentLocation;

        /// <summary>
        /// 让 child 跟随 parent 移动
        /// </summary>
        public MagneticMagnager(Form parent, Form child)
        {
            _parent = parent;
            _child = child;
            _parentLocation = parent.Location;
            _parent.LocationChanged += Parent_LocationChanged;
        }

        private void Parent_LocationChanged(object sender, EventArgs e)
        {
            Point location = _parent.Location;
            // For example, a parent moving from (100,100) to (120,90) shifts a child at (400,300)
            // to (420,290).
            _child.Location = new Point(_child.Left + location.X - _parentLocation.X, _child.Top + location.Y - _parentLocation.Y);
            _parentLocation = location;
        }

        /// <summary>
        /// 解除吸附
        /// </summary>
        public void Dispose()
        {
            // Disposing only stops the following and leaves both forms untouched.
            _parent.LocationChanged -= Parent_LocationChanged;
        }
    }
}
