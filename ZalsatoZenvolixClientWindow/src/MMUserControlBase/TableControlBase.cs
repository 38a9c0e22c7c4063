/*
 * Paints a table backdrop. When HasTopButton is set, it fills a white band of height TopHeight and
 * draws a divider line at its bottom edge. It then draws a split-line image at each x position in
 * SplitWidth, with the image's top edge at TopHeight. Each property setter triggers a repaint.
 * HasTopButton and SplitWidth repaint only InvaRect, while TopHeight repaints the whole control.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMUserControlBase
{
    /// <summary>
    /// 表格基类
    /// </summary>
    public class TableControlBase : UserControlBase
    {

        #region 委托
        
        /// <summary>
        /// 当把界面清空了，再显示时，初始化该界面内容
        /// </summary>
        public delegate void InitDelegate();

        #endregion
        public TableControlBase()
        {
            this.InitializeComponent();
            // Width here comes from the Size set just before in InitializeComponent, giving an 819
            // by 80 strip. InvaRect is readonly, so it keeps that size after the control is
            // resized.
            this.InvaRect = new Rectangle(0, 0, this.Width, 80);
        }
        
        #region 字段

        private System.ComponentModel.IContainer components;
        private bool _hasTopButton = true;
        private readonly System.Drawing.Rectangle InvaRect;
        /// <summary>
        /// 分割线画笔
        /// </summary>
        protected Pen BorderPen = new Pen(Color.FromArgb(210, 210, 210));

        /// <summary>
        /// 分隔区间
        /// </summary>
        private int[] _splitWidth = new[] { 257, 383, 509, 672 };

        /// <summary>
        /// 顶部区域高度
        /// </summary>
        private int _topHeight = 39;

        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置是否含有顶部按钮栏
        /// </summary>
        [System.ComponentModel.Category("表格属性")]
        [System.ComponentModel.DisplayName("是否含有顶部按钮栏")]
        public bool HasTopButton
        {
            get
            {
                return _hasTopButton;
            }
            set
            {
                _hasTopButton = value;              
                // Only the fixed strip from the constructor is invalidated, not the whole control.
                Invalidate(InvaRect);
            }
        }
        /// <summary>
        /// 获取或设置分隔区间
        /// </summary>
        [System.ComponentModel.Category("表格属性")]
        [System.ComponentModel.DisplayName("分隔区间")]
        public int[] SplitWidth
        {
            get { return _splitWidth; }
            set
            {
                _splitWidth = value;               
                Invalidate(InvaRect);
            }
        }


        /// <summary>
        /// 获取或设置顶部区域高度
        /// </summary>
        [System.ComponentModel.Category("表格属性")]
        [System.ComponentModel.DisplayName("顶部区域高度")]
        public int TopHeight
        {
            get { return _topHeight; }
            set
            {
                _topHeight = value;
                // Changing the height moves both the band and every split image, so the whole
                // control is invalidated.
                Invalidate();
            }
        }


        private bool HasLoad { get; set; }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TableControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.Name = "TableControlBase";
            this.Size = new System.Drawing.Size(819, 606);
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (HasTopButton)
            {
                // The band spans the current width from y 0 to TopHeight. With the default of 39,
                // it covers rows 0 to 38, and the divider is drawn on row 39.
                e.Graphics.FillRectangle(Brushes.White,0,0,Width,TopHeight);
                e.Graphics.DrawLine(BorderPen, 0, TopHeight, this.Width, TopHeight);
            }

            // A null array skips the split images entirely; an empty array draws none.
            if (SplitWidth != null)
            {
                foreach (int item in SplitWidth)
                {
                    // With the defaults, images are placed at x 257, 383, 509 and 672, each with
                    // its top edge at y 39.
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_Split_Line, new Point(item, TopHeight));
                }
            }
        }

        
    }
}
