/*
 * The base class for borderless forms. Its static FormMove drags the form that owns a given
 * handle: it records the cursor and form positions, moves the form by the cursor's offset on each
 * MouseMove, and stops when the mouse is released.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.FormBase
{
    /// <summary>
    /// 无边框窗体的基类
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormBase"/> class.
        /// </summary>
        public FormBase()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// 按下鼠标后拖动无边框窗体：窗体跟随鼠标移动，直到松开鼠标
        /// </summary>
        /// <param name="handle">窗体或其上控件的句柄</param>
        public static void FormMove(System.IntPtr handle)
        {
            Control control = Control.FromHandle(handle);
            Form form = control as Form ?? (control == null ? null : control.FindForm());
            // FormMove does nothing if the handle does not belong to a control of this process or
            // the left button is no longer held.
            if (form == null || Control.MouseButtons != MouseButtons.Left)
            {
                return;
            }
            Point startCursor = Cursor.Position;
            Point startLocation = form.Location;
            MouseEventHandler move = null;
            MouseEventHandler up = null;
            move = (sender, args) =>
            {
                Point cursor = Cursor.Position;
                // For example, a form at (300,200) with the drag started at cursor (100,100) moves
                // to (330,190) when the cursor reaches (130,90).
                form.Location = new Point(startLocation.X + cursor.X - startCursor.X, startLocation.Y + cursor.Y - startCursor.Y);
            };
            up = (sender, args) =>
            {
                form.MouseMove -= move;
                form.MouseUp -= up;
                form.Capture = false;
            };
            form.MouseMove += move;
            form.MouseUp += up;
            // Capturing the mouse keeps MouseMove and MouseUp arriving even when the cursor leaves
            // the form. The up handler releases the capture and removes both handlers, so each
            // drag cleans up after itself.
            form.Capture = true;
        }
    }
}
