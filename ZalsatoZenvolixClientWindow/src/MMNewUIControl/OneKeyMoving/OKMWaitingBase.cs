/*
 * A white 386x155 base control for the one-key-moving waiting panels. It paints a light divider at
 * y=106, a pale grey footer band below that, a one-pixel grey border and a title image at the
 * top-left. Subclasses such as OKMTipsPanel2 place their controls over this painted frame. Both
 * pens are readonly fields created once and reused on every paint.
 */
using System.ComponentModel;
using System.Drawing;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    /// <summary>
    /// OKM匹配过程显示控件--基窗体
    /// </summary>
    public class OKMWaitingBase : UserControlBase
    {
        #region 变量
        /// <summary>
        /// 外边框画笔
        /// </summary>
        private readonly Pen BorderPen = new Pen(Color.FromArgb(158, 158, 158));

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 分割线画笔
        /// </summary>
        private readonly Pen LinePen = new Pen(Color.FromArgb(232, 232, 232));
        #endregion
        /// <summary>
        /// 清理UI
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OKMWaitingBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "OKMWaitingBase";
            this.Size = new System.Drawing.Size(386, 155);
            this.ResumeLayout(false);

        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public OKMWaitingBase()
        {
            InitializeComponent();
        }
        #endregion

        #region 绘制
        //绘制

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e">绘制AG对象</param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The base paint runs first, so the divider, footer, border and title are drawn over
            // whatever it paints.
            base.OnPaint(e);

            //分割线
            e.Graphics.DrawLine(LinePen, 0, 106 , Width, 106 );
            // The footer starts one pixel below the divider and spans Width-2 from x=1, so it
            // stays inside the border. With the default height it runs from 107 to 156, covering
            // the last rows of the 155-pixel control.
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(247, 247, 247)), 1, 107, Width - 2, 49);
            // Width-1 and Height-1 are used because DrawRectangle covers one pixel more than its
            // size. Without them the right and bottom edges would fall outside the control.
            e.Graphics.DrawRectangle(BorderPen, 0, 0, Width - 1, Height - 1);

            // The title image is drawn last so it sits on top of the border's top-left corner.
            MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_TitleTop1, Point.Empty);
        }
        #endregion
    }
}
