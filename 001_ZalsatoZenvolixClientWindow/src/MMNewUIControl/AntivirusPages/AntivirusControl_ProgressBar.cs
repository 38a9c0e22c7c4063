using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages
{
    /// <summary>
    /// 扫描与清理的进度条：在背景图上按进度（0-100）画出进度
    /// </summary>
    public class AntivirusControl_ProgressBar : UserControlBase
    {
        private int _value;

        /// <summary>
        /// 进度（百分比，超出范围时取最近的值）
        /// </summary>
        [Category("进度条")]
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
            using (Brush brush = new SolidBrush(Color.FromArgb(72, 181, 54)))
            {
                e.Graphics.FillRectangle(brush, 0, 0, this.Width * _value / 100, this.Height);
            }
        }
    }
}
