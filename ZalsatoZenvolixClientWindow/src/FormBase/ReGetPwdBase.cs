using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.FormBase
{
    /// <summary>
    /// 找回密码窗口基类：标题图片和边框
    /// </summary>
    public class ReGetPwdBase : FormBase
    {
        private readonly Pen _borderPen = new Pen(Color.FromArgb(196, 196, 196));

        /// <summary>
        /// Initializes a new instance of the <see cref="ReGetPwdBase"/> class.
        /// </summary>
        public ReGetPwdBase()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// 绘制标题图片和边框
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawImage(Properties.Resources.Png_Login_UserPassword_Top, new Rectangle(0, 0, Width, 42));
            e.Graphics.DrawRectangle(_borderPen, 0, 0, Width - 1, Height - 1);
        }
    }
}
