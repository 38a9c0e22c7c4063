/*
 * Draws a flat button itself: a filled rectangle, a border and centered text, all in OnPaint. The
 * mouse handlers move a private style between Normal, Moving (hover) and Down. Each style change
 * invalidates the control, so the next paint shows the new look. The color and width setters
 * rebuild the cached brush or pen and repaint, and the lazy getters create them on first use.
 * While the control is disabled, fixed gray colors replace the configured fill, border and text
 * colors.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    [DefaultEvent("Click")]
    public sealed class MMButtonWin8 : UserControl
    {
        private Color _buttonBackColor = Color.FromArgb(14,104,219);
        private Color _borderColor = Color.FromArgb(3,81,180);
        private SolidBrush _backBrush;
        private Pen _borderPen;
        private Style _btnStyle;
        private int _penWidth = 3;
        private IContainer components = null;
        [Category("外观")]
        [DisplayName("背景颜色")]
        public Color ButtonBackColor
        {
            get { return _buttonBackColor; }
            set
            {
                _buttonBackColor = value;
                _backBrush = new SolidBrush(value);
                Invalidate();
            }
        }
        [DisplayName("边框颜色")]
        [Category("外观")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                // The pen takes the current PenWidth, so a later width change has to rebuild it,
                // which the PenWidth setter does.
                _borderPen = new Pen(BorderColor,PenWidth);
                Invalidate();
            }
        }

        private SolidBrush BackBrush
        {
            // The brush is created on first paint if ButtonBackColor was never set, and the setter
            // replaces it.
            get { return _backBrush ?? (_backBrush = new SolidBrush(ButtonBackColor)); }
        }
        private Pen BorderPen
        {
            get { return _borderPen ?? (_borderPen = new Pen(BorderColor,PenWidth)); }
        }

        [Category("外观")]
        [DisplayName("显示文字")]
        public string TextShow { get; set; }

        private Style BtnStyle
        {
            get { return _btnStyle; }
            set
            {
                _btnStyle = value;
                Invalidate();
            }
        }

        public MMButtonWin8()
        {
            InitializeComponent();
            // AllPaintingInWmPaint with DoubleBuffer paints through an off-screen buffer and skips
            // the separate background erase.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            MouseEnter += (sender, args) => BtnStyle = Style.Moving;
            MouseLeave += (sender, args) => BtnStyle = Style.Normal;
            MouseDown += (sender, args) => BtnStyle = Style.Down;
            // Releasing the button goes back to the hover look rather than Normal. A later
            // MouseLeave still resets it to Normal.
            MouseUp += (sender, args) => BtnStyle = Style.Moving;
            ForeColor = Color.White;
        }

        [DisplayName("画笔大小")]
        [Category("外观")]
        public int PenWidth
        {
            get { return _penWidth; }
            set
            {
                _penWidth = value;
                _borderPen = new Pen(BorderColor, PenWidth);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            Pen useBorder;
            SolidBrush useFill;
            var foreColor = ForeColor;
            if(Enabled)
            {
                useBorder = BorderPen;
                useFill = BackBrush;
            }
            else
            {
                useBorder = new Pen(Color.FromArgb(210,210,210));
                useFill = new SolidBrush(Color.FromArgb(245,245,245));
                foreColor = Color.FromArgb(210,210,210);
            }

            var textSize = e.Graphics.MeasureString(TextShow, Font);
            // Height/2 is integer division. Example: Height 23 and text height 14 give 11 - 7 + 1
            // = 5.
            var textHeight = Height/2 - textSize.Height / 2f + 1;
            if (Enabled)
            {
                switch (BtnStyle)
                {
                    case Style.Moving:
                        // Alpha 200 of 255 makes the hover fill slightly see-through.
                        useFill = new SolidBrush(Color.FromArgb(200, ButtonBackColor));
                        break;
                    case Style.Down:
                        // Pressed only nudges the text one pixel down, and the fill stays
                        // unchanged.
                        textHeight += 1;
                        break;
                }
            }
            e.Graphics.FillRectangle(useFill, e.ClipRectangle);

            var penOffset = 0;
            // The inset grows with the pen width. PenWidth 1 gives 0, 2 gives 1, 3 gives 1 and 5
            // gives 3.
            if (PenWidth > 1 && PenWidth <=2)
            {
                penOffset = PenWidth - 1;
            }
            else if (PenWidth > 2)
            {
                penOffset = PenWidth - 2;
            }
            e.Graphics.DrawRectangle(useBorder, penOffset, penOffset, Width - BorderPen.Width, Height - BorderPen.Width);
            // The text is centered horizontally from Width/2 minus half its measured width.
            e.Graphics.DrawString(TextShow, Font, new SolidBrush(foreColor), (Width / 2) - (textSize.Width / 2f), textHeight);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(8F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Cursor = Cursors.Hand;
            this.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(0);
            this.Name = "MMButtonWin8";
            this.Size = new Size(200, 23);
            this.ResumeLayout(false);
        }
    }
}
