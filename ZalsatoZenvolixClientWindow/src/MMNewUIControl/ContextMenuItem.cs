/*
 * A fixed-size context-menu entry that draws itself: a light fill while the pointer is over it,
 * then its text centred in dim gray, then its icon at the top-left. Mouse enter and leave flip a
 * hover flag whose setter invalidates the item, so every change repaints it; setting the icon also
 * invalidates.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.DrawFolder;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl
{
    /// <summary>
    /// 新版上下文菜单项
    /// </summary>
    public class ContextMenuItem : ToolStripButton
    {
        private Bitmap _ico;
        public Bitmap Ico
        {
            // With no icon set, a blank 10x10 bitmap is created once and kept, so painting always
            // has an image to pass on.
            get { return _ico ?? (_ico = new Bitmap(10, 10)); }
            set
            {
                _ico = value;
                Invalidate();
            }
        }

        private bool _mouseHover;
        /// <summary>
        /// One brush is kept for the item's lifetime and reused by every hover paint.
        /// </summary>
        private readonly SolidBrush brush = new SolidBrush(Color.FromArgb(231, 237, 244));

        private bool mouseHover
        {
            get { return _mouseHover; }
            set
            {
                _mouseHover = value;
                Invalidate();
            }
        }
        public ContextMenuItem()
        {
            AutoSize = false;
            Size = new Size(112, 30);
            ForeColor = Color.FromArgb(68, 68, 68);
            BackColor = Color.Transparent;
            MouseEnter += OnMouseEnter;
            MouseLeave += OnMouseLeave;
        }
        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            mouseHover = false;
        }

        private void OnMouseEnter(object sender, System.EventArgs e)
        {
            mouseHover = true;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The hover fill goes down first so the text and icon are drawn over it.
            if (mouseHover)
            {
                DrawMouseHoverButton(pevent.Graphics);
            }
            WriteText(pevent.Graphics);
            // The icon is drawn last at the origin with a 30x30 size, so it lies over any text
            // that reaches the left edge.
            MMDraw.Instance.DrawImage(pevent.Graphics, Ico, Point.Empty, new Size(30,30));
        }
        private void WriteText(Graphics g)
        {
            var x = 0;
            var y = 0;
            var size = g.MeasureString(Text, Font).ToSize();
            // Example: a 112x30 item with text measuring 60x14 gives x = 26 and y = 8.
            x = (Width - size.Width) / 2;
            y = (Height - size.Height) / 2;
            g.DrawString(Text, Font, Brushes.DimGray, x, y);
        }

        private void DrawMouseHoverButton(Graphics g)
        {
            g.FillRectangle(brush, 0, 0, Width, Height);
        }
    }
}
