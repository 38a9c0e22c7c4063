/*
 * A menu item that paints itself over the base drawing: a flat light background, a vertical
 * separator at x 31, and its text from x 35. When hovered, it adds a bordered highlight box and
 * recolours the separator inside it. Mouse enter, leave, down and up set a private state whose
 * setter repaints. Enabling or disabling swaps the text brush between dark and light grey and
 * repaints.
 */
#region

using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;

#endregion

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    public sealed class ToolStripMenuItemEx : ToolStripMenuItem
    {
        #region Constructor

        public ToolStripMenuItemEx()
        {
            Height = 30;
            // A new brush replaces the old one instead of being recoloured, and Invalidate makes
            // the colour change show at once.
            EnabledChanged += delegate
            {
                _textBrush = Enabled
                    ? new SolidBrush(Color.FromArgb(68, 68, 68))
                    : new SolidBrush(Color.FromArgb(191, 191, 191));
                Invalidate();
            };
            MouseEnter += (sender, args) => State = EButtonStyle.Hover;
            MouseLeave += (sender, args) => State = EButtonStyle.Normal;
            MouseDown += (sender, args) => State = EButtonStyle.Down;
            // Mouse up returns to Normal, not Hover, so the highlight goes away after a click
            // while the pointer is still over the item.
            MouseUp += (sender, args) => State = EButtonStyle.Normal;
            Padding = new Padding(5, 5, 5, 5);
        }

        #endregion

        #region Methods and Events

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Filling after base.OnPaint hides whatever the base class drew. Filled rather than
            // cleared: under Mono an item's Graphics is the whole menu's, and Clear wipes it all.
            e.Graphics.FillRectangle(_backBrush, new Rectangle(Point.Empty, Size));
            var rect = e.ClipRectangle;

            switch (State)
            {
                case EButtonStyle.Hover:
                    // The box is inset 5 px and is 20 px narrower than the item. For example, a
                    // 200 by 30 item gives a box at (5,5) that is 180 by 25, reaching the bottom
                    // edge. The border is drawn one pixel smaller so it stays inside the fill.
                    rect = new Rectangle(5, 5, Width - 20, Height - 5);
                    e.Graphics.FillRectangle(_hoverFillBrush, rect);
                    e.Graphics.DrawRectangle(_hoverFillPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                    // The separator is split: a plain segment above the box, then a hover-coloured
                    // segment from the box top to rect.Height plus 5, which is the item's bottom.
                    e.Graphics.DrawLine(_splitePen, 31, 0, 31, 5);
                    e.Graphics.DrawLine(_spliteHoverPen, 31, rect.Y, 31, rect.Height + 5);
                    break;
                default:
                    e.Graphics.DrawLine(_splitePen, 31, rect.Y, 31, rect.Height);
                    break;
            }

            var measureString = e.Graphics.MeasureString(Text, Font);
            // (Height + 10)/2 uses integer division. With Height 30 and text height 16, this gives
            // 20 - 8 - 2 = 10.
            e.Graphics.DrawString(Text, Font, _textBrush, 35,
                (Height + 10)/2 - measureString.Height/2 - 2);
        }

        #endregion

        #region 属性

        private EButtonStyle State
        {
            get { return _state; }
            // Every assignment repaints, even when the value is unchanged.
            set
            {
                _state = value;
                Invalidate();
            }
        }

        #endregion

        #region 字段

        private readonly SolidBrush _backBrush = new SolidBrush(Color.FromArgb(249, 249, 249));
        private SolidBrush _textBrush = new SolidBrush(Color.FromArgb(68, 68, 68));
        private readonly SolidBrush _hoverFillBrush = new SolidBrush(Color.FromArgb(192, 221, 251));
        private readonly Pen _hoverFillPen = new Pen(Color.FromArgb(119, 183, 255));
        private Pen _splitePen = new Pen(Color.FromArgb(217, 217, 217));
        private Pen _spliteHoverPen = new Pen(Color.FromArgb(173, 201, 232));
        private EButtonStyle _state;

        #endregion
    }
}
