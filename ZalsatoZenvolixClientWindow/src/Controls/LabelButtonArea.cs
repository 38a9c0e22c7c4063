/*
 * Shows a horizontal strip of 64-pixel label buttons inside panelMain, keeps them in Items in
 * display order and chains neighbours through PreButton/NextButton. Add lays buttons out left to
 * right with Space pixels between them. With more than five buttons the arrow buttons appear, and
 * Next/Pre scroll by moving Items[1] while Items[0] stays put. FirstBtnIndex tracks the scroll
 * page, and ReSortBtn repairs layout and arrows after a removal. Clicking a label, or calling
 * Click(name), raises ChangeCurrentLabel with the label text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.FrameworkBase;
namespace Zalsato.Zenvolix.Client.Window.Controls {
    public partial class LabelButtonArea : UserControl {
        /// <summary>
        /// Buttons in display order. The scrolling code repositions only index 1 and measures
        /// against index 0, so Next, Pre and DefaultPage rely on at least two entries.
        /// </summary>
        public List<LabelButton> Items = new List<LabelButton>();

        public int Space { get { return _space; } set { _space = value; } }

        #region 私有变量
        /// <summary>
        /// Scroll page counter, 1 when unscrolled. Next raises it and Pre lowers it, keeping it
        /// between 1 and Items.Count - 1; btnPre is enabled by LayoutLabel only while it is not 1.
        /// </summary>
        public int FirstBtnIndex = 1;
        private int _space = 5;

        #endregion

        public LabelButtonArea() {
            InitializeComponent();
        }

        /// <summary>
        /// 批量添加标签
        /// </summary>
        /// <param name="tagsList"></param>
        public void Add(List<CategoryTagsEntity> tagsList) {
            // Links consecutive buttons created in this call; the first new button gets no
            // PreButton.
            LabelButton preBtn = null;
            foreach (CategoryTagsEntity item in tagsList) {
                LabelButton currentBtn = GetAButton(item.name);
                // Each button starts Space pixels right of the last one already in Items, e.g. a
                // second button at 64 + 5 = 69.
                int location = Items.Count == 0 ? 0 : Items[Items.Count - 1].Right + Space;
                currentBtn.Location = new System.Drawing.Point(location, 0);
                currentBtn.Height = Height;
                currentBtn.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                currentBtn.Click += btn_Click;
                panelMain.Controls.Add(currentBtn);
                Items.Add(currentBtn);
                if (preBtn != null) {
                    preBtn.NextButton = currentBtn;
                    currentBtn.PreButton = preBtn;
                }

                preBtn = currentBtn;
            }
            // After the batch, the button labelled 未分类, if present, is checked.
            LabelButton unSortBtn = Items.Find(o => o.LabelText == "未分类");
            if (unSortBtn != null) unSortBtn.Checked = true;
            // Counts all Items, like the single-name Add.
            if (Items.Count > 5)
                LayoutLabel();
        }

        /// <summary>
        /// Runs through UIThread so it can be called off the UI thread. btnNext is enabled while
        /// the last button ends more than 5 px beyond the panel's width.
        /// </summary>
        private void LayoutLabel() {
            this.UIThread((MethodInvoker)(() => {
                btnNext.Visible = true;
                if (Items.Count > 0)
                    btnNext.Enabled = Items[Items.Count - 1].Right > panelMain.Width + 5;
                btnPre.Visible = true;
                btnPre.Enabled = (FirstBtnIndex != 1);
            }));
        }

        /// <summary>
        /// 添加一个标签
        /// </summary>
        /// <param name="name"></param>
        public void Add(string name) {
            try {
                // Duplicate names are refused with a message box. Any exception is wrapped as a
                // Sleep-level ZalsatoException and passed to the global handler instead of
                // propagating.
                if (!Items.Exists(o => o.LabelText == name)) {
                    LabelButton currentBtn = GetAButton(name);
                    // Linking happens before the append, so Items[Count - 1] still means the old
                    // tail here.
                    if (Items.Count > 0) {
                        Items[Items.Count - 1].NextButton = currentBtn;
                        currentBtn.PreButton = Items[Items.Count - 1];
                    }
                    int location = Items.Count == 0 ? 0 : Items[Items.Count - 1].Right + Space;
                    currentBtn.Location = new System.Drawing.Point(location, 0);
                    currentBtn.Height = Height;
                    currentBtn.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    currentBtn.Click += btn_Click;
                    panelMain.Controls.Add(currentBtn);
                    Items.Add(currentBtn);
                    if (Items.Count > 5) LayoutLabel();
                } else {
                    MMMsg.Show("该标签已存在，请您重新输入！");
                }

            } catch (Exception ex) { ZalsatoException e = new ZalsatoException("LabelButtonArea", "Add_By_Name_Error", ZalsatoExceptionLevel.Sleep, ex); ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(e); }
        }

        void btn_Click(object sender, EventArgs e) {
            // Raises ChangeCurrentLabel with the clicked button's text.
            OnChangeCurrentLabel(new CommonEventArgs<string>((sender as LabelButton).LabelText));
        }

        /// <summary>
        /// 根据名称移除标签
        /// </summary>
        /// <param name="name"></param>
        public void Remove(string name) {
            if (Items.Exists(o => o.LabelText == name)) {
                // After RemoveAt, findIndex refers to the button that followed the removed one,
                // which is why the relinking below reuses the same index.
                int findIndex = Items.FindIndex(o => o.LabelText == name);
                if (findIndex >= 0) {
                    Items[findIndex].Click -= btn_Click;
                    Items[findIndex].ZenvolixDispose();
                    panelMain.Controls.Remove(Items[findIndex]);
                    Items.RemoveAt(findIndex);
                }
                // findIndex equal to Count means the tail was removed, so only the new last
                // button's NextButton is cleared.
                if (findIndex < Items.Count) {
                    // When the removed button was at index 1, its successor becomes Items[1] and
                    // is pulled left by one button width (64).
                    if (findIndex == 1)
                        Items[findIndex].Left -= 64;
                    if (findIndex - 1 >= 0)
                        Items[findIndex - 1].NextButton = Items[findIndex];
                    Items[findIndex].PreButton = findIndex - 1 >= 0 ? Items[findIndex - 1] : null;
                } else
                    if (Items.Count > 0) Items[Items.Count - 1].NextButton = null;

                ReSortBtn(findIndex);
            }
        }



        /// <summary>
        /// 右移
        /// </summary>
        public void Next() {
            // Scrolls only while the last button still ends beyond panel width + 5, e.g. Right 400
            // against a 297-wide panel (limit 302).
            if (Items.Count <= 0) return;
            if (Items[Items.Count - 1].Right <= panelMain.Width + 5) return;
            btnPre.Enabled = true;
            // Pending window messages are processed before the shift.
            Application.DoEvents();
            const int offset = 64;
            // Moves Items[1] left by four button widths, 4 × 64 = 256 px, one page of four labels.
            Items[1].SetLocation(Items[1].Left - offset * 4, Space);
            FirstBtnIndex++;
            if (FirstBtnIndex >= Items.Count) FirstBtnIndex = Items.Count - 1;
            btnNext.Enabled = Items[Items.Count - 1].Right > panelMain.Width + 5;
        }

        /// <summary>
        /// 左移
        /// </summary>
        public void Pre() {
            if (Items.Count <= 1) return;
            // Nothing is scrolled when Items[1] sits at or right of its home spot, Items[0].Width
            // + Space (64 + 5 = 69). In that case only btnNext is re-enabled, if the last button
            // starts past the panel.
            if (Items[1].Left >= Items[0].Width + Space) {
                if (Items.Count > 0 && Items[Items.Count - 1].Left >= panelMain.Width)
                    btnNext.Enabled = true;
                return;
            }
            btnNext.Enabled = true;
            Application.DoEvents();
            const int offset = 64;
            Items[1].SetLocation(Items[1].Left + offset * 4, Space);
            FirstBtnIndex--;
            if (FirstBtnIndex < 1) FirstBtnIndex = 1;
            // btnPre stays enabled while Items[1] is still left of its home spot.
            btnPre.Enabled = Items[1].Left < Items[0].Width + Space;
        }

        /// <summary>
        /// 点击一个标签
        /// </summary>
        /// <param name="name"></param>
        public void Click(string name) {
            // Unknown names are ignored without raising the event; otherwise the button is
            // checked, BtnMutex runs, and ChangeCurrentLabel is raised.
            LabelButton findIndex = Items.Find(o => o.LabelText == name);
            if (findIndex == null)
                return;
            findIndex.Checked = true;
            findIndex.BtnMutex();
            OnChangeCurrentLabel(new CommonEventArgs<string>(name));
        }

        /// <summary>
        /// 设置默认页
        /// </summary>
        public void DefaultPage() {
            if (Items.Count > 1) {
                FirstBtnIndex = 1;
                // Puts Items[1] right after Items[0], undoing any scroll, and resets the page
                // counter.
                Items[1].SetLocation(Items[0].Right, Space);
                if (Items.Count > 5)
                    LayoutLabel();
            }
        }
        private LabelButton GetAButton(string name) {
            LabelButton labelButton = new LabelButton()
                                          {
                                              LabelText = name,
                                              LabelLineColor = System.Drawing.Color.FromArgb(0,153,255),
                                              Width = 64
                                          };
            return labelButton;
        }

        private void ReSortBtn(int findIndex) {
            // Pages of four labels, not counting Items[0]: 6 buttons give ceil(5 / 4) = 2. With 0
            // or 1 buttons this is 0, so the else branch calls Pre, which returns at once.
            int pageNum = (int)Math.Ceiling((Items.Count - 1) * 1.0 / 4);
            // A single page resets to the unscrolled layout. Otherwise, a page counter past the
            // last page steps back one page through Pre.
            if (pageNum == 1) {
                if (Items.Count > 1) {
                    Items[1].SetLocation(Items[0].Right, Space);
                    FirstBtnIndex = 1;
                }
            } else
                if (FirstBtnIndex > pageNum)
                    Pre();
                else {
                    // Re-applies Items[1]'s current left, keeping the scroll position while the
                    // page counter is still in range.
                    if (Items.Count > 1) Items[1].SetLocation(Items[1].Left, Space);
                }
            // Five or fewer buttons hide both arrows; otherwise LayoutLabel refreshes them.
            if (Items.Count <= 5) {
                btnNext.Visible = false;
                btnPre.Visible = false;
                return;
            }
            LayoutLabel();
        }
        #region 事件

        public event EventHandler<CommonEventArgs<string>> ChangeCurrentLabel;

        protected virtual void OnChangeCurrentLabel(CommonEventArgs<string> e) {
            EventHandler<CommonEventArgs<string>> handler = ChangeCurrentLabel;
            if (handler != null) handler(this, e);
        }
        #endregion

        private void btnNext_Click(object sender, EventArgs e) {
            Next();
        }

        private void btnPre_Click(object sender, EventArgs e) {
            Pre();

        }

        private void LabelButtonArea_SizeChanged(object sender, EventArgs e) {
            // Keeps both arrows vertically centred when the control is resized.
            btnNext.Top = Height / 2 - btnNext.Height / 2;
            btnPre.Top = btnNext.Top;
        }
    }
}
