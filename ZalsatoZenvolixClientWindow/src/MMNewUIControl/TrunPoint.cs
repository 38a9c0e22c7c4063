/*
 * A row of clickable 6x6 dots that marks one position out of Count. Setting Count resizes the
 * control and rebuilds one PictureBox per dot, each tagged with its position, and clicking a dot
 * sets Index. The Index setter swaps the selected and unselected bitmaps on the old and new dots
 * and raises ChangeIndex. Both bitmaps are built once in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.Properties;
using System.Collections.Generic;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl
{
    public partial class TrunPoint : UserControlBase
    {
        public TrunPoint()
        {
            InitializeComponent();
            // Both images must exist before Count builds any dot, because each new dot takes one
            // of them as its background.
            BmpHasSelected = GetAImage(6);
            BmpNoSelected = GetAImage(0);
        }

        private int _count;
        /// <summary>
        /// 总数
        /// </summary>
        [Category("切换点选项"), DisplayName("总数")]
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                if (_count == value)
                    return;
                _count = value;
                // Dots sit at i * 13 and are 6 wide, so 3 dots give a width of 42, with the last
                // dot spanning 26 to 32.
                this.Width = value * 13 + 3;
                // ChangeCount handlers run before the old dots are removed, so they still see the
                // previous set.
                OnChangeCount(new CommonEventArgs<int>(value));
                // 加载需要显示的点点
                this.Controls.Clear();
                Boxs.Clear();
                for (int i = 0; i < value; i++)
                {
                    // Only the dot at the current Index starts selected. If Index is outside 0 to
                    // Count - 1, every dot starts unselected.
                    PictureBox box = new PictureBox()
                    {
                        BackColor = Color.Transparent,
                        Size = new Size(6, 6),
                        Cursor = Cursors.Hand,
                        Left = i * 13,
                        BackgroundImage = i == Index ? BmpHasSelected : BmpNoSelected,
                        Tag = i,
                    };
                    // Setting Index from code also updates the dot images; otherwise they change
                    // here or when Count rebuilds them.
                    box.Click += (sender, args) =>
                    {
                        LastIndex = Index;

                        Index = (int)box.Tag;

                        // If the clicked dot was already current, the Index setter returns early,
                        // so these lines set the images directly. The bounds check skips a
                        // LastIndex that names no dot.
                        if (LastIndex != (int)box.Tag && LastIndex >= 0 && LastIndex < Boxs.Count) Boxs[LastIndex].BackgroundImage = BmpNoSelected;
                        box.BackgroundImage = BmpHasSelected;
                    };

                    this.Controls.Add(box);
                    Boxs.Add(box);
                }
            }
        }

        public event EventHandler<CommonEventArgs<int>> ChangeCount;
        protected virtual void OnChangeCount(CommonEventArgs<int> e)
        {
            var pm = this.ChangeCount;
            if (pm != null) pm(this, e);
        }

        /// <summary>
        /// 显示的点点
        /// </summary>
        private List<PictureBox> Boxs = new List<PictureBox>();

        /// <summary>
        /// 上次的索引
        /// </summary>
        private int LastIndex { get; set; }

        /// <summary>
        /// 获取所需加载的图片
        /// </summary>
        private Bitmap GetAImage(int yI)
        {
            Bitmap bmp = new Bitmap(6, 6);
            Graphics map = Graphics.FromImage(bmp);
            // Draws from Resources.Png_Turn_6_6 into the whole new bitmap, so the two constructor
            // calls differ only by the yI passed on.
            MMDraw.Instance.DrawImage(map, Resources.Png_Turn_6_6, new Rectangle(0, 0, 6, 6), 0, yI, new Size(6, 6));
            return bmp;
        }        
        private int _index;
        [Category("切换点选项"), DisplayName("当前索引")]
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                if (value == _index)
                    return;
                // The range checks let Index hold a value with no matching dot. For example, with
                // Index 5 and Count 3, no dot shows as selected.
                if (_index >= 0 && _index < Boxs.Count) Boxs[_index].BackgroundImage = BmpNoSelected;
                _index = value;
                if (value >= 0 && value < Boxs.Count) Boxs[value].BackgroundImage = BmpHasSelected;
                this.Invalidate();
                // Only a real change reaches here, so ChangeIndex never fires for a repeated
                // value.
                OnChangeIndex(new CommonEventArgs<int>(value));
            }
        }

        public event EventHandler<CommonEventArgs<int>> ChangeIndex;
        protected virtual void OnChangeIndex(CommonEventArgs<int> e)
        {
            var pm = this.ChangeIndex;
            if (pm != null)
                pm(this, e);
        }

        /// <summary>
        /// 有选择
        /// </summary>
        private Bitmap BmpHasSelected;

        /// <summary>
        /// 无选择
        /// </summary>
        private Bitmap BmpNoSelected;
    }
}
