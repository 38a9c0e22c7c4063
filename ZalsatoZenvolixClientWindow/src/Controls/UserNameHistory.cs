/*
 * Shows a list of cached user names, one clickable row each, inside a scrolling panel with a
 * custom scroll bar. Setting DictUserName sizes the control, rebuilds the rows and then recomputes
 * the scroll bar range. Clicking a row raises ItemClicked with that row's entry and hides the
 * list, and a row's delete action raises ItemDelete. The panel's native scroll position and the
 * scroll bar index are kept in step by proportional conversions in both directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    public class UserNameHistory : UserControlBase
    {
        /// <summary>
        /// Signature shared by ItemClicked and ItemDelete; receives the cache entry of the row
        /// involved.
        /// </summary>
        public delegate void DelegateName(UserCacheEntity st);

        private IContainer components;
        private PanelBasePanel panelUserName;
        private ZenvolixPageScroll zenvolixPageScroll1;

        private List<UserCacheEntity> _dictUserName;
        /// <summary>
        /// Set once a row hover has given this control focus, and cleared each time the control
        /// becomes visible.
        /// </summary>
        private bool b;
        private int y = 0;
        public List<UserCacheEntity> DictUserName
        {
            get
            {
                return _dictUserName;
            }
            set
            {
                // A null list is ignored and the previous list stays in place.
                if (value != null)
                {
                    _dictUserName = value;
                    if (value.Count > 0)
                    {
                        // Height is 40 px per entry, capped at 140. For example, 2 entries give
                        // 80, while 5 entries would give 200 and are capped to 140, so more than
                        // three rows need scrolling.
                        this.Height = value.Count * 40 > 140 ? 140 : value.Count*40;

                    }
                    else
                    {
                        // An empty list hides the control and returns before SetControl, so the
                        // panel keeps whatever rows it had.
                        this.Height = 0;
                        this.Visible = false;
                        return;
                    }
                    this.Invalidate();
                    // SetControl must run before ResetScroll, because the scroll range is read
                    // from the panel's DisplayRectangle, which grows with the rows added.
                    SetControl();
                    ResetScroll();
                }

            }
        }
        private void SetControl()
        {
             if (DictUserName == null)
             {
                 return;
             }
                // Old rows are cleared first, and new ones are stacked 40 px apart from y = 0,
                // matching the 40-per-entry height set in DictUserName.
                panelUserName.Controls.Clear();
                for (int i = 0; i < DictUserName.Count; i++)
                {
                    // A local per iteration, so each handler below captures its own entry.
                    UserCacheEntity instance = DictUserName[i];
                    // Width is assigned after Size, so each row ends up 10 px narrower than this
                    // control rather than 334 px wide.
                    var d = new UserNameHisItem()
                    {
                        UserName = instance.UserName,
                        Location=new Point(1,i*40),
                        Size=new Size(334,40),
                        BackColor = System.Drawing.Color.Transparent,
                        Width=this.Width-10,
                    };
                    d.ItemClicked += (sender, args) =>
                                         {
                                             
                                             OnItemClicked(instance);
                                             this.Visible = false;
                                         };
                    d.DeleteUser += (sender, args) =>
                                        {
                                            OnItemDelete(instance);
                                        };
                    d.MouseEnter -= item_MouseEnter;
                    d.MouseEnter += item_MouseEnter;
                    panelUserName.Controls.Add(d);

                }
                                    }

        /// <summary>
        /// The first hover over any row after the list is shown takes focus once, so wheel input
        /// goes to this control.
        /// </summary>
        void item_MouseEnter(object sender, EventArgs e)
        {
            if (!b)
            {
                this.Focus();
                b = true;
            }
        }

        public UserNameHistory()
        {
            InitializeComponent();
            panelUserName.BackColor = Color.Transparent;
            // Clearing the flag on every show lets the next hover take focus again.
            VisibleChanged += delegate(object sender, EventArgs args)
            {
                if (Visible)
                {
                    b = false;
                }
            };
            panelUserName.MouseWheel += panelUserName_MouseWheel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelUserName = new PanelBasePanel();
            this.zenvolixPageScroll1 = new ZenvolixPageScroll();
            this.SuspendLayout();
            // 
            // panelUserName
            // 
            this.panelUserName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelUserName.AutoScroll = true;
            this.panelUserName.ChildMidleCenterPanel = null;
            this.panelUserName.Location = new Point(1, 1);
            this.panelUserName.Name = "panelUserName";
            this.panelUserName.Size = new Size(357, 148);
            this.panelUserName.TabIndex = 0;
            // 
            // zenvolixPageScroll1
            // 
            this.zenvolixPageScroll1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.zenvolixPageScroll1.BackColor = Color.White;
            this.zenvolixPageScroll1.BackgroundImageLayout = ImageLayout.Stretch;
            this.zenvolixPageScroll1.IsDrawBorder = false;
            this.zenvolixPageScroll1.Location = new Point(325, 0);
            this.zenvolixPageScroll1.Margin = new Padding(0);
            this.zenvolixPageScroll1.MaxCount = 0;
            this.zenvolixPageScroll1.Name = "zenvolixPageScroll1";
            this.zenvolixPageScroll1.PageCount = 1;
            this.zenvolixPageScroll1.Size = new Size(12, 148);
            this.zenvolixPageScroll1.TabIndex = 1;
            this.zenvolixPageScroll1.Visible = false;
            this.zenvolixPageScroll1.MouseUpOrDown += new ZenvolixPageScroll.Ud(this.zenvolixPageScroll1_MouseUpOrDown);
            // 
            // UserNameHistory
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.zenvolixPageScroll1);
            this.Controls.Add(this.panelUserName);
            this.Name = "UserNameHistory";
            this.Size = new Size(338, 150);
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            MMDraw.Instance.DrawBorder(e.Graphics, Resources.Png_LoginForm_Corner_w3_2t, 3, this.Size, 2, CornerStyle.BomLeftRight);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // AutoScrollPosition reads back negative offsets, so they are negated before being
            // set. Wheel down moves 5 px down, and any other delta moves 50 px up.
            if (e.Delta < 0)
            {
                Point state = new Point();
                state.X = -panelUserName.AutoScrollPosition.X;
                state.Y = -panelUserName.AutoScrollPosition.Y + 5;
                panelUserName.AutoScrollPosition = state;
                panelUserName.AutoScrollPosition = state;
                panelUserName.AutoScrollPosition = state;
            }
            else
            {
                Point buttonCancel = new Point();
                buttonCancel.X = -panelUserName.AutoScrollPosition.X;
                buttonCancel.Y = -panelUserName.AutoScrollPosition.Y - 50;
                panelUserName.AutoScrollPosition = buttonCancel;
                panelUserName.AutoScrollPosition = buttonCancel;
            }
        }
        /// <summary>
        /// 项目被点击选中的事件
        /// </summary>
        public event DelegateName ItemClicked;
        
        protected virtual void OnItemClicked(UserCacheEntity st)
        {
            // The handler is copied to a local before the null check, so it cannot become null
            // between the check and the call.
            DelegateName handler = ItemClicked;
            if (handler != null) handler(st);
        }
        /// <summary>
        /// 用户名删除按钮被点击事件
        /// </summary>
        public event DelegateName ItemDelete;

        protected virtual void OnItemDelete(UserCacheEntity st)
        {
            DelegateName handler = ItemDelete;
            if (handler != null) handler(st);
        }

        /// <summary>
        /// Converts a scroll bar position, measured against the panel's visible height, into a
        /// content offset. For example, height 148, content 296, and pageIndex 74 give a rate of
        /// 0.5 and an offset of 148. That is clamped to at most 296 − 148 = 148. Exceptions from
        /// setting Value are swallowed.
        /// </summary>
        void zenvolixPageScroll1_MouseUpOrDown(object sender, Scroll scroll, int pageIndex)
        {
            double rate = (double)pageIndex / panelUserName.Height;
            double offset = panelUserName.DisplayRectangle.Height * rate;
            var i = (int)offset;
            try
            {
                if (i > panelUserName.DisplayRectangle.Height - panelUserName.Height)
                {
                    i = panelUserName.DisplayRectangle.Height - panelUserName.Height;
                }
                panelUserName.VerticalScroll.Value = i;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Does the reverse mapping, and only when the content is taller than this control. For
        /// example, Value 100 with content 296 and height 148 gives index 50.
        /// </summary>
        void panelUserName_MouseWheel(object sender, MouseEventArgs e)
        {
            if (panelUserName.DisplayRectangle.Height > this.Height)
            {
                var rate = (double)panelUserName.VerticalScroll.Value / panelUserName.DisplayRectangle.Height;
                double index = panelUserName.Height * rate;                
                zenvolixPageScroll1.SetIndex((int)index);
            }
        }
        /// <summary>
        /// 重置滚动条大小
        /// </summary>
        private void ResetScroll()
        {
            // The scroll bar maximum is the hidden share of the content scaled to the panel
            // height. For example, (296 − 148) / 296 × 148 = 74, and the result is 0 when every
            // row fits.
            double iCount = ((double)(panelUserName.DisplayRectangle.Height - panelUserName.Height) / panelUserName.DisplayRectangle.Height) * panelUserName.Height;
            zenvolixPageScroll1.SetMaxCount((int)iCount);
        }


    }
}
