/*
 * A progress bar whose track colour, ProgressBackColor, reads and writes the inherited
 * ControlColor. The constructor starts it at a light blue-grey.
 */
using System.ComponentModel;
using System.Drawing;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    /// <summary>
    /// 进度条：ProgressBar_Package，轨道颜色为 ProgressBackColor
    /// </summary>
    public class ProgressBar : ProgressBar_Package
    {
        /// <summary>
        /// 以默认的浅色轨道创建
        /// </summary>
        public ProgressBar()
        {
            this.ProgressBackColor = Color.FromArgb(220, 228, 236);
        }

        /// <summary>
        /// 轨道（未完成部分）的颜色
        /// </summary>
        [Category("进度条选项")]
        public Color ProgressBackColor
        {
            // This is only a second name for ControlColor, so setting either one changes both.
            get { return this.ControlColor; }
            set { this.ControlColor = value; }
        }
    }
}
