/*
 * Pager control: two arrow buttons around a panel of up to ten numbered page buttons, rebuilt
 * whenever the window start PageFirst or the total PageCount changes. Setting NowIndex clamps the
 * page into range, slides the window when the page reaches the ninth slot or falls before the
 * window, and recolours the old and new page buttons through LastIndex and SetHighlight. Clicks on
 * page or arrow buttons set NowIndex and then raise ChangePageIndex with the resulting page, while
 * the "..." button only moves the window. The control sizes itself to its buttons, centres itself
 * in its parent and hides itself when there is at most one page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl
{
    /// <summary>
    /// 翻页
    /// </summary>
    public partial class MMTurnPage : UserControl
    {
        private int _pageCount = 1;
        [DisplayName("总页数")]
        /// <summary>
        /// 翻页的总页数
        /// </summary>
        public int PageCount
        {
            set
            {
                // Values of zero or less only hide the control and leave PageCount, the buttons
                // and NowIndex as they were.
                if (value > 0)
                {
                    // PageBtns is emptied before CreateButton because it appends every new button
                    // to the list; the panel itself is cleared inside CreateButton.
                    PageBtns.Clear();
                    _pageCount = value;

                    if (value > 1)
                    {
                        Visible = true;
                    }
                    else
                    {
                        Visible = false;
                    }
                    CreateButton(value);
                    // Arrows are disabled at the ends, so with a single page both are off.
                    btnPre.Enabled = !(NowIndex == 1);
                    btnNext.Enabled = !(NowIndex == PageCount);
                }
                else
                {
                    Visible = false;
                }
            }
            get
            {
                return _pageCount;
            }
        }

        private int _pageFirst = 1;

        /// <summary>
        /// 第一页
        /// </summary>
        public int PageFirst
        {
            get { return _pageFirst; }
            set
            {
                // Zero becomes 1 and anything above PageCount becomes PageCount; CreateButton may
                // shift the start back further so enough buttons show.
                if (value == 0)
                {
                    _pageFirst = 1;
                }
                else if (value > PageCount)
                {
                    _pageFirst = PageCount;
                }
                else
                {
                    _pageFirst = value;
                }
                // Only the window moves here; the current page is unchanged, so no ChangePageIndex
                // is raised (the page buttons and arrows raise it themselves).
                PageBtns.Clear();
                CreateButton(PageCount);
            }
        }
        private Point _startPoint = new Point(242, 473);
        /// <summary>
        /// Buttons made by GetButton for the current window; NowIndex and LastIndex search it by
        /// TextShow to recolour a page.
        /// </summary>
        private List<Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8> PageBtns = new List<Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8>();
        private int _nowIndex = 1;

        /// <summary>
        /// 当前页下标
        /// </summary>
        public int NowIndex
        {
            get { return _nowIndex; }
            set
            {
                // Assigning LastIndex first resets the previous page's button to normal colours
                // before the new page is highlighted below.
                LastIndex = _nowIndex;
                // Clamped into 1..PageCount, so 0 becomes 1 and 35 with 30 pages becomes 30.
                if (value > PageCount)
                {
                    _nowIndex = PageCount;
                }
                else if (value <= 0)
                {
                    _nowIndex = 1;
                }
                else
                {
                    _nowIndex = value;
                }
                if (PageBtns.Count > 0)
                {
                    // Landing on the last page of more than ten shows the last ten, so 30 pages
                    // give PageFirst 21.
                    if (_nowIndex == PageCount && PageCount > 10)
                    {
                        int i = PageCount - 9;
                        i = i <= 0 ? 1 : i;
                        PageFirst = i;
                    }
                    else
                    {
                        int next = _nowIndex - LastIndex;
                        // At PageFirst + 8, the slot that holds "..." in a shortened window, the
                        // window slides: one step forward advances it by nine, one step back goes
                        // to PrePage, and a jump centres it at page - 5. With 30 pages and
                        // PageFirst 1, going from 8 to 9 makes PageFirst 10, showing 10 to 17,
                        // "..." and 30.
                        if (_nowIndex >= (PageFirst + 8))
                        {
                            if (next == 1)
                            {
                                NextPage();
                            }
                            else if (next == -1)
                            {
                                PrePage();
                            }
                            else
                            {
                                NextPage(_nowIndex);
                            }
                        }
                        // A page before the window, e.g. 4 with PageFirst 10, recentres it at
                        // max(1, page - 5) = 1.
                        if (_nowIndex < PageFirst)
                        {
                            NextPage(_nowIndex);
                        }
                    }
                    // Any PageFirst change above rebuilt PageBtns, so this searches the new
                    // buttons for the page's text.
                    foreach (Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8 mm in PageBtns)
                    {
                        if (mm.TextShow == _nowIndex.ToString())
                        {
                            SetHighlight(mm);
                            break;
                        }
                    }
                    btnPre.Enabled = !(NowIndex == 1);
                    btnNext.Enabled = !(NowIndex == PageCount);
                }
            }
        }

        private int _lastIndex = 1;

        /// <summary>
        /// 上一次的页下标
        /// </summary>
        private int LastIndex
        {
            get { return _lastIndex; }
            set
            {
                // Clamps zero or less to 1, then restores normal colours on the matching button if
                // one is in PageBtns.
                _lastIndex = (value <= 0 ? 1 : value);
                if (PageBtns.Count > 0)
                {
                    foreach (Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8 mm in PageBtns)
                    {
                        if (mm.TextShow == _lastIndex.ToString())
                        {
                            SetNormallight(mm);
                            break;
                        }
                    }
                }
            }
        }

        public MMTurnPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 添加页标，最多添加10个页标
        /// </summary>
        /// <param name="pageCount">总数</param>
        private void CreateButton(int pageCount)
        {
            if (pageCount == 0)
            {
                Visible = false;
                return;
            }

            int pageFirst = PageFirst;
            panelEx1.Controls.Clear();
            // Number of pages from the window start through the last page.
            int count = pageCount - pageFirst + 1;
            // Fewer than nine remaining pages pull the window back so it ends on the last page;
            // _pageFirst is written directly because the PageFirst setter would call this method
            // again. With 12 pages from PageFirst 8, count is 5, so the start becomes 3 and pages
            // 3 to 12 show.
            if (count < 9)
            {
                pageFirst = pageCount - 9;
                pageFirst = pageFirst <= 0 ? 1 : pageFirst;
                count = pageCount - pageFirst > 0 ? (pageCount - pageFirst) : 1;
                _pageFirst = pageFirst;
            }
            int tag = 0;
            // With ten or fewer remaining, there is one button per page up to the last page.
            if (count <= 10)
            {
                for (int i = pageFirst; i <= pageCount; i++)
                {
                    Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8 mm = GetButton(i, tag);
                    // Buttons are 30 wide with 8-pixel gaps, so slot n sits at x 8 + 38n.
                    mm.Left = 8 + tag * (mm.Width + 8);
                    panelEx1.Controls.Add(mm);
                    tag++;
                }
                // Width is 60 for the two 30-pixel arrows plus 38 per button and a 9-pixel margin,
                // so ten buttons give 449.
                SetWidth(60 + (tag) * 38 + 8 + 1);
            }
            else
            {
                // Otherwise ten slots are laid out: slots 0 to 7 are pages PageFirst to PageFirst
                // + 7, slot 8 is "..." (index 0) and slot 9 is the last page; 30 pages from 10
                // give 10 to 17, "...", 30.
                int item = 0;
                tag = 0;
                for (int i = pageFirst ; i <= (pageFirst + 9 > pageCount ? pageCount : pageFirst + 9); i++)
                {
                    if (tag == 8)
                    {
                        item = 0;
                    }
                    else if (tag == 9)
                    {
                        item = pageCount;
                    }
                    else
                    {
                        item = i;
                    }
                    Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8 mm = GetButton(item, tag);
                    mm.Left = 8 + tag * (mm.Width + 8);
                    panelEx1.Controls.Add(mm);
                    tag++;
                }
                SetWidth(60 + (tag) * 38 + 8 + 1);
            }
        }

        /// <summary>
        /// 设置宽度
        /// </summary>
        /// <param name="width"></param>
        private void SetWidth(int width)
        {
            this.Width = width;
            Control p = this.Parent;
            if (p != null)
            {
                // Re-centres horizontally in the parent on each width change; without a parent
                // only the width is set.
                this.Left = p.Width / 2 - this.Width / 2;
            }
        }

        /// <summary>
        /// 获取一个Button
        /// </summary>
        /// <param name="index">下标</param>
        /// <param name="tag">tag</param>
        /// <returns></returns>
        private Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8 GetButton(int index, int tag)
        {
            // The button for the current page starts in the bright blue colours, index 0 makes the
            // "..." button, and Tag records the slot position.
            Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8 getButton = new Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8()
                {
                    TextShow = (index == 0 ? "..." : index.ToString()),
                    BackColor = Color.Transparent,
                    BorderColor = (index == NowIndex ? Color.FromArgb(39, 152, 240) : Color.FromArgb(200, 200, 200)),
                    ButtonBackColor = (index == NowIndex ? Color.FromArgb(39, 152, 240) : Color.FromArgb(247, 247, 247)),
                    ForeColor = (index == NowIndex ? Color.White : Color.FromArgb(85, 85, 85)),
                    Cursor = Cursors.Hand,
                    Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular,
                                     System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                    Margin = new Padding(0),
                    PenWidth = 1,
                    Size = new Size(30, 30),
                    TabIndex = 0,
                    Tag=tag
                };
            // The "..." button only moves the window forward with NextPage and raises no event; a
            // numbered button sets NowIndex, which may also slide the window, then reports the
            // clicked page.
            getButton.Click += (sender, args) =>
            {
                getButton.BorderColor = Color.FromArgb(39, 152, 240);
                if (index == 0)
                {
                    NextPage();
                }
                else
                {
                    NowIndex = index;
                    RasieChangePageIndex(new CommonEventArgs<int>(index));
                }
            };
            PageBtns.Add(getButton);
            return getButton;
        }

        /// <summary>
        /// 高亮显示
        /// </summary>
        /// <param name="mm"></param>
        private void SetHighlight(Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8 mm)
        {
            // Current-page colours; SetNormallight below returns a button to a white background.
            mm.ButtonBackColor =Color.FromArgb(14, 104, 219);
            mm.ForeColor = Color.White;
        }

        /// <summary>
        /// 正常颜色显示
        /// </summary>
        /// <param name="mm"></param>
        private void SetNormallight(Zalsato.Zenvolix.Client.Window.Controls.MMButtonWin8 mm)
        {
            mm.ButtonBackColor = Color.White;
            mm.ForeColor = Color.FromArgb(90, 90, 90);
            mm.BorderColor = Color.FromArgb(200, 200, 200);
        }

        /// <summary>
        /// 当前页改变
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangePageIndex;
        protected virtual void RasieChangePageIndex(CommonEventArgs<int> e)
        {
            // Copies the handler list to a local first, so an unsubscribe between the null check
            // and the call cannot leave it null.
            EventHandler<CommonEventArgs<int>> ws = ChangePageIndex;
            if (ws != null) ws(this, e);
        }

        /// <summary>
        /// 向前或向后
        /// </summary>
        /// <param name="i">1或-1</param>
        private void NextIndex(int i)
        {
            // Only single steps are accepted. NowIndex clamps the result, and ChangePageIndex is
            // raised with the clamped page even when it did not change, as when stepping back from
            // page 1.
            if (i != 1 && i != -1) return;
            int next = NowIndex + i;
            next = next > PageCount ? PageCount : next;
            NowIndex = next;
            RasieChangePageIndex(new CommonEventArgs<int>(NowIndex));
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            NextIndex(-1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            NextIndex(1);
        }

        private void NextPage()
        {
            // Advances the window by nine; if that start is within nine pages of the end it
            // becomes PageCount - 9, at least 1, so the last ten pages show. With 30 pages, 10
            // goes to 19 and 19 goes to 21.
            int i = PageFirst + 9;
            if (i >= (PageCount - 9))
            {
                i = PageCount - 9;
                i = i <= 0 ? 1 : i;
            }
            PageFirst = i;
        }

        private void NextPage(int next)
        {
            // Starts the window five pages before the given page, at least 1: page 20 gives 15 and
            // page 3 gives 1.
            int i = next - 5;
            i = i <= 0 ? 1 : i;
            PageFirst = i;
        }

        private void PrePage()
        {
            // Moves back only while the current page lies outside PageFirst..PageCount; the window
            // then goes back nine, with negative results set to 1 and 0 mapped to 1 by the
            // PageFirst setter.
            if (NowIndex <= PageCount && NowIndex >= PageFirst) return;
            int i = PageFirst - 9;
            i = i < 0 ? 1 : i;
            PageFirst = i;
        }
    }
}
