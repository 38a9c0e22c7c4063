/*
 * A 14 by 14 user-painted check box. A click flips Checked while the control is enabled, and each
 * real change of Checked repaints and raises ChangeChecked with the new value. OnPaint fills the
 * area with BackGround, draws a one-pixel border with the pen that BorderColor keeps in step, and
 * draws CheckedImage over the whole control only while checked.
 */
using System;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Controls;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    /// <summary>
    /// 单选框
    /// </summary>
    public partial class CheckBoxSingle : UserControl
    {
        #region 构造函数

        public CheckBoxSingle()
        {
            InitializeComponent();
            // With double buffering and all painting done in OnPaint, the clear-then-draw sequence
            // below does not flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            // Field initializers run before this body, so the pen starts with the default gray
            // border colour. OnPaint needs this pen to exist.
            this.BorderPen = new Pen(this.BorderColor);

            EventHandler ok = (object sender, EventArgs args) =>
            {                
                // Toggling through the Checked setter means a click also repaints and raises
                // ChangeChecked.
                if (this.Enabled) this.Checked = !this.Checked;
            };

            this.Click += ok;
        }


        #endregion
        
        #region 属性

        [DisplayName("边框颜色")]
        public Color BorderColor
        {
            get
            {
                return this._borderColor;
            }
            set
            {
                this._borderColor = value;
                // OnPaint draws with BorderPen, not with _borderColor, so the pen is rebuilt
                // whenever the colour changes.
                this.BorderPen = new Pen(value);
                this.Invalidate();
            }
        }

        [DisplayName("背景颜色")]
        public Color BackGround
        {
            get
            {
                return _backGround;
            }
            set
            {
                _backGround = value;
                this.Invalidate();
            }
        }

        [DisplayName("选择状态")]
        public bool Checked
        {
            get
            {
                return this._checked;
            }
            set
            {
                // A disabled control ignores every assignment, including ones made from code.
                // Assigning the current value raises no event.
                if (_checked == value || (!this.Enabled)) return;
                this._checked = value;
                this.Invalidate();
                // The event fires after the repaint is queued and carries the new state.
                OnChangeChecked(new CommonEventArgs<bool>(value));
            }
        }

        [DisplayName("选中时的样式")]
        public Bitmap CheckedImage
        {
            get
            {
                return this._checkedImage;
            }
            set
            {
                this._checkedImage = value;
            }
        }

        #endregion

        #region 事件

        public event EventHandler<CommonEventArgs<bool>> ChangeChecked;
        protected virtual void OnChangeChecked(CommonEventArgs<bool> e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list.
            var pm = this.ChangeChecked;
            if (pm != null) pm(this, e);
        }

        #endregion

        #region 重写方法

        /// <summary>
        /// Clears to BackGround, draws the border, then draws the image if checked. A one-pixel pen
        /// covers width + 1 pixels, so Width - 1 by Height - 1 puts a 14x14 control's border on
        /// pixels 0 through 13.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // 清除前台
            e.Graphics.Clear(this.BackGround);
            // 绘制边框                
            // 画边框颜色
            e.Graphics.DrawRectangle(BorderPen, 0, 0, Width - 1, Height - 1);
            // 绘制图片
            if (this.Checked) MMDraw.Instance.DrawImage(e.Graphics, this.CheckedImage, Point.Empty, this.Size);
        }

        #endregion
        
        #region 字段区

        /// <summary>
        ///  边框颜色
        /// </summary>
        private Color _borderColor = Color.FromArgb(172, 172, 172);

        /// <summary>
        ///  画边框颜色的笔
        /// </summary>
        private Pen BorderPen;

        /// <summary>
        /// 背景色
        /// </summary>
        private Color _backGround = Color.FromArgb(248, 248, 248);

        /// <summary>
        ///  选择状态
        /// </summary>
        private bool _checked = false;

        /// <summary>
        /// 选中时的样式
        /// </summary>
        private Bitmap _checkedImage = Properties.Resources.Png_CheckBox_Checked;
        #endregion
    }
}
