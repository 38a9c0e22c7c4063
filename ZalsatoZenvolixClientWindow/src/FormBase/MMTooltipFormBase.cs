/*
 * Shows a tooltip window drawn as a light gradient body with a border, a small triangular arrow
 * above or below it, and the tip text centred inside. Dirction and the form's size feed GetSize,
 * which stores the body rectangle and gradient brush in shared fields that OnPaint and DrawText
 * read, so a size or direction change must go through GetSize before the next paint. Setting Tips
 * raises TipsChanged, whose handler resizes the form to the text, which fires SizeChanged and so
 * recomputes the body. FixPoisition gives the screen point that puts the arrow over a control.
 */
namespace Zalsato.Zenvolix.Client.Window.FormBase
{
    public class MMTooltipFormBase : FormBase
    {
        #region 属性


        /// <summary>
        /// Arrow height in pixels; it is also the arrow's width and the amount GetSize takes off
        /// the form height to get the body height.
        /// </summary>
        private const int ArrowHeight = 10;//箭头高度

        protected System.Drawing.Bitmap Background;
        protected System.Drawing.Bitmap Background2;
        private string _tips;//提示
        /// <summary>
        /// Rebuilt by GetSize for each direction so the gradient spans only the body, not the arrow
        /// strip.
        /// </summary>
        private System.Drawing.Drawing2D.LinearGradientBrush _linearGradientBrush;//线性渐变画刷
        
        private bool _arrowBottom;//箭头在下方
        private MMToolTipDirction _dirction;
        /// <summary>
        /// Body size and origin written by GetSize; the origin is (0,0) with the arrow below and
        /// (0, ArrowHeight) with the arrow above.
        /// </summary>
        private System.Drawing.Size _getSize;//绘图大小
        public System.Drawing.Point _getPoint;//绘图位置
        /// <summary>
        /// Strokes the arrow's two outer sides; the side joined to the body is left open.
        /// </summary>
        private readonly System.Drawing.Pen BorderPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(196, 196, 196));

        [System.ComponentModel.Category("MM气泡提示")]
        [System.ComponentModel.DisplayName("方向")]
        public MMToolTipDirction Dirction
        {
            get { return _dirction; }
            set
            {
                _dirction = value;
                // Body origin and brush depend on direction, so they are rebuilt before the
                // repaint.
                GetSize();
                Invalidate();
            }
        }

