/*
 * Draws TextShow horizontally centered, twice: first in white one pixel lower, then in ForeColor
 * at the normal position. The white copy shows as a light edge under the colored text.
 * InitializeComponent makes the background transparent, so only the text is painted over the
 * parent.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    public class TextShadow : UserControlBase
    {
        private string _textShow;
        /// <summary>
        /// Only horizontal alignment is centered. Vertical placement stays at the top of the
        /// rectangle.
        /// </summary>
        private readonly StringFormat sf = new StringFormat { Alignment = StringAlignment.Center };
        private System.ComponentModel.IContainer components = null;

        [System.ComponentModel.DisplayName("文本")]
        [System.ComponentModel.Category("文字阴影设置")]
        public string TextShow
        {
            get { return _textShow; }
            set
            {
                _textShow = value;
                // Invalidate makes a new text value show on the next paint.
                Invalidate();
            }
        }

        public TextShadow()
        {
            InitializeComponent();
            ForeColor = Color.FromArgb(255, 132, 0);
        }

        #region Control Event
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The white copy is drawn first so the ForeColor text covers it except for the lowered
            // edge.
            e.Graphics.DrawString(TextShow, Font, new SolidBrush(Color.FromArgb(255, 255, 255)), new RectangleF(ClientRectangle.X, ClientRectangle.Y + 1, ClientRectangle.Width, ClientRectangle.Height), sf);
            e.Graphics.DrawString(TextShow, Font, new SolidBrush(ForeColor), ClientRectangle, sf);
        }
        #endregion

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
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Name = "TextShadow";
            this.ResumeLayout(false);
        }
    }
}
