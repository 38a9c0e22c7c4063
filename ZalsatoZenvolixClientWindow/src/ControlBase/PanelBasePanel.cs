/*
 * A panel that paints itself double-buffered, keeps two caller-given sets of child controls
 * centred whenever it is resized, and can show one of its own children while hiding the rest. The
 * centring arrays are read only in OnResize, so a control placed in them is positioned at the next
 * resize.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Zalsato.Zenvolix.Client.Window.ControlBase
{
    public class PanelBasePanel : Panel
    {
        public PanelBasePanel()
        {
            SetStyle(
                ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true
                );
            UpdateStyles();
        }

        /// <summary>
        /// 子控件在Panel之中居中显示
        /// </summary>
        [DisplayName("子控件")]
        [Description("添加此项后，子控件将在Panel之中始终居中显示")]
        [Category("面板选项")]
        public Control[] ChildMidleCenterPanel { get; set; }

        /// <summary>
        /// 子控件在Panel之中水平居中，垂直靠上显示
        /// </summary>
        public Control[] ChildTopCenterPanel { get; set; }
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            if (ChildMidleCenterPanel != null)
            {
                foreach (var c in ChildMidleCenterPanel)
                {
                    // Integer halves: a 300-wide panel and a 101-wide child give 150 - 50 = 100.
                    c.Left = Width / 2 - c.Width / 2;
                    c.Top = Height / 2 - c.Height / 2;
                }
            }
            if(ChildTopCenterPanel!=null)
            {
                foreach (var c in ChildTopCenterPanel)
                {
                    // Only Left moves here; Top keeps whatever value the child already had.
                    c.Left = Width / 2 - c.Width / 2;
                }
            }
        }

        /// <summary>
        /// 显示项
        /// </summary>
        /// <param name="control">指定子项</param>
        public void Show(Control control)
        {
            if (Controls.Count == 0)
                return;
            foreach (object o in Controls)
            {
                var control1 = o as Control;
                if (control1 != null && control1.IsDisposed == false)
                {
                    try
                    {
                        // Only the control passed in becomes visible; passing null or a control
                        // that is not a child hides every child.
                        control1.Visible = control1 == control;
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }
    }
}
