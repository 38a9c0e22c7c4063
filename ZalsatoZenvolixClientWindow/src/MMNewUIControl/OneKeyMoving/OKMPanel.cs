/*
 * Lists selectable items in one FlowLayoutPanel, keeping them in two dictionaries keyed by
 * OKMType: Items holds OKMPanelItem controls and CaiyunPanelItems holds CaiyunPanelItem controls.
 * Each add method skips a type that is already present, except AddCaiyunItem(type, count), which
 * updates that item's Count instead. Every added item's CheckChanged is hooked to OnCheckChanged,
 * which passes the type and the flag on to this panel's CheckChanged subscribers. The remove
 * methods dispose the item and restack the rest, and the Paint handler draws separators between
 * children.
 */
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    public partial class OKMPanel : OneKeyMovingPanelBase
    {
        /// <summary>
        /// The separator colour is created once per panel and reused on every paint.
        /// </summary>
        private readonly Pen BorderPen = new Pen(Color.FromArgb(71, 80, 84));

        private bool _mask;

        public OKMPanel()
        {
            InitializeComponent();
        }

        public void AddItem(OKMType okmType, int count)
        {
            if (Items.ContainsKey(okmType))
            {
                return;
            }

            OKMPanelItem panel = new OKMPanelItem()
            {
                BackType = okmType,
                Count = count
            };
            panel.CheckChanged += OnCheckChanged;

            // Items are stacked by the count already present; for example, with two items of
            // height 40, the new one gets Top 5 + 2*40 = 85.
            panel.Top = 5 + Items.Count * panel.Height;
            panel.Left = 14;
            panel.Tag = okmType;
            panel.Doing = false;
            panel.ProgressDoing = false;
            panelItem.Controls.Add(panel);
            Items.Add(okmType, panel);

            panelItem.Refresh();
        }

        public void AddCaiyunItem(OKMType okmType, int count)
        {
            if (CaiyunPanelItems.ContainsKey(okmType))
            {
                // An existing Caiyun item is refreshed in place, so no duplicate control is added
                // for the same type.
                CaiyunPanelItems[okmType].Count = count;
                return;
            }

            CaiyunPanelItem panel = new CaiyunPanelItem()
            {
                BackType = okmType,
                Count = count
            };
            panel.CheckChanged += OnCheckChanged;

            panel.Top = 5 + CaiyunPanelItems.Count * panel.Height;
            panel.Left = 14;
            panel.Tag = okmType;
            panelItem.Controls.Add(panel);
            CaiyunPanelItems.Add(okmType, panel);

            panelItem.Refresh();
        }

        public void AddItem(OKMPanelItem okmPanelItem)
        {
            if (Items.ContainsKey(okmPanelItem.BackType))
            {
                return;
            }

            // Items passed in already built get the same stacking and check relay as those created
            // from a type and count.
            okmPanelItem.Top = 5 + Items.Count * okmPanelItem.Height;
            okmPanelItem.Left = 14;
            okmPanelItem.CheckChanged += OnCheckChanged;
            panelItem.Controls.Add(okmPanelItem);
            Items.Add(okmPanelItem.BackType, okmPanelItem);

            panelItem.Refresh();
        }

        public void AddCaiyunItem(CaiyunPanelItem okmPanelItem)
        {
            if (CaiyunPanelItems.ContainsKey(okmPanelItem.BackType))
            {
                return;
            }

            okmPanelItem.Top = 5 + CaiyunPanelItems.Count * okmPanelItem.Height;
            okmPanelItem.Left = 14;
            okmPanelItem.CheckChanged += OnCheckChanged;
            panelItem.Controls.Add(okmPanelItem);
            CaiyunPanelItems.Add(okmPanelItem.BackType, okmPanelItem);

            panelItem.Refresh();
        }

        public void RemoveItem(OKMType okmType)
        {
            if (!Items.ContainsKey(okmType))
            {
                return;
            }

            // The item is disposed and removed from both the controls and the dictionary before
            // the remaining items are laid out again.
            Items[okmType].Dispose();
            panelItem.Controls.Remove(Items[okmType]);
            Items.Remove(okmType);

            int count = 0;
            foreach (OKMType type in Items.Keys)
            {
                // The remaining items are placed from y 44 downward in the order Keys returns
                // them; with heights of 40, they land at 44, 84, 124.
                Items[type].Location = new Point(14, 44 + count * Items[type].Height);
                count++;
            }

            Invalidate();
            panelItem.Refresh();
        }

        public void RemoveCaiyunItem(OKMType okmType)
        {
            if (!CaiyunPanelItems.ContainsKey(okmType))
            {
                return;
            }

            CaiyunPanelItems[okmType].Dispose();
            panelItem.Controls.Remove(CaiyunPanelItems[okmType]);
            CaiyunPanelItems.Remove(okmType);

            int count = 0;
            foreach (OKMType type in CaiyunPanelItems.Keys)
            {
                // Caiyun items are restacked with the same formula as Items, starting from y 44.
                CaiyunPanelItems[type].Location = new Point(14, 44 + count * CaiyunPanelItems[type].Height);
                count++;
            }

            Invalidate();
            panelItem.Refresh();
        }

        private void panelItem_Paint(object sender, PaintEventArgs e)
        {
            // With n children, n-1 lines are drawn, one at the bottom of each child except the
            // last, from x 3 to this panel's Width-3. Zero or one child draws nothing.
            int count = panelItem.Controls.Count;
            if (count <= 1)
            {
                return;
            }

            for (int i = 0; i < count - 1; i++)
            {
                int top = panelItem.Controls[i].Bottom;
                e.Graphics.DrawLine(BorderPen, 3, top, Width - 3, top);
            }
        }

        /// <summary>
        /// Adding a child asks this control to repaint.
        /// </summary>
        private void panelItem_ControlAdded(object sender, ControlEventArgs e)
        {
            Invalidate();
        }

        public void Clear()
        {
            panelItem.Controls.Clear();
            Items.Clear();
        }

        public void ClearCaiyun()
        {
            panelItem.Controls.Clear();
            CaiyunPanelItems.Clear();
        }

        /// <summary>
        /// Because the add methods check ContainsKey, each dictionary holds at most one control per
        /// OKMType.
        /// </summary>
        public Dictionary<OKMType, OKMPanelItem> Items = new Dictionary<OKMType, OKMPanelItem>();
        public Dictionary<OKMType, CaiyunPanelItem> CaiyunPanelItems = new Dictionary<OKMType, CaiyunPanelItem>();

        public delegate void CheckChangeArgs(OKMType type, bool b);
        private CheckChangeArgs checkChangedHandler;
        /// <summary>
        /// The event is backed by an explicit delegate field, so that OnCheckChanged can copy the
        /// field and invoke it.
        /// </summary>
        public event CheckChangeArgs CheckChanged { add { checkChangedHandler += value; } remove { checkChangedHandler -= value; } }
        protected virtual void OnCheckChanged(OKMType type, bool b)
        {
            // Copying the delegate to a local first means a handler removed mid-call cannot leave
            // a null to invoke.
            var handler = checkChangedHandler;
            if (handler != null)
            {
                handler(type, b);
            }
        }
    }
}
