/*
 * Keeps a vertical stack of LabelListItem rows inside panelItem, with a page scroll bar bound to
 * that panel. The public LabelListItems list and panelItem.Controls are changed together on each
 * add and remove, and a row's list index sets its Y position, either as index times row height or
 * as the previous row's Bottom. Most add paths skip a name already in the list, while Add(string)
 * throws instead and is the only one run under a lock. Each Add overload that places a row calls
 * ReSetScroll so the scroll bar matches the content, and Remove re-stacks the rows below the
 * removed one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.FrameworkBase;
using System.Diagnostics;
using Color = System.Drawing.Color;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder
{
    /// <summary>
    /// 标签集合
    /// </summary>
    public partial class LabelList : UserControlBase
    {
        #region 成员变量

        /// <summary>
        /// Holds the LabelListItem rows in display order, so the index of an entry is its row. It
        /// must stay in step with the LabelListItem controls in panelItem.
        /// </summary>
        public List<LabelListItem> LabelListItems = new List<LabelListItem>();
        /// <summary>
        /// Lock object used only by Add(string), so only that overload's check-then-add is
        /// serialized.
        /// </summary>
        private readonly object _addObject = new object();
#endregion

        #region 基础代码

        /// <summary>
        /// 标签集合
        /// </summary>
        public LabelList()
        {
            InitializeComponent();
            // The scroll bar is bound to panelItem, and its visibility follows the Hided event's
            // Result, only when MMApplicationModel.Instance is non-null. Otherwise it keeps its
            // designer settings.
            if (MMApplicationModel.Instance != null)
            {
                zenvolixPageScroll1.SetPanel(panelItem);
                zenvolixPageScroll1.Hided += (sender, args) =>
                    {
                        zenvolixPageScroll1.Visible = args.Result;
                    };
            }
        }

        private void LabelList_Load(object sender, EventArgs e)
        {
        }

#endregion

        #region 方法(公共)

        /// <summary>
        /// 清空标签列表
        /// </summary>
        public void Clear()
        {
            // Both the panel's controls and LabelListItems are emptied, so cleared names can be
            // added again.
            panelItem.Controls.Clear();
            LabelListItems.Clear();
        }

        /// <summary>
        /// 添加标签
        /// </summary>
        /// <param name="item"></param>
        public void Add(LabelListItem item)
        {
            // A row whose LabelName is already listed is dropped silently. Otherwise the Y
            // position assumes every row has this item's height; for example, two rows of height
            // 30 put the new one at y = 60.
            if (!LabelListItems.Exists(o => o.LabelName == item.LabelName))
            {
                item.Location = new Point(0, LabelListItems.Count * item.Height);
                panelItem.Controls.Add(item);
                LabelListItems.Add(item);
                zenvolixPageScroll1.ReSetScroll();
            }
        }

        /// <summary>
        /// 添加标签
        /// </summary>
        /// <param name="item">标签名</param>
        public void Add(string item)
        {
            lock (_addObject)
            {
                // Unlike the other overloads, a duplicate name raises an exception for the caller
                // to show instead of being ignored.
                if (!LabelListItems.Exists(o => o.LabelName.Equals(item)))
                {
                    // The row is placed under the previous row's Bottom rather than at count times
                    // height, and its width is two pixels less than the control's.
                    var newLabel = new LabelListItem
                         {
                             Width = Width - 2,
                             LabelName = item,
                             Location = LabelListItems.Count == 0
                                        ? Point.Empty
                                        : new Point(0, LabelListItems[LabelListItems.Count - 1].Bottom)
                         };
                    LabelListItems.Add(newLabel);
                    panelItem.Controls.Add(newLabel);

                    zenvolixPageScroll1.ReSetScroll();
                }
                else
                {
                    throw new Exception("该标签已存在，请您重新输入。");
                }
            }
        }

        /// <summary>
        /// 添加标签
        /// </summary>
        /// <param name="item">标签名</param>
        public void Add(string item, bool b)
        {
            if (!LabelListItems.Exists(o => o.LabelName == item))
            {
                var newLabel = new LabelListItem
                {
                    Width = Width - 2,
                    LabelName = item
                };
                // Child locations in a scrolled panel are relative to its visible area, so the
                // current scroll offset is subtracted to reach the row's place in the content. For
                // example, three rows of 30 with a scroll value of 40 give y = 90 - 40 = 50.
                newLabel.Location = new Point(0, LabelListItems.Count * newLabel.Height - panelItem.VerticalScroll.Value);
                // When b is true, the delete control is shown on the new row at once.
                if (b)
                {
                    newLabel.ShowDelete(true);
                }
                LabelListItems.Add(newLabel);
                panelItem.Controls.Add(newLabel);
                zenvolixPageScroll1.ReSetScroll();
            }
        }

        /// <summary>
        /// 添加标签集
        /// </summary>
        /// <param name="items"></param>
        public void Add(List<LabelListItem> items)
        {
            // No name check is made here, so every given item is appended even if its LabelName is
            // already present.
            int i = LabelListItems.Count;
            foreach (var item in items)
            {
                // Rows are numbered after the items already in the list.
                item.Location = new Point(0, i * item.Height);
                panelItem.Controls.Add(item);
                LabelListItems.Add(item);
                i++;
            }
            zenvolixPageScroll1.ReSetScroll();
        }
        
        /// <summary>
        /// 添加标签集
        /// </summary>
        /// <param name="items"></param>
        public void Add(List<string> items)
        {
            int i = LabelListItems.Count;
            foreach (var item in items)
            {
                // Each new row joins LabelListItems at once, so a name repeated later in the same
                // batch is also skipped. Because i only advances on an actual add, no gaps are
                // left.
                if (!LabelListItems.Exists(o => o.LabelName == item))
                {
                    var newLabel = new LabelListItem
                    {
                        Width = Width - 2,
                        LabelName = item,
                        Anchor = AnchorStyles.Left | AnchorStyles.Right
                    };
                    newLabel.Location = new Point(0, i * newLabel.Height);
                    panelItem.Controls.Add(newLabel);
                    LabelListItems.Add(newLabel);
                    i++;
                }
            }
            zenvolixPageScroll1.ReSetScroll();
        }

        /// <summary>
        /// 移除标签
        /// </summary>
        /// <param name="name">标签名</param>
        public void Remove(string name)
        {
            // Only the first row with this name is removed; an unknown name changes nothing.
            int i = LabelListItems.FindIndex(o => o.LabelName == name);
            if (i >= 0)
            {
                panelItem.Controls.Remove(LabelListItems[i]);
                LabelListItems.RemoveAt(i);
                ResetLayout(i);
            }
        }

#endregion

        #region 方法(私有/保护)

        /// <summary>
        /// 删除标签后重设布局
        /// </summary>
        /// <param name="index">被删除标签所在位置</param>
        void ResetLayout(int index)
        {
            // Rows from the removed index onward move up. At index 0 every row is placed at i
            // times its height; otherwise each row goes to the previous row's Bottom. For example,
            // removing index 1 of three rows of height 30 moves the old third row to y = 30.
            if (LabelListItems.Count > 0 && index >= 0)
            {
                if (index == 0)
                {
                    for (int i = 0; i < LabelListItems.Count; i++)
                    {
                        LabelListItem item = LabelListItems[i];
                        item.Location = new Point(0, i * item.Height);
                    }
                }
                else
                {
                    for (int i = index; i < LabelListItems.Count; i++)
                    {
                        LabelListItem item = LabelListItems[i];
                        item.Location = new Point(0, LabelListItems[i - 1].Bottom);
                    }
                }
            }
        }


        /// <summary>
        /// 获取被选中的标签
        /// </summary>
        /// <returns></returns>
        public LabelListItem GetCheckedItem()
        {
            // Scans the panel's controls rather than LabelListItems, skips anything that is not a
            // LabelListItem (such as labels added by TestAddLayout), and returns the first
            // selected row or null.
            foreach (var item in panelItem.Controls)
            {
                var checkitem = item as LabelListItem;
                if (checkitem != null && checkitem.Selected)
                {
                    return checkitem;
                }
            }
            return null;
        }

        public void ShowDelete()
        {
            foreach (LabelListItem item in LabelListItems)
            {
                item.ShowDelete();
            }
        }
        public void HideDelete()
        {
            foreach (LabelListItem item in LabelListItems)
            {
                item.HideDelete();
            }
            // HideDeleted is raised only after every row has hidden its delete control.
            OnHideDeleted();
        }
        public event EventHandler HideDeleted;

        protected virtual void OnHideDeleted()
        {
            // Copying the delegate to a local keeps a handler removed between the null check and
            // the call from causing a null reference.
            EventHandler handler = HideDeleted;
            if (handler != null) handler(this, EventArgs.Empty);
        }
#endregion


        /// <summary>
        /// 绘制界面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws a one-pixel grey border; Width - 1 and Height - 1 keep the right and bottom
            // edges inside the control. The designer's Padding of 1 keeps the children off this
            // border.
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(204, 204, 204)), 0, 0, Width - 1, Height - 1);
        }

        /// <summary>
        /// 在用户添加标签页中使用,自动添加测试数据
        /// </summary>
        [Conditional("DEBUG")]
        public void TestAddLayout()
        {
            // Calls to this method are compiled out unless DEBUG is defined. It adds plain
            // 30-pixel Labels stacked by the panel's control count, and these never enter
            // LabelListItems.
            var newItem = new Label
                {
                    AutoSize = false,
                    Width = Width,
                    Height = 30,
                    BackColor = Color.DodgerBlue,
                    Text = "测试类" + panelItem.Controls.Count,
                    TextAlign = ContentAlignment.MiddleCenter,
                    ForeColor = Color.White
                };
            newItem.Location = new Point(0, panelItem.Controls.Count*newItem.Height);
            panelItem.Controls.Add(newItem);

        }
        /// <summary>
        /// 垂直滚动到最底部
        /// </summary>
        public void VerticalScrollDown()
        {
            try
            {
                // The page scroll is moved to its last page before the panel is scrolled to its
                // last row: the content's height less the visible height (Windows keeps a larger
                // value inside the rows, Mono does not). Failures go to the shared handler and are
                // not rethrown.
                zenvolixPageScroll1.SetIndex(zenvolixPageScroll1.MaxCount);
                panelItem.VerticalScroll.Value = Math.Max(0, panelItem.DisplayRectangle.Height - panelItem.ClientSize.Height);
            }
            catch (Exception ex)
            {
                // The error is wrapped with the class and method names at Error level before being
                // passed to the global handler.
                ZalsatoException exception = new ZalsatoException("LabelList","VerticalScrollDown_Error",ZalsatoExceptionLevel.Error,ex);
                ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(exception);
            }
        }

    
    }
}