        private int _arrowPosition = 60;//箭头位置
        [System.ComponentModel.DisplayName("箭头位置")]
        [System.ComponentModel.Category("MM气泡提示")]
        [System.ComponentModel.Description("5至95")]
        public int ArrowPosition
        {
            get { return _arrowPosition; }
            set
            {
                // Values outside 5 to 95 are dropped and the old position kept; the body does not
                // depend on this value, so only a repaint follows.
                if (value < 5 || value > 95)
                {
                    return;
                }
                _arrowPosition = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Category("MM气泡提示")]
        [System.ComponentModel.DisplayName("提示")]
        [System.ComponentModel.Description("提示内容")]
        public string Tips
        {
            get { return _tips; }
            set
            {
                _tips = value;
                // Repaints, then raises TipsChanged, whose base-class handler resizes the form.
                Invalidate();
                OnTipsChanged();
            }

        }

        #endregion


        private System.Drawing.Size GetSize()
        {
            // Only Bottom and Top are handled; any other value leaves the previous size, origin
            // and brush in place. Example: a 200×60 form with Top gives a 200×50 body at (0,10)
            // and a gradient from y 10 to 60.
            switch (Dirction)
            {
                case MMToolTipDirction.Bottom:
                    _getSize = new System.Drawing.Size(Width, Height - ArrowHeight);
                    _getPoint = new System.Drawing.Point(0, 0);
                    _linearGradientBrush =
                    new System.Drawing.Drawing2D.LinearGradientBrush(System.Drawing.Point.Empty,
                                                                     new System.Drawing.Point(0, Height - ArrowHeight),
                                                                     System.Drawing.Color.White,
                                                                     System.Drawing.Color.FromArgb(243, 243, 243));
                    break;
                case MMToolTipDirction.Top:
                    _getSize = new System.Drawing.Size(Width, Height - ArrowHeight);
                    _getPoint = new System.Drawing.Point(0, ArrowHeight);
                    _linearGradientBrush =
                   new System.Drawing.Drawing2D.LinearGradientBrush(_getPoint,
                                                                    new System.Drawing.Point(0, Height),
                                                                    System.Drawing.Color.White,
                                                                    System.Drawing.Color.FromArgb(243, 243, 243));
                    break;
            }
            return _getSize;
        }

        /// <summary>
        /// 修正窗口位置，使箭头对准控件中心
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public System.Drawing.Point FixPoisition(System.Windows.Forms.Control control)
        {
            // Example with Bottom, ArrowPosition 60 and form width 200: a control at screen x 400
            // with width 80 gives X = 400 - 120 + 40 = 320, so form x 120 lands on the control
            // centre at 440. Top measures the share from the right edge, as DrawArrow does, and
            // each case leaves a 5-pixel gap from the control; other directions return (0,0).
            var controlLocation = control.PointToScreen(System.Drawing.Point.Empty);
            var point = new System.Drawing.Point();
            switch (Dirction)
            {
                case MMToolTipDirction.Bottom:
                    point.X = controlLocation.X - Width * ArrowPosition / 100 + control.Width / 2;
                    point.Y = controlLocation.Y - Height - 5;
                    break;
                case MMToolTipDirction.Top:
                    point.X = controlLocation.X - Width * (100 - ArrowPosition) / 100 + control.Width / 2;
                    point.Y = controlLocation.Y + control.Height + 5;
                    break;
                default:
                    break;
            }
            return point;

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MMTooltipFormBase()
        {
            // Tips is set before TipsChanged is subscribed, so this placeholder does not resize
            // the form; only later assignments do.
            Background = Zenvolix.Client.Window.Properties.Resources.Png_TooltipsBack_316_47;
            Background2 = Zenvolix.Client.Window.Properties.Resources.Png_TooltipsDown_316_47;
            Tips = "请输入提示内容";
            InitializeComponent();
            // Until the first SizeChanged or Dirction assignment, this brush spans the whole form
            // and _getSize is still empty, so the body fill draws nothing.
            _linearGradientBrush =
                new System.Drawing.Drawing2D.LinearGradientBrush(System.Drawing.Point.Empty,
                                                                 new System.Drawing.Point(0, Height),
                                                                 System.Drawing.Color.White,
                                                                 System.Drawing.Color.FromArgb(243, 243, 243));
            // Any resize, including the one made by the TipsChanged handler, recomputes the body
            // before repainting.
            SizeChanged += (sender, args) =>
                               {
                                   GetSize();
                                   Invalidate();
                               };
            TipsChanged += MMTooltipFormBase_TipsChanged;
        }

        private void MMTooltipFormBase_TipsChanged(object sender, System.EventArgs e)
        {
            // Measured with no layout width, so the text comes back as one line unless it has line
            // breaks.
            var size = CreateGraphics().MeasureString(Tips, Font);
            if (size.Width > 300)
            {
                // Wider text is fitted into a 300-pixel form: lines are estimated as ceil((width +
                // 20) / 300), each ceil(height) + 10 tall, plus 20 of padding. Example: a 650×14
                // measure gives 24 × 3 + 20 = 92.
                Width = 300;
                var value = System.Math.Ceiling(size.Height) + 10;//非整数倍的size被舍弃了，所以只能用其上限值
                var test = System.Math.Ceiling((size.Width + 20) / 300);
                var df = (int)(value * test + 20);//文字高度+padding
                // The estimate is used only if it is taller than the single-line height plus
                // padding.
                Height = df > size.Height + 20 ? df : (int)size.Height + 20;

            }
            else
            {
                Width = (int)(size.Width + 20);//文字宽度+padding
                Height = (int)(size.Height + 20);//文字高度+padding
            }
        }

        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Layers go body, border, arrow, text, each later one covering the earlier where they
            // overlap.
            base.OnPaint(e);
            if (_linearGradientBrush != null)
            {
                e.Graphics.FillRectangle(_linearGradientBrush, new System.Drawing.Rectangle(_getPoint, _getSize));
            }
            DrawFolder.MMDraw.Instance.DrawBorder(e.Graphics, Zenvolix.Client.Window.Properties.Resources.Png_LoginForm_Corner_w3_2t, 3, _getSize, 2, _getPoint);//绘制边框及左上角圆角
            DrawArrow(e.Graphics);
            DrawText(e.Graphics, Tips);

        }

        private void DrawArrow(System.Drawing.Graphics graphics)
        {
            // Positions use Width and Height directly; the starting edge lies one pixel inside the
            // body so the arrow overlaps its border. Example: Width 200, ArrowPosition 60, Bottom
            // gives (115, Height - 11).
            var point = System.Drawing.Point.Empty;
            switch (Dirction)
            {
                case MMToolTipDirction.Bottom:
                    point = new System.Drawing.Point(Width * ArrowPosition / 100 - 5, Height - ArrowHeight - 1);//箭头底边起点
                    break;
                case MMToolTipDirction.Top:
                    point = new System.Drawing.Point(Width * (100 - ArrowPosition) / 100 - 5, 11);//箭头顶边起点
                    break;

            }
            DrawArrow(graphics, point, Dirction);
        }

        private void DrawArrow(System.Drawing.Graphics graphics, System.Drawing.Point point, MMToolTipDirction dirction)
        {
            // The default shape (x,y), (x+10,y+10), (x+10,y) points down at its right corner; Top
            // replaces it with (x,y), (x,y-10), (x+10,y), pointing up at its left corner, filled
            // white to match the gradient's top colour.
            var point1 = point;
            var point2 = new System.Drawing.Point(point.X + ArrowHeight, point.Y + ArrowHeight);
            var point3 = new System.Drawing.Point(point.X + ArrowHeight, point.Y);
            var solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(241, 241, 241));
            switch (dirction)
            {
                case MMToolTipDirction.Top:
                    point2 = new System.Drawing.Point(point.X, point.Y - ArrowHeight);
                    point3 = new System.Drawing.Point(point.X + ArrowHeight, point.Y);
                    solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
                    break;
            }
            graphics.FillPolygon(solidBrush, new[] { point1, point2, point3 });
            graphics.DrawLine(BorderPen, point1, point2);
            graphics.DrawLine(BorderPen, point2, point3);
        }

