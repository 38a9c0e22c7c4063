/*
 * Draws and drives one row of a two-level side menu bound to a MenuItemModel. SetMenuItem
 * subscribes to the model's change events, and for an item with ListChildUIModel it builds a
 * nested MMTreeViewItem per child, stacked in 40-pixel rows below its own 40-pixel header. Clicks
 * toggle the model's Expansion or IsSelect and report the chosen model through
 * MenuItemModel.OnClick, while model events come back in to repaint, resize and show or hide the
 * delete button. Rows are chained through PrevMenuItem and NextMenuItem, and an expand or collapse
 * restacks the rows below through SetLocation. OnPaint reads MenuItemModel throughout, so
 * SetMenuItem has to run before the control is painted or clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTreeViewFolder
{
    /// <summary>
    /// 树形菜单的每一项
    /// 包含 搜索结果，新手教程，按分类，按用途
    /// </summary>
    public partial class MMTreeViewItem : UserControlBase
    {
        /// <summary>
        /// Drawing resources made once in the constructor and reused by every OnPaint call:
        /// BorderPen draws the light separator lines of root rows, and SelectedBrush and
        /// SelectedPen draw the fill and top and right edges of a selected or hovered leaf.
        /// </summary>
        readonly Pen BorderPen;
        readonly Font ChildFont;
        readonly Font CountFont;
        readonly Font RootFont;
        readonly SolidBrush SelectedBrush;
        readonly Pen SelectedPen;
        /// <summary>
        /// Centres text on the x it is drawn at, so the badge number stays centred on x 143 whether
        /// it has one digit or two.
        /// </summary>
        readonly StringFormat sf;
        /// <summary>
        /// 上一个树形菜单
        /// </summary>
        public MMTreeViewItem PrevMenuItem { get; set; }

        /// <summary>
        /// 下一个树形菜单
        /// </summary>
        public MMTreeViewItem NextMenuItem { get; set; }

        /// <summary>
        /// 菜单模型数据
        /// </summary>
        public MenuItemModel MenuItemModel { get; set; }
        private string _menuText;
        /// <summary>
        /// 菜单文字
        /// </summary>
        public string MenuText
        {
            get { return _menuText; }
            set
            {
                // Repaints at once because OnPaint draws the title from this value through
                // MenuDisplay.
                _menuText = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Expand arrow for root rows; OnPaint reassigns it from resources on each root paint
        /// before any rotation.
        /// </summary>
        private System.Drawing.Bitmap _arrow;
        private int _count;
        /// <summary>
        /// 计数
        /// </summary>
        public int Count
        {
            set
            {
                // Drives the badge OnPaint draws for a selected or hovered leaf; only values above
                // zero are shown, so zero or less hides it.
                _count = value;
                Invalidate();
            }
            get
            {
                return _count;
            }
        }

        /// <summary>
        /// 构造
        /// </summary>
        public MMTreeViewItem()
        {
            this.BorderPen = new Pen(Color.FromArgb(243, 243, 243));
            this.ChildFont = new Font("宋体", 11f);
            this.CountFont = new Font("Arial", 8f);
            this.RootFont = new Font("宋体", 11f, FontStyle.Bold);
            this.SelectedBrush = new SolidBrush(Color.FromArgb(161, 180, 202));
            this.SelectedPen = new Pen(Color.FromArgb(126, 143, 162));
            this.sf = new StringFormat() { Alignment = StringAlignment.Center };
            this._arrow = Window.Properties.Resources.ComboboxArrow;
            InitializeComponent();
            // Each row handles its own click here; for child rows SetMenuItem adds a second
            // handler from the parent, which runs after this one because it is subscribed later.
            this.Click += new EventHandler(this.MMTreeViewItem_Click);
            // Enter and leave only flip ButtonState; OnPaint then draws the hover fill for enabled
            // leaf rows that are not selected.
            this.MouseEnter += new EventHandler((object sender, EventArgs args) => { ButtonState = EButtonStyle.Hover; });
            this.MouseLeave += new EventHandler((object sender, EventArgs args) => { ButtonState = EButtonStyle.Normal; });
        }

        /// <summary>
        /// 按钮的状态
        /// </summary>
        private EButtonStyle _buttonState;
        private EButtonStyle ButtonState
        {
            set
            {
                // Repaints only when the state really changes, so repeated enter or leave events
                // cause no extra redraws.
                if (_buttonState != value)
                {
                    _buttonState = value;
                    Invalidate();
                }
            }
            get
            {
                return _buttonState;
            }
        }

        /// <summary>
        /// 设置删除图标的可见性
        /// </summary>
        private void SetDeleteVis(bool b)
        {
            // Hiding moves the button 10 pixels past the right edge instead of changing Visible;
            // showing puts it at x 137, inside the row's designer width of 169.
            btnDelete.Location = !b ? new Point(this.Width + 10, 10) : new Point(137, 10);
        }

        /// <summary>
        /// 树形菜单项,被单击时
        /// </summary>
        void MMTreeViewItem_Click(object sender, EventArgs e)
        {
            // Disabled items ignore clicks entirely: no toggle, no selection and no OnClick.
            if (!this.MenuItemModel.Enable) return;
            // Runs before the branches below, so for a root with children the Expansion checked
            // next is already toggled, and a click that expands it starts the matching MMPVModel.
            MethodExpansion();
            if (!this.MenuItemModel.IsRoot)
            {
                if (this.MenuItemModel.Parent != null)
                {
                    // A child records itself as its parent's Defalut, so a later click on a root
                    // parent reselects this child.
                    this.MenuItemModel.Parent.Defalut = this.MenuItemModel;
                }
            }
            else
            {
                if (this.MenuItemModel.Expansion)
                {
                    MMPVModel mm = null;
                    // Only these four fixed root titles start an MMPVModel; any other title goes
                    // straight to the default-child handling. The match uses the full MenuText,
                    // not the shortened MenuDisplay.
                    switch (MenuText)
                    {
                        case "手机应用":
                            mm = new MMPVModel(MMPVType.RecommendApplicationMenu);
                            mm.ZalsatoExecuteAsyn();
                            break;
                        case "本地资源":
                            mm = new MMPVModel(MMPVType.LocalManage);
                            mm.ZalsatoExecuteAsyn();
                            break;
                        case "最近下载":
                            mm = new MMPVModel(MMPVType.RecentlyApplication);
                            mm.ZalsatoExecuteAsyn();
                            break;
                        case "工具箱":
                            mm = new MMPVModel(MMPVType.ToolOfBox);
                            mm.ZalsatoExecuteAsyn();
                            break;
                    }
                }
                // A root with an enabled default child selects that child and reports it instead
                // of itself, then returns; without one, control falls through and the root's own
                // model is reported.
                MenuItemModel mim = this.MenuItemModel.Defalut;
                if (mim != null && mim.Enable)
                {
                    mim.IsSelect = true;
                    this.MenuItemModel.OnClick(new CommonEventArgs<MenuItemModel>(mim));
                    return;
                }
            }
            // Reached by every enabled child click and by roots that have no enabled default
            // child.
            this.MenuItemModel.OnClick(new CommonEventArgs<MenuItemModel>(this.MenuItemModel));
        }

        /// <summary>
        /// 方法展开
        /// </summary>
        private void MethodExpansion()
        {
            if (!this.MenuItemModel.Enable) return;
            // Items with a child list only toggle Expansion; leaf items are set selected, and
            // selection is never cleared here.
            if (this.MenuItemModel.ListChildUIModel != null)
            {
                this.MenuItemModel.Expansion = !this.MenuItemModel.Expansion;
            }
            else
            {
                this.MenuItemModel.IsSelect = true;
            }
        }

        /// <summary>
        /// 菜单栏标题的显示
        /// </summary>
        public string MenuDisplay
        {
            get
            {
                // Titles are cut to their first five characters, so a seven-character title shows
                // only five; a null title shows the fixed placeholder below.
                if (MenuText != null)
                {
                    if (MenuText.Length < 5)
                    {
                        return MenuText;
                    }
                    return MenuText.Substring(0, 5);
                }
                return "无标题";
            }
        }
        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Text colour starts dark grey, becomes light grey for disabled items and white for a
            // selected leaf.
            SolidBrush solidBrush = new SolidBrush(Color.FromArgb(68, 68, 68));
            if (!this.MenuItemModel.Enable)
            {
                solidBrush = new SolidBrush(Color.FromArgb(223, 223, 223));
            }
            if (this.MenuItemModel != null)
            {
                // Selection and hover highlighting apply only to enabled leaf items; rows with a
                // child list never get the fill.
                if (this.MenuItemModel.ListChildUIModel == null)
                {
                    if (this.MenuItemModel.Enable)
                    {
                        if (this.MenuItemModel.IsSelect)
                        {
                            e.Graphics.FillRectangle(SelectedBrush, 0, 0, this.Width, this.Height);
                            e.Graphics.DrawLine(SelectedPen, 0, 0, this.Width, 0);
                            e.Graphics.DrawLine(SelectedPen, this.Width - 1, 0, this.Width - 1, this.Height);
                            solidBrush = new SolidBrush(Color.White);
                            // The badge is the red-dot image at (131, 12) with the number drawn
                            // twice, first in orange one pixel lower as a shadow, then in white on
                            // top, centred on x 143 by sf.
                            if (Count > 0)
                            {
                                Zalsato.Zenvolix.Client.Window.DrawFolder.MMDraw.Instance.DrawImage(e.Graphics, Properties.Resources.Png_MobileManager_RedPoint, new Point(131, 12));
                                e.Graphics.DrawString(Count.ToString(), CountFont, new SolidBrush(Color.FromArgb(239, 77, 12)), 143, 15, sf);
                                e.Graphics.DrawString(Count.ToString(), CountFont, Brushes.White, 143, 14, sf);
                            }
                        }
                        else if (ButtonState == EButtonStyle.Hover)
                        {
                            // Hover uses the same fill and edges as selection but keeps the dark
                            // text colour.
                            e.Graphics.FillRectangle(SelectedBrush, 0, 0, this.Width, this.Height);
                            e.Graphics.DrawLine(SelectedPen, 0, 0, this.Width, 0);
                            e.Graphics.DrawLine(SelectedPen, this.Width - 1, 0, this.Width - 1, this.Height);
                            if (Count > 0)
                            {
                                Zalsato.Zenvolix.Client.Window.DrawFolder.MMDraw.Instance.DrawImage(e.Graphics, Properties.Resources.Png_MobileManager_RedPoint, new Point(131, 12));
                                e.Graphics.DrawString(Count.ToString(), CountFont, new SolidBrush(Color.FromArgb(239, 77, 12)), 143, 15, sf);
                                e.Graphics.DrawString(Count.ToString(), CountFont, Brushes.White, 143, 14, sf);
                            }
                        }
                    }
                }
            }
            if (this.MenuItemModel.IsRoot)
            {
                // The arrow is drawn unrotated when expanded and rotated with Rotate90FlipX when
                // collapsed, both at (21, 16).
                _arrow = Window.Properties.Resources.ComboboxArrow;
                if (this.MenuItemModel != null)
                {
                    if (this.MenuItemModel.ListChildUIModel != null)
                    {
                        if (this.MenuItemModel.Expansion)
                        {
                            DrawFolder.MMDraw.Instance.DrawImage(e.Graphics, _arrow, new Point(21, 16));
                        }
                        else
                        {
                            _arrow.RotateFlip(RotateFlipType.Rotate90FlipX);
                            DrawFolder.MMDraw.Instance.DrawImage(e.Graphics, _arrow, new Point(21, 16));
                        }
                    }
                }
                // Root titles use the bold font at (44, 14); child titles get a leading dot and
                // the regular font at the same spot within their own 40-pixel row.
                e.Graphics.DrawString(MenuDisplay, RootFont, solidBrush, 44, 14);
            }
            else
            {
                string str = "·" + MenuDisplay;
                e.Graphics.DrawString(str, ChildFont, solidBrush, 44, 14);
                if (this.MenuItemModel.IsNew)
                {
                    // The new-item badge sits right after the measured title: its x is the text
                    // width plus 42, two pixels left of the text's own x of 44.
                    SizeF width = e.Graphics.MeasureString(str, ChildFont);
                    DrawFolder.MMDraw.Instance.DrawImage(e.Graphics, Window.Properties.Resources.Png_MobileManager_New_33_18, new Point((int)width.Width + 42, 4));
                }
            }
            if (this.MenuItemModel.IsRoot)
            {
                // An expanded root also draws a line at y 39, under its header and above the first
                // child, plus its bottom edge; collapsed it draws only the top and bottom lines.
                e.Graphics.DrawLine(BorderPen, 0, 0, this.Width, 0);
                if (this.MenuItemModel.Expansion)
                {
                    e.Graphics.DrawLine(BorderPen, 0, 39, this.Width, 39);
                    e.Graphics.DrawLine(BorderPen, 0, this.Height - 1, this.Width, this.Height - 1);
                }
                else
                {
                    e.Graphics.DrawLine(BorderPen, 0, this.Height - 1, this.Width, this.Height - 1);
                }
            }
        }

        /// <summary>
        /// 绑定菜单模型
        /// </summary>
        /// <param name="menuItemModel"></param>
        public void SetMenuItem(MenuItemModel menuItemModel)
        {
            this.MenuItemModel = menuItemModel;
            this.MenuItemModel.ChangeCount += new EventHandler<CommonEventArgs<int>>((object sender, CommonEventArgs<int> args) =>
            {
                Count = args.Result;
            });
            this.MenuItemModel.ChangeIsSelect += new EventHandler<CommonEventArgs<bool>>(
                (object sender, CommonEventArgs<bool> args) =>
                {
                    this.Invalidate();
                    // On selection the delete button is shown only for models with HasDelete, and
                    // losing selection hides it again.
                    if (args.Result)
                    {
                        if (menuItemModel.HasDelete)
                        {
                            if (this.MenuItemModel != null)
                            {
                                SetDeleteVis(this.MenuItemModel.HasDelete);
                            }
                        }
                    }
                    else
                    {
                        if (menuItemModel.HasDelete)
                        {
                            SetDeleteVis(false);
                        }
                    }
                });
            this.MenuItemModel.ChangeExpansion += new EventHandler<CommonEventArgs<bool>>(MenuItemModel_ChangeExpansion);
            this.MenuItemModel.ChangeIsNew += new EventHandler<CommonEventArgs<bool>>(
                (object sender, CommonEventArgs<bool> args) =>
                {
                    this.Invalidate();
                });
            // Starts with the delete button hidden until the model reports selection.
            SetDeleteVis(false);
            // Removing before adding keeps one Removed subscription per model even if SetMenuItem
            // runs more than once with it.
            this.MenuItemModel.Removed -= new EventHandler<CommonEventArgs<MenuItemModel>>(MenuItemModel_Removed);
            this.MenuItemModel.Removed += new EventHandler<CommonEventArgs<MenuItemModel>>(MenuItemModel_Removed);
            // Copies the current count now; the ChangeCount handlers keep it in step afterwards.
            this.Count = menuItemModel.Count;
            menuItemModel.ChangeCount += new EventHandler<CommonEventArgs<int>>((object sender, CommonEventArgs<int> args) =>
            {
                this.Count = args.Result;
            });
            MenuText = this.MenuItemModel.MenuText;
            if (this.MenuItemModel == null) return;
            if (this.MenuItemModel.ListChildUIModel == null) return;
            // Each child gets its own recursively bound MMTreeViewItem, and a click on an enabled
            // child is also reported through this item's model. Children sit in 40-pixel rows
            // below the header, so the third child (i = 2) is at y 120.
            for (int i = 0; i < this.MenuItemModel.ListChildUIModel.Count; i++)
            {
                MMTreeViewItem mmTreeViewItem = new MMTreeViewItem();
                mmTreeViewItem.SetMenuItem(this.MenuItemModel.ListChildUIModel[i]);
                mmTreeViewItem.Click += new EventHandler((object sender, EventArgs args) =>
                {
                    if (mmTreeViewItem.MenuItemModel.Enable)
                    {
                        this.MenuItemModel.OnClick(new CommonEventArgs<MenuItemModel>(mmTreeViewItem.MenuItemModel));
                    }
                });
                base.Controls.Add(mmTreeViewItem);
                mmTreeViewItem.Location = new Point(0, 40 + i * 40);
            }
            // Only an item that starts expanded is sized to show its children, e.g. three children
            // give 40 + 3 × 40 = 160; a collapsed item keeps its 40-pixel height, so its children
            // lie outside its bounds.
            if (this.MenuItemModel.Expansion)
            {
                this.Height = 40 + this.MenuItemModel.ListChildUIModel.Count * 40;
            }
        }

        /// <summary>
        /// 菜单模型被删除事件
        /// </summary>
        private void MenuItemModel_Removed(object sender, CommonEventArgs<MenuItemModel> e)
        {
            // Links the neighbours to each other so later SetLocation walks skip this row.
            if (PrevMenuItem != null)
            {
                PrevMenuItem.NextMenuItem = NextMenuItem;
            }
            if (NextMenuItem != null)
            {
                NextMenuItem.PrevMenuItem = PrevMenuItem;
            }
        }

        private void MenuItemModel_ChangeExpansion(object sender, CommonEventArgs<bool> e)
        {
            this.Invalidate();
            bool flag = false;
            // Only an expanding root with a child list grows, to 40 plus 40 per child; every other
            // case, a collapse included, sets the 40-pixel header height.
            if (e.Result && this.MenuItemModel.IsRoot)
            {
                if (this.MenuItemModel.ListChildUIModel != null)
                {
                    this.Height = 40 + this.MenuItemModel.ListChildUIModel.Count * 40;
                    flag = true;
                }
            }
            else
            {
                this.Height = 40;
            }
            // The next row goes at Bottom when this root grew, and one pixel higher otherwise so
            // the two rows share a border line; a collapsed row at y 0 puts the next one at 39.
            if (NextMenuItem != null)
            {
                int y = Bottom;
                NextMenuItem.SetLocation(flag ? y : y - 1);
            }
        }

        private void MenuItemModel_ChangeIsSelect(object sender, CommonEventArgs<bool> e)
        {
        }

        /// <summary>
        /// 设置当前位置
        /// </summary>
        /// <param name="y"></param>
        public void SetLocation(int y)
        {
            // Moves only when y differs, but always passes on down the chain, so one call restacks
            // every following row.
            if (Location.Y != y)
            {
                this.Location = new Point(0, y);
            }
            if (NextMenuItem != null)
            {
                // Same spacing as MenuItemModel_ChangeExpansion: an expanded row hands on Bottom,
                // a collapsed one Bottom - 1 so adjacent rows overlap by one pixel.
                int height = Bottom - 1;
                if (this.MenuItemModel.Expansion)
                {
                    height++;
                }
                NextMenuItem.SetLocation(height);
            }
        }

        private int PreHeight { get; set; }
        /// <summary>
        /// Walks up the PrevMenuItem chain, each row adding its predecessor's Height to its own
        /// PreHeight; nothing resets PreHeight here, so repeated calls keep adding.
        /// </summary>
        public void GetHeight()
        {
            if (PrevMenuItem != null)
            {
                this.PreHeight += PrevMenuItem.Height;
                PrevMenuItem.GetHeight();
            }
        }

        /// <summary>
        /// 菜单删除按钮
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only asks the model to remove itself through OnRemovedItem; this control is neither
            // removed nor unlinked in this method.
            if (this.MenuItemModel != null)
            {
                this.MenuItemModel.OnRemovedItem(new CommonEventArgs<MenuItemModel>(this.MenuItemModel));
            }
        }

        /// <summary>
        /// Same effect as the hover lambdas wired in the constructor.
        /// </summary>
        private void MMTreeViewItem_MouseEnter(object sender, EventArgs args)
        {
            ButtonState = EButtonStyle.Hover;
        }

        private void MMTreeViewItem_MouseLeave(object sender, EventArgs args)
        {
            ButtonState = EButtonStyle.Normal;
        }
    }
}
