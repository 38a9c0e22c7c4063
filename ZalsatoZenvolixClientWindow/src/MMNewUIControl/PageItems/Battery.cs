using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 电池：在电池图上按电量（0-100）画出电量条
    /// </summary>
    public class Battery : UserControlBase
    {
        private int _value;

        /// <summary>
        /// 电量（百分比，超出范围时取最近的值）
        /// </summary>
        [Category("电池")]
        public int Value
        {
            get { return _value; }
            set
            {
                _value = Math.Max(0, Math.Min(100, value));
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The level bar fills the battery body, one pixel inside its border and left of the tip.
            int width = (this.Width - 5) * _value / 100;
            using (Brush brush = new SolidBrush(_value <= 20 ? Color.FromArgb(240, 80, 60) : Color.FromArgb(72, 181, 54)))
            {
                e.Graphics.FillRectangle(brush, 2, 2, width, this.Height - 4);
            }
        }
    }
}
