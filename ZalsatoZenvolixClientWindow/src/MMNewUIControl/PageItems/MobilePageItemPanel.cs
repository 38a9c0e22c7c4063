/*
 * A clickable grid cell that paints its own content: an icon centred and raised 10 pixels, and a
 * name centred in a 20-pixel strip near the bottom in the control's ForeColor. Changing either
 * property invalidates the control so it repaints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 手机页面的一格：图标和名称（如“应用(12)”）
    /// </summary>
    public class MobilePageItemPanel : UserControlBase
    {
        private Image _image;
        private string _itemName;

        /// <summary>
        /// 以手形光标创建
        /// </summary>
        public MobilePageItemPanel()
        {
            this.Cursor = Cursors.Hand;
            this.ForeColor = Color.White;
        }

        /// <summary>
        /// 图标
        /// </summary>
        [Category("格子")]
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [Category("格子")]
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                _itemName = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image != null)
            {
                // The image is drawn at its own size, not scaled; for example, a 48×48 icon in a
                // 100×100 cell lands at (26, 16).
                e.Graphics.DrawImage(_image, (this.Width - _image.Width) / 2, (this.Height - _image.Height) / 2 - 10);
            }
            // Nothing is drawn for a null or empty name.
            if (!string.IsNullOrEmpty(_itemName))
            {
                using (Brush brush = new SolidBrush(this.ForeColor))
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
                {
                    // The text band starts 24 pixels above the bottom edge and is 20 pixels high,
                    // so it ends 4 pixels above that edge.
                    e.Graphics.DrawString(_itemName, this.Font, brush, new RectangleF(0, this.Height - 24, this.Width, 20), format);
                }
            }
        }
    }
}