        /// <summary>
        /// 绘制文字
        /// </summary>
        /// <param name="e"></param>
        /// <param name="tips"></param>
        private void DrawText(System.Drawing.Graphics e, string tips)
        {
            // The format centres horizontally; the vertical offset is body top + 2 + (body height
            // - text height) / 2, and the layout box has the body's size, so long text wraps
            // within the body width.
            var stringFormat = new System.Drawing.StringFormat
            {
                Alignment = System.Drawing.StringAlignment.Center
            };
            var size = e.MeasureString(Tips, Font);//文字大小
            e.DrawString(tips, Font,
                         new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(85, 85, 85)),
                         new System.Drawing.RectangleF(new System.Drawing.PointF(_getPoint.X, _getPoint.Y + 2 + (_getSize.Height / 2 - size.Height / 2)),//上下居中对齐
                                                       _getSize),
                         stringFormat);
        }

        /// <summary>
        /// 内容提示更改
        /// </summary>
        public event System.EventHandler TipsChanged;
        protected virtual void OnTipsChanged()
        {
            // Copying to a local means the null check and the call use the same delegate even if a
            // handler is removed in between.
            var handler = TipsChanged;
            if (handler != null) handler(this, System.EventArgs.Empty);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MMTooltipFormBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            ClientSize = new System.Drawing.Size(284, 262);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MMTooltipFormBase";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "MMTooltipFormBase";
            TransparencyKey = System.Drawing.Color.FromArgb(224, 224, 224);
            ResumeLayout(false);

        }

        #endregion
    }
}
