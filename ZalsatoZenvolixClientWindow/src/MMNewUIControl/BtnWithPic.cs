/*
 * Draws a clickable icon followed by a text label and sizes itself to fit both. Setting the icon
 * or the text sets the size to icon width plus measured text width plus a 4-pixel gap, with height
 * half the icon's height, then repaints. A font change resets only the width. Painting draws the
 * icon, then the text in ForeColor, or in light grey when disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.DrawFolder;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl
{
    [DefaultEvent("Click")]
    public partial class BtnWithPic : Zalsato.Zenvolix.Client.Window.ControlBase.UserControlBase
    {
        /// <summary>
        /// This initialiser bypasses the BtnText setter, so no resizing happens until a property is
        /// assigned or the font changes.
        /// </summary>
        private string _btnText = "未设置";

        public BtnWithPic()
        {
            InitializeComponent();
            // The text colour is read only in OnPaint, so a colour change needs a repaint.
            ForeColorChanged += BtnWithPic_ForeColorChanged;
        }

        private void BtnWithPic_ForeColorChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private Bitmap _ico;

        [Category("图片按钮选项")]
        [DisplayName("图标")]
        public Bitmap Ico
        {
            // A missing icon becomes a blank 20x20 bitmap kept in the field, so readers never get
            // null.
            get { return _ico ?? (_ico = new Bitmap(20, 20)); }
            set
            {
                _ico = value;
                // An icon set while the text is empty keeps the current size but still repaints.
                if (!string.IsNullOrEmpty(BtnText))
                {
                    Size strSize = TextRenderer.MeasureText(BtnText, Font);
                    // Example: a 20x40 icon with text 50 pixels wide gives a 74x20 button.
                    Size = new Size(Ico.Width + strSize.Width + 4, Ico.Height / 2);
                }
                Invalidate();
            }
        }


        [DisplayName("文本")]
        [Category("图片按钮选项")]
        public string BtnText
        {
            get { return _btnText; }
            set
            {
                _btnText = value;
                if (Ico != null)
                {
                    Size strSize = TextRenderer.MeasureText(value, Font);
                    Size = new Size(Ico.Width + strSize.Width + 4, Ico.Height / 2);
                }
                Invalidate();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The text is measured again in the font it is drawn with: an inherited font comes
            // when the button joins its parent, after the designer's size, whose height stays.
            Width = Ico.Width + TextRenderer.MeasureText(BtnText, Font).Width + 4;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size btnSize = TextRenderer.MeasureText(BtnText, Font);
            // The two calls differ only in the offset argument: 0 when enabled, half the icon's
            // height when disabled.
            if (Enabled)
                MMDraw.Instance.DrawImage(e.Graphics, Ico, new Rectangle(0, 0, Ico.Width, Ico.Width), 0, 0,
                                          new Size(Ico.Width, Ico.Width));
            else
                MMDraw.Instance.DrawImage(e.Graphics, Ico, new Rectangle(0, 0, Ico.Width, Ico.Width), 0, Ico.Height / 2,
                                          new Size(Ico.Width, Ico.Width));
            // Text starts after the icon and the 4px gap, centred vertically, drawn by the renderer
            // that measured it for the button's width.
            TextRenderer.DrawText(e.Graphics, BtnText, Font, new Point(Ico.Width + 4, Height / 2 - btnSize.Height / 2),
                                  Enabled ? ForeColor : Color.FromArgb(204, 204, 204));
        }
    }
}
