/*
 * A progress bar control with rounded corners. Setting Value, the colours, the radius or the text
 * properties invalidates the control. After the base paint handling for WM_PAINT finishes, the
 * control draws over itself through a Graphics object taken from its window handle. The rounded
 * shape comes from DrawBorder. Nothing custom is drawn unless Radius is above zero.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    public class ProgressBar_Package : UserControl
    {
        private const int WM_ERASEBKGND = 0x14;
        private const int WM_PAINT = 0xF;
        /// <summary>
        /// Read as a percentage of the control's width when painting. The setter does not clamp it.
        /// </summary>
        private int _value = 0;

        [Category("进度条选项")]
        public int Value
        {
            get { return _value; }
            set
            {
                // Assigning the current value again skips both the repaint and the ChangeValue
                // event.
                if (_value != value)
                {
                    _value = value;
                    Invalidate();
                    // Raised after Invalidate. The event carries the new value and a null second
                    // argument.
                    OnChangeValue(new CommonEventArgs<int>(value, null));
                }
            }
        }

        public event EventHandler<CommonEventArgs<int>> ChangeValue;
        protected virtual void OnChangeValue(CommonEventArgs<int> e)
        {
            if (ChangeValue != null)
                ChangeValue(this, e);
        }

        private Color _progressColor = Color.FromArgb(140, 195, 255);
        [DisplayName("进度条颜色")]
        [Category("进度条选项")]
        public Color ProgressColor
        {
            get { return _progressColor; }
            set
            {
                _progressColor = value;
                _brush = new SolidBrush(value);
                Invalidate();
            }
        }

        private Color _progressBackColor = Color.FromArgb(220, 228, 236);

        private SolidBrush _brush;


        private string _textShow;
        private bool _isTextShow = false;

        [Category("进度条选项")]
        public bool IsTextShow
        {
            get { return _isTextShow; }
            set
            {
                _isTextShow = value;
                Invalidate();
            }
        }

        [Category("进度条选项")]
        public String TextShow
        {
            get { return _textShow; }
            set
            {
                _textShow = value;
                Invalidate();
            }
        }


        public ProgressBar_Package()
        {
            _progressColor = Color.FromArgb(140, 195, 255);
            _progressBackColor = Color.FromArgb(220, 228, 236);
            _controlColor = Color.FromArgb(23, 169, 254);
            _radius = 10;
            // With UserPaint and AllPaintingInWmPaint set, painting happens during WM_PAINT. That
            // is where WndProc adds its drawing.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            _brush = new SolidBrush(ProgressColor);

            // The overlay text is drawn with ForeColor and Font, so a change to either needs a
            // repaint.
            this.ForeColorChanged += (sender, args) => Invalidate();
            this.FontChanged += (sender, args) => Invalidate();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProgressBar_Package
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ProgressBar_Package";
            this.Size = new System.Drawing.Size(169, 24);
            this.ResumeLayout(false);

        }

        private Color _controlColor;
        [Description("进度条背景色"), DefaultValue(typeof(UserControl), "23, 169, 254"), ]
        public Color ControlColor
        {
            get { return _controlColor; }
            set { _controlColor = value; Invalidate(); }
        }
        private int _radius;

        [DefaultValue(typeof(int), "10"), Description("圆角弧度大小")]
        public int Radius
        {
            get { return _radius; }
            set
            {
                _radius = value;
                Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {

            try
            {
                // Base handling runs first, so the custom drawing lands on top of whatever the
                // normal paint produced.
                base.WndProc(ref m);
                if (m.Msg == WM_PAINT)
                {
                    if (this.Radius > 0)
                    {
                        // Drawing goes straight to the window handle instead of a PaintEventArgs,
                        // which is why a using block releases the Graphics here.
                        using (System.Drawing.Graphics g = Graphics.FromHwnd(this.Handle))
                        {

                            Rectangle rect = new Rectangle();
                            rect.Width = this.Width;
                            rect.Height = this.Height;
                            GraphicsPath path = DrawBorder(rect, this.Radius);
                            using (Pen pen = new Pen(this.ControlColor))
                            {
                                // The outline and the fill use the same ControlColor. Together
                                // they form the rounded track behind the bar.
                                g.DrawPath(pen, path);
                                g.FillPolygon(new SolidBrush(ControlColor), path.PathPoints);
                            }
                            //进度条的长度
                            var realwidth = (int)((double)this.Width * ((double)Value / 100));
                            // A fresh Rectangle resets X and Y to zero, so the bar starts at the
                            // left edge.
                            rect = new Rectangle();

                            // A Value below 4 returns here, so neither the bar nor the text is
                            // drawn.
                            if (Value < 4)
                            {
                                return;
                            }
                            // For example, Width 169 and Value 50 give realwidth (int)(169 × 0.5)
                            // = 84. Value 100 gives the full width.
                            rect.Width = realwidth;
                            rect.Height = this.Height;
                            path = DrawBorder(rect, this.Radius);
                            g.FillPolygon(new SolidBrush(ProgressColor), path.PathPoints);

                            if (IsTextShow)
                            {
                                // The text is centred by subtracting half its measured size from
                                // the control's centre on each axis.
                                SizeF stringSize = g.MeasureString(TextShow, this.Font);

                                g.DrawString(TextShow, this.Font, new SolidBrush(ForeColor),
                                             (this.Width / 2) - (stringSize.Width / 2),
                                             (this.Height / 2) - (stringSize.Height / 2));
                            }



                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown during message handling is shown as a message box rather
                // than propagating.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }





        }

        /// <summary>
        /// Builds a rounded rectangle from four corner arcs, each radius by radius in size.
        /// GraphicsPath joins consecutive arcs with straight lines. Callers fill it through
        /// PathPoints, which closes the polygon. The rectangle is shrunk by one pixel so the right
        /// and bottom edges stay inside the drawable area. For example, Width 169 makes the right
        /// arc end at x 168.
        /// </summary>
        private GraphicsPath DrawBorder(System.Drawing.Rectangle rect, int radius)
        {
            rect.Width -= 1;
            rect.Height -= 1;
            GraphicsPath _GraphicsPath = new GraphicsPath();
            _GraphicsPath.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
            _GraphicsPath.AddArc(rect.Right - radius, rect.Y
                , radius, radius, 270, 90);
            _GraphicsPath.AddArc(rect.Right - radius, rect.Bottom - radius
                , radius, radius, 0, 90);
            _GraphicsPath.AddArc(rect.X, rect.Bottom - radius, radius
                , radius, 90, 90);
            return _GraphicsPath;
        }
    }
}
