/*
 * A borderless dialog base that paints a blue title bar, the PngTitle image, a white title string
 * and a grey one-pixel frame. A left-button press on the title bar hands off to FormMove to drag
 * the window. PngTitle's height sets both the painted bar and the drag area. PngTitle must
 * therefore never be null, because OnPaint and OnMouseDown both read its height.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.FormBase
{
    /// <summary>
    /// 对话框窗体基类：带标题栏和边框，按住标题栏可拖动
    /// </summary>
    public class DialogFormBase : FormBase
    {
        /// <summary>
        /// 标题栏高度
        /// </summary>
        private const int TitleHeight = 30;

        private string _textTitle;

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogFormBase"/> class.
        /// </summary>
        public DialogFormBase()
        {
            IsMouseMove = true;
            // A new 1×30 bitmap is fully transparent, so by default the blue fill shows through
            // and the title bar is 30 pixels tall.
            PngTitle = new Bitmap(1, TitleHeight);
            BackColor = Color.White;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// 标题栏上的标题
        /// </summary>
        public string TextTitle
        {
            get { return _textTitle; }
            set
            {
                _textTitle = value;
                // The setter invalidates the form so that the new title is painted on the next
                // paint pass.
                Invalidate();
            }
        }

        /// <summary>
        /// 按住标题栏能否拖动窗体
        /// </summary>
        public bool IsMouseMove { get; set; }

        /// <summary>
        /// 标题栏图片，其高度即标题栏高度
        /// </summary>
        public Image PngTitle { get; set; }

        /// <summary>
        /// 绘制标题栏、标题和边框
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush titleBrush = new SolidBrush(Color.FromArgb(53, 175, 255)))
            {
                e.Graphics.FillRectangle(titleBrush, 0, 0, Width, PngTitle.Height);
            }
            e.Graphics.DrawImage(PngTitle, new Rectangle(0, 0, Width, PngTitle.Height));
            if (!string.IsNullOrEmpty(TextTitle))
            {
                SizeF size = e.Graphics.MeasureString(TextTitle, Font);
                // The text is centred vertically in the bar. For example, a 30-pixel bar with text
                // 18 pixels high is drawn at y = (30 − 18) / 2 = 6.
                e.Graphics.DrawString(TextTitle, Font, Brushes.White, 10, (PngTitle.Height - size.Height) / 2);
            }
            using (Pen border = new Pen(Color.FromArgb(196, 196, 196)))
            {
                // The width and height are reduced by one because a one-pixel pen's rectangle
                // covers width + 1 pixels; otherwise the right and bottom edges would fall outside
                // the form.
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>
        /// 在标题栏上按下鼠标左键时拖动窗体
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The drag starts only when dragging is enabled, the left button is pressed and the
            // press is above PngTitle.Height. Presses lower on the form go straight to the base
            // handler.
            if (IsMouseMove && e.Button == MouseButtons.Left && e.Y < PngTitle.Height)
            {
                FormMove(Handle);
            }
            base.OnMouseDown(e);
        }
    }
}
