/*
 * Draws one 174x43 selectable tile that shows a category icon picked by BackType, the item count
 * in parentheses and a small checkbox. Clicking anywhere on an enabled tile flips the checkbox,
 * and every checkbox change is passed on through CheckChanged together with the tile's BackType,
 * so one handler can serve many tiles. A progress overlay (DoingItem) covers the whole tile and is
 * shown and raised when ProgressDoing is set. Setting BackType or Count repaints the tile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase
{
    public class CaiyunPanelItem : UserControlBase
    {
        private OKMType _backType;
        private int _count;
        private int _value;
        private bool _doing;
        private bool _progressDoing;
        private System.ComponentModel.IContainer components = null;
        private CheckBoxSingle checkBoxSingle1;
        private CaiyunPanelItemDoing okmPanelItemDoing1;
        public OKMType BackType
        {
            get { return _backType; }
            set
            {
                _backType = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Setting Count to 0 disables the checkbox; a later non-zero Count does not enable it
        /// again, so a tile that once held zero stays unselectable.
        /// </summary>
        public int Count
        {
            get { return _count; }
            set
            {
                _count = value;
                Invalidate();
                if (Count == 0)
                {
                    checkBoxSingle1.Enabled = false;
                }

            }
        }


        /// <summary>
        /// The overlay has the same size and location as the tile, so showing it hides the checkbox
        /// and the painted icon and count; BringToFront keeps it above the checkbox whatever the
        /// current z-order is.
        /// </summary>
        public bool ProgressDoing
        {
            get { return _progressDoing; }
            set
            {
                _progressDoing = value;
                okmPanelItemDoing1.Visible = value;
                if (okmPanelItemDoing1.Visible)
                {
                    okmPanelItemDoing1.BringToFront();
                }
            }
        }

        public bool Checked
        {
            get { return checkBoxSingle1.Checked; }
            set { checkBoxSingle1.Checked = value; }
        }
        /// <summary>
        /// Checkbox changes are forwarded with this tile's current BackType, read when the event
        /// fires rather than when it was subscribed.
        /// </summary>
        public CaiyunPanelItem()
        {
            InitializeComponent();
            this.Click += OKMPanelItem_Click;
            checkBoxSingle1.ChangeChecked += (sender, args) =>
            {
                OnCheckChanged(this.BackType, checkBoxSingle1.Checked);
            };
        }

        /// <summary>
        /// Only an enabled tile toggles, so a disabled tile ignores clicks on its body.
        /// </summary>
        void OKMPanelItem_Click(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                checkBoxSingle1.Checked = !checkBoxSingle1.Checked;
            }
        }

        /// <summary>
        /// The icon is drawn at (40,14) and the count text at (110,14); for example Count 5 draws
        /// "(5)". A BackType with no matching case draws no icon, but the count is still drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            #region 图标
            string countstr = "(" + Count + ")";
            switch (BackType)
            {
                case OKMType.App:
                    MMDraw.Instance.DrawImage(e.Graphics, Window.Properties.Resources.Png_OKM_AppLabel, new Point(40, 14));
                    break;
                case OKMType.Book:
                    MMDraw.Instance.DrawImage(e.Graphics, Window.Properties.Resources.Png_OKM_BookLabel, new Point(40, 14));
                    break;
                case OKMType.Contact:
                    MMDraw.Instance.DrawImage(e.Graphics, Window.Properties.Resources.Png_OKM_ContactLabel, new Point(40, 14));
                    break;
                case OKMType.Music:
                    MMDraw.Instance.DrawImage(e.Graphics, Window.Properties.Resources.Png_OKM_MusicLabel, new Point(40, 14));
                    break;
                case OKMType.Picture:
                    MMDraw.Instance.DrawImage(e.Graphics, Window.Properties.Resources.Png_OKM_PictureLabel, new Point(40, 14));
                    break;
                case OKMType.SMS:
                    MMDraw.Instance.DrawImage(e.Graphics, Window.Properties.Resources.Png_OKM_SMSLabel, new Point(40, 14));
                    break;
                case OKMType.Video:
                    MMDraw.Instance.DrawImage(e.Graphics, Window.Properties.Resources.Png_OKM_VideoLabel, new Point(40, 14));
                    break;
                default:
                    break;
            }
            e.Graphics.DrawString(countstr, Font, new SolidBrush(Color.FromArgb(152, 201, 255)), 110, 14);
            #endregion
        }

        public delegate void CheckChangeArgs(OKMType type, bool b);
        public event CheckChangeArgs CheckChanged;
        /// <summary>
        /// Copying the event into a local first means the null check and the call see the same
        /// delegate even if a handler is removed in between.
        /// </summary>
        protected virtual void OnCheckChanged(OKMType type, bool b)
        {
            CheckChangeArgs handler = CheckChanged;
            if (handler != null) handler(type, b);
        }

        /// <summary>
        /// Replacing the overlay only swaps the field: the control already in Controls stays, and
        /// ProgressDoing then shows or hides the new object.
        /// </summary>
        public CaiyunPanelItemDoing DoingItem
        {
            get { return okmPanelItemDoing1; }
            set { okmPanelItemDoing1 = value; }
        }

        #region 组件设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The overlay starts hidden at (0,0) with the tile's full size; the one-pixel bottom
        /// margin and padding leave a gap between stacked tiles.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxSingle1 = new CheckBoxSingle();
            this.okmPanelItemDoing1 = new CaiyunPanelItemDoing();
            this.SuspendLayout();
            // 
            // checkBoxSingle1
            // 
            this.checkBoxSingle1.BackGround = System.Drawing.Color.FromArgb(71, 80, 84);
            this.checkBoxSingle1.BorderColor = System.Drawing.Color.FromArgb(128, 136, 140);
            this.checkBoxSingle1.Checked = false;
            this.checkBoxSingle1.CheckedImage = Window.Properties.Resources.Png_CheckBox_Checked2;
            this.checkBoxSingle1.Location = new System.Drawing.Point(11, 16);
            this.checkBoxSingle1.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxSingle1.Name = "checkBoxSingle1";
            this.checkBoxSingle1.Size = new System.Drawing.Size(14, 14);
            this.checkBoxSingle1.TabIndex = 0;
            // 
            // okmPanelItemDoing1
            // 
            this.okmPanelItemDoing1.BackColor = System.Drawing.Color.FromArgb(58, 68, 72);
            this.okmPanelItemDoing1.Font = new System.Drawing.Font("宋体", 9F);
            this.okmPanelItemDoing1.ForeColor = System.Drawing.Color.FromArgb(152, 201, 255);
            this.okmPanelItemDoing1.Location = new System.Drawing.Point(0, 0);
            this.okmPanelItemDoing1.Margin = new System.Windows.Forms.Padding(0);
            this.okmPanelItemDoing1.Name = "okmPanelItemDoing1";
            this.okmPanelItemDoing1.Size = new System.Drawing.Size(174, 43);
            this.okmPanelItemDoing1.TabIndex = 1;
            this.okmPanelItemDoing1.Visible = false;
            // 
            // CaiyunPanelItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(58, 68, 72);
            this.Controls.Add(this.okmPanelItemDoing1);
            this.Controls.Add(this.checkBoxSingle1);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(176, 180, 183);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Name = "CaiyunPanelItem";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Size = new System.Drawing.Size(174, 43);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
