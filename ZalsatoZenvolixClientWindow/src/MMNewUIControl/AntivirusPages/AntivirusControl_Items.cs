/*
 * A scrolling list of AntivirusControl_Item rows inside one AutoScroll panel. SetAppList disposes
 * the current rows and then calls SetAppList1, which appends one row per app. Each new row is
 * stacked below the existing rows and gets the opposite Diversity value to the row above it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages
{
    /// <summary>
    /// 可疑应用的列表（可滚动）
    /// </summary>
    public class AntivirusControl_Items : UserControlBase
    {
        private readonly Panel panelItem;

        /// <summary>
        /// 创建空列表
        /// </summary>
        public AntivirusControl_Items()
        {
            this.panelItem = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "panelItem" };
            this.Controls.Add(this.panelItem);
        }

        /// <summary>
        /// 列表中的行（AntivirusControl_Item）
        /// </summary>
        public Control.ControlCollection GetPanelItemControls()
        {
            return this.panelItem.Controls;
        }

        /// <summary>
        /// 以这些应用替换列表（null 为清空）
        /// </summary>
        public void SetAppList(List<AppInfoUIModel> apps)
        {
            // The rows are copied out before Clear, because Controls.Clear removes them without
            // disposing them. Disposing each row afterwards also unsubscribes it from its app
            // model.
            List<Control> old = new List<Control>();
            foreach (Control control in this.panelItem.Controls)
            {
                old.Add(control);
            }
            this.panelItem.Controls.Clear();
            old.ForEach(control => control.Dispose());
            this.SetAppList1(apps);
        }

        /// <summary>
        /// 在列表末尾加入这些应用
        /// </summary>
        public void SetAppList1(List<AppInfoUIModel> apps)
        {
            // A null list adds nothing, so SetAppList(null) just empties the list.
            if (apps == null)
            {
                return;
            }
            foreach (AppInfoUIModel app in apps)
            {
                AntivirusControl_Item item = new AntivirusControl_Item
                {
                    Diversity = this.panelItem.Controls.Count % 2 == 0,
                    Width = this.panelItem.Width - 20,
                    Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top
                };
                item.SetAppInfoUIModel(app);
                // Child positions in an AutoScroll panel are relative to the visible area, so the
                // scroll offset is subtracted. For example, a fourth row of height 46 in a panel
                // scrolled by 50 is placed at y = 3 × 46 − 50 = 88.
                item.Location = new Point(0, this.panelItem.Controls.Count * item.Height - this.panelItem.VerticalScroll.Value);
                this.panelItem.Controls.Add(item);
            }
        }
    }
}
