/*
 * Draws a shared frame for forms derived from this class: after the base painting it adds a light
 * grey border, a 44-pixel blue gradient header strip, a lighter blue line along the top edge and
 * an icon at (22, 9).
 */
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using System.Drawing;
using System.Drawing.Drawing2D;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.FormBase
{
    /// <summary>
    /// 竖版WIFI层基类
    /// </summary>
    public class MM_ConnectFormBase : FormBase
    {
        readonly Pen BomPen = new Pen(Color.FromArgb(215, 215, 215));
        readonly Pen TopPen = new Pen(Color.FromArgb(53, 175, 255));
        /// <summary>
        /// The gradient runs from y=0 to y=70, but only the top 44 pixels are filled, so the header
        /// shows the upper part of the colour ramp.
        /// </summary>
        readonly LinearGradientBrush linear = new LinearGradientBrush(Point.Empty, new Point(0, 70),
        Color.FromArgb(6, 147, 239), Color.FromArgb(10, 126, 225));
        public MM_ConnectFormBase() { }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A one-pixel pen covers Width+1 by Height+1 pixels, so subtracting one keeps the
            // right and bottom border edges inside the form.
            e.Graphics.DrawRectangle(BomPen, 0, 0, Width - 1, Height - 1);
            e.Graphics.FillRectangle(linear, 0, 0, Width, 44);
            e.Graphics.DrawLine(TopPen, 0, 0, Width, 1);

            //画图标
            MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_WifiForm_Ico_26_27, new Point(22, 9));

        }
    }
}
