/*
 * Draws a custom vertical scroll bar whose thumb is a picture box moved inside this control,
 * either stepping through pages (Init, InitNew, SetPageIndex, PageIndex) or mirroring a Panel's
 * vertical scroll (SetPanel, ReSetScroll). Dragging the thumb or clicking the track moves it and
 * raises MouseUpOrDown with the thumb's pixel offset. Once Load has run, the control itself
 * handles that event and turns the offset into Panel.VerticalScroll.Value. In the other direction,
 * panel wheel events move the thumb, and panel resizes recompute the thumb height through
 * SetMaxCount and raise Hided. After Load, thumb moves pass through PointConfrim, which clamps the
 * thumb to the track and records which edge it touches.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    /// <summary>
    /// Direction passed with MouseUpOrDown; during a drag, Down means the latest pointer sample is
    /// below the previous one.
    /// </summary>
    public enum Scroll
    {
        /// <summary>
        /// 上
        /// </summary>
        Up = 0,
        /// <summary>
        /// 下
        /// </summary>
        Down = 1,
        
    }
     
    public partial class ZenvolixPageScroll : UserControl
    {
        public ZenvolixPageScroll()
        {
            InitializeComponent();
            // Paints only in OnPaint, through a back buffer, so moving the thumb does not flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region 事件
        public event Ud MouseUpOrDown;
        protected virtual void OnMouseUpOrDown(Scroll scroll, int pageIndex)
        {
            if (MouseUpOrDown != null)
                MouseUpOrDown(this, scroll, pageIndex);
        }
        #endregion

        #region 定义

        /// <summary>
        /// Half of one page's span in pixels, set by Init and InitNew; PageIndex adds it so the
        /// thumb's page is rounded to the nearest page.
        /// </summary>
        public int Smart = 15;
        public delegate void Ud(object sender, Scroll scroll, int pageIndex);
        #endregion

        #region 变量
        /// <summary>
        /// Track pixels per page, Height / PageCount; it stays 1 until Init or InitNew runs.
        /// </summary>
        private double _splitY = 1;
        /// <summary>
        /// Largest Top the thumb can take with its bottom still inside the control.
        /// </summary>
        private int CHeight
        {
            get { return Height - picScroll.Height; }
        }

        readonly Pen BorderPen = new Pen(Color.FromArgb(218, 218, 218));
        /// <summary>
        /// Last two drag positions: [0] is the previous sample and [1] the latest, compared by
        /// UpOrDown.
        /// </summary>
        private int[] _upOrDown = new Int32[2];

        private int _pageCount = 1;
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }

        #endregion

        #region 方法

        private bool _isDrawBorder = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (IsDrawBorder)
                e.Graphics.DrawRectangle(BorderPen, 0, 0, Width - 1, Height - 1);
        }

        public void Init(int pageCount)
        {
            // The thumb is shown only when there is more than one page; zero or negative counts
            // also leave the other fields unchanged.
            picScroll.Visible = pageCount > 1;

            if (pageCount <= 0)
                return;

            picScroll.Top = 1;
            PageCount = pageCount;
            // Example: Height 600 and 4 pages give 150 px per page, a 150 px thumb and Smart 75;
            // 100 pages give 6 px, so the thumb is held at the 10 px minimum and Smart is 3.
            _splitY = (double)Height / ((double)PageCount);
            picScroll.Height = (int)_splitY >= 10 ? (int)_splitY : 10;
            Smart = (int)_splitY / 2;
        }
        public void InitNew(int pageCount)
        {
            // Same as Init, but the thumb keeps its current Top instead of returning to the top.
            picScroll.Visible = pageCount > 1;

            if (pageCount <= 0)
                return;

           
            PageCount = pageCount;
            _splitY = (double)Height / ((double)PageCount);
            picScroll.Height = (int)_splitY >= 10 ? (int)_splitY : 10;
            Smart = (int)_splitY / 2;
        }
        /// <summary>
        /// 不包括最顶页，从1开始
        /// </summary>
        /// <param name="pI"></param>
        public void SetPageIndex(int pI)
        {
            if (pI > PageCount)
            {
                return;
            }
            // Example: page 3 with 150 px per page puts the thumb at Top 300. Invoke marshals to
            // the UI thread, so the control's handle must already exist.
            double y = (pI - 1) * _splitY;
            this.Invoke(new MethodInvoker(() =>
                picScroll.Top = (int)y));
        }
        public int PageIndex()
        {
            // Example: Top 300 plus Smart 75 is 375; 375 / 150 is 2.5, truncated to 2, and page 3
            // is returned.
            int y= picScroll.Location.Y + Smart;
            int pageindex =(int) (y / _splitY) + 1;
            return pageindex;
        }

        private int _nowPoint = 0;
        private void PointConfrim()
        {
            Point nowPoint = picScroll.Location;
            int a = nowPoint.Y;
            if (picScroll.Location.X < 0)
            {
                picScroll.Top = a;
            }

            if (a <= 0)
            {
                _nowPoint = 0;
                picScroll.Top = 1;
                return;
            }

            // The handler is detached while Top is written, so the bottom clamp does not call back
            // into this method.
            if (a >= CHeight)
            {
                // Edge state read by picScroll_MouseMove: 0 at the top, 1 in between, 2 at the
                // bottom.
                _nowPoint = 2;
                picScroll.LocationChanged -= picScroll_LocationChanged;
                picScroll.Top = CHeight;
                picScroll.LocationChanged += picScroll_LocationChanged;
                return;
            }
            _nowPoint = 1;
        }

        private bool _isDown = false;
        private int _downY = 0;
        private int _last;

        private bool UpOrDown()
        {
            // True when the latest sample is below the previous one, meaning the drag is going
            // down.
            int a = _upOrDown[1] - _upOrDown[0];
          
            if (a > 0)
                return true;
            return false;
        }

        private void ZenvolixPageScroll_SizeChanged(object sender, EventArgs e)
        {
            // The thumb spans the full width, and the track height just changed, so its position
            // is checked again.
            picScroll.Width = Width;
            PointConfrim();
        }

        private void picScroll_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            _isDown = true;
            // Offset of the grab point inside the thumb; subtracting it later keeps the thumb from
            // jumping to the pointer.
            _downY = e.Y;
            _upOrDown[1] = e.Y;
            _last = picScroll.Location.Y;
        }


        void picScroll_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // Pointer Y in this control's coordinates minus the grab offset, which is the Top the
            // thumb should take.
            int y = PointToClient(MousePosition).Y - _downY;

            if (y < 0 || y > CHeight)
            {
                // Outside the track the thumb is pinned to the nearer edge, and the event is still
                // raised so listeners follow it.
                if (y < 0)
                    picScroll.Top = 1;
                if (y > CHeight)
                    picScroll.Top = CHeight;
                OnMouseUpOrDown(UpOrDown() ? Zalsato.Zenvolix.Client.Window.Controls.Scroll.Down : Zalsato.Zenvolix.Client.Window.Controls.Scroll.Up, picScroll.Location.Y - 1);
                return;
            }

            _upOrDown[0] = _upOrDown[1];
            _upOrDown[1] = y;
            _last = y;

            if (!_isDown)
                return;

            // At an edge the thumb moves only away from it: at the top it must move down, and at
            // the bottom it must move up.
            switch (_nowPoint)
            {
                case 0:
                    if (!UpOrDown() || y < 0)
                        return;
                    break;
                case 1:
                    break;
                case 2:
                    if (UpOrDown() || y > CHeight)
                        return;
                    break;
            }
            picScroll.Top = y;
            OnMouseUpOrDown(UpOrDown() ? Zalsato.Zenvolix.Client.Window.Controls.Scroll.Down : Zalsato.Zenvolix.Client.Window.Controls.Scroll.Up, picScroll.Location.Y - 2);
        }

        private void picScroll_MouseUp(object sender, MouseEventArgs e)
        {
            _isDown = false;
            _downY = 0;
        }

        private void picScroll_LocationChanged(object sender, EventArgs e)
        {
            PointConfrim();
        }
      
        #endregion 
 
 

        private void ZenvolixPageScroll_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the track, not on the thumb, moves the thumb's top edge to the click
            // point.
            picScroll.Top = e.Y;
            OnMouseUpOrDown(Zalsato.Zenvolix.Client.Window.Controls.Scroll.Down, picScroll.Location.Y);
        }

        public int MaxCount { get; set; }
    
        public void SetMaxCount(int i)
        {
            // Thumb hidden when there is nothing to scroll or the overflow does not fit inside the
            // track.
            if (i <= 0)
            {
                picScroll.Visible = false;
                return;
            }
            if (Height <= i)
            {
                picScroll.Visible = false;
                return;
            }
            if (!Visible)
                Visible = true;
            if (!picScroll.Visible)
                picScroll.Visible = true;
            MaxCount = i;
            // Example: Height 600 and overflow 450 leave a 150 px thumb; the height never drops
            // below 16 px.
            picScroll.Height = Height - i < 16 ? 16 : Height - i;
            if (picScroll.Top <= 0)
                picScroll.Top = 1;
        }
        public void SetIndex(int i)
        {
            picScroll.Top = i;
        }

        /// <summary>
        /// 是否绘制边框
        /// </summary>
        public Boolean IsDrawBorder
        {
            get { return this._isDrawBorder; }
            set
            {
                // Repaints only when the value actually changes.
                if (_isDrawBorder != value)
                {
                    _isDrawBorder = value;
                    this.Invalidate();
                }
            }
        }

        private void picScroll_SizeChanged(object sender, EventArgs e)
        {
            // Rebuilds the thumb image to match its new height: a 2 px cap from the resource's top
            // rows, a filled body, and a 2 px cap from its lower rows.
            Bitmap bitmap = new Bitmap(6, picScroll.Height);
            Graphics graph = Graphics.FromImage(bitmap);
            graph.Clear(BackColor);
          
            // Example: a 150 px thumb gives i = 146, so the body covers y 4 to 141 and the bottom
            // cap sits at y 142.
            int i = picScroll.Height - 4;
           
            graph.DrawImage(Resources.Png_ScrollBar_Style_6_2, new RectangleF(0,2,6,2),new RectangleF(0,0,6,2),GraphicsUnit.Pixel);
         
            graph.FillRectangle(new SolidBrush(Color.FromArgb(162, 180, 200)), 0, 4, 6, i - 8);
            graph.DrawImage(Resources.Png_ScrollBar_Style_6_2, new RectangleF(0, i-4, 6, 2), new RectangleF(0, 2, 6, 2), GraphicsUnit.Pixel);
            
            picScroll.Image = bitmap;
          
         }

        /// <summary>
        /// 加载添加事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZenvolixPageScroll_Load(object sender, EventArgs e)
        {
            // These handlers are wired only once Load runs, so earlier resizes and moves are not
            // clamped and the control does not yet drive the panel.
            this.SizeChanged += ZenvolixPageScroll_SizeChanged;
            picScroll.LocationChanged += picScroll_LocationChanged;
             
            MouseUpOrDown +=ZenvolixPageScroll_MouseUpOrDown;
        }
        /// <summary>
        /// 滚动条滑动，同步Pannel滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="scroll"></param>
        /// <param name="pageIndex"></param>
        void ZenvolixPageScroll_MouseUpOrDown(object sender, Scroll scroll, int pageIndex)
        {
            if (Panel == null)
                return;
 
            // The thumb offset is scaled from panel height to content height. Example: panel 600,
            // content 2400 and offset 150 give Value 600; offset 500 gives 2000, which is capped
            // at 1800.
            double rate =  ((double)pageIndex / Panel.Height);
            double z = Panel.DisplayRectangle.Height * rate;
            int index = (int)z;
            try
            {
                if (index > Panel.DisplayRectangle.Height - Panel.Height)
                {
                    index = Panel.DisplayRectangle.Height - Panel.Height;
                }
                // Setting Value outside the scroll range throws; the empty catch leaves the panel
                // where it was.
                Panel.VerticalScroll.Value =index;
            }
            catch
            {
            }
        }
        public Panel Panel { get; set; }
        /// <summary>
        /// 滚动条同步Panel
        /// </summary>
        /// <param name="panel"></param>
        public void SetPanel(Panel panel)
        {
            // Handlers on the previously linked panel are removed so it no longer drives this
            // control; a non-null panel is expected, since it is subscribed at once.
            if (Panel != null)
            {
                Panel.MouseWheel -= Panel_MouseWheel;
                Panel.SizeChanged -= Panel_SizeChanged;
                Panel.Disposed -= Panel_Disposed;
            }
            Panel = panel;
            Panel.MouseWheel += Panel_MouseWheel;
            Panel.SizeChanged += Panel_SizeChanged;
            Panel.Disposed += Panel_Disposed;
        }
        /// <summary>
        /// 资源释放的时候，
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Panel_Disposed(object sender, EventArgs e)
        {
            // The Disposed handler and the Panel reference stay; ReSetScroll and Panel_MouseWheel
            // check IsDisposed before using the panel.
            Panel.MouseWheel -= Panel_MouseWheel;
            Panel.SizeChanged -= Panel_SizeChanged;
        }
        /// <summary>
        /// Panel大小发生变化的时候，遥控重置滚动条的大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Panel_SizeChanged(object sender, EventArgs e)
        {
            ReSetScroll();
        }
        /// <summary>
        /// 重置滚动条的大小
        /// </summary>
        public void ReSetScroll()
        {
            if (Panel == null)
                return;

            if (Panel.IsDisposed)
                return;

            // Overflow scaled to panel height. Example: content 2400 and panel 600 give 1800 /
            // 2400 * 600 = 450, which SetMaxCount turns into a 150 px thumb.
            double h = ((double)(Panel.DisplayRectangle.Height - (Panel.Height)) / Panel.DisplayRectangle.Height) * (Panel.Height);
            int count = (int)h;
            SetMaxCount(count);
            // The argument is false only when the overflow truncates to 0, which happens when the
            // content fits the panel.
            OnHided(new CommonEventArgs<bool>(count==0?false:true));

            
        }
        /// <summary>
        /// panel滚动条的时候，同步滚动条的滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Panel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Panel == null)
                return;

            if (Panel.IsDisposed)
                return;

            try
            {
                // Inverse of the mapping in ZenvolixPageScroll_MouseUpOrDown. Value 600 of content
                // 2400 in a 600 panel puts the thumb at Top 150.
                var rate = ((double)Panel.VerticalScroll.Value / Panel.DisplayRectangle.Height);
                double ss = Panel.Height * rate;

                // The new Top triggers LocationChanged, so PointConfrim clamps it to the track.
                SetIndex((int)ss);
            }
            catch
            {
            }
       
        }
        /// <summary>
        /// 当隐藏滚动条的时候，触发的事件
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> Hided;
        protected virtual void OnHided(CommonEventArgs<bool> e)
        {
            // Copied to a local so a handler removed on another thread between the check and the
            // call does not leave a null.
            EventHandler<CommonEventArgs<bool>> handler = Hided;
            if (handler != null)
                handler(this, e);
        }
    }
}
