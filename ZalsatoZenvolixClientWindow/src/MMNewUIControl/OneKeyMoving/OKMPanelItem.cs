/*
 * Draws one selectable row: a checkbox, a category label image chosen by BackType, the item count
 * in parentheses and, while Doing is set, a status dot near the right edge. Setters that change
 * painted state call Invalidate so OnPaint redraws the row. ProgressDoing shows or hides an
 * OKMPanelItemDoing overlay that covers most of the row. Check changes on the inner checkbox are
 * re-raised as CheckChanged together with the row's BackType, so one handler can serve several
 * rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    public partial class OKMPanelItem : UserControlBase
    {
        private OKMType _backType;
        /// <summary>
        /// Picks the label image in OnPaint; a value outside the seven handled cases draws no
        /// label, only the count.
        /// </summary>
        public OKMType BackType
        {
            get { return _backType; }
            set
            {
                _backType = value;
                this.Invalidate();
            }
        }
        private int _count;
        /// <summary>
        /// Only a count of zero touches the checkbox, disabling it; enabling it again goes through
        /// OKMEnabled.
        /// </summary>
        public int Count
        {
            get { return _count; }
            set
            {
                _count = value;
                this.Invalidate();
                if (Count == 0)
                    checkBoxSingle1.Enabled = false;
            }
        }
        private int _value;
        private bool _doing;
        /// <summary>
        /// Only adds the status dot in OnPaint; the progress overlay is controlled separately by
        /// ProgressDoing.
        /// </summary>
        public bool Doing
        {
            get { return _doing; }
            set
            {
                _doing = value;
                this.Invalidate();
            }
        }
        private bool _progressDoing = false;
        /// <summary>
        /// The overlay spans x 4 to 167 and covers the checkbox at (11,16), so BringToFront keeps
        /// it on top whenever it is shown.
        /// </summary>
        public bool ProgressDoing
        {
            get
            {
                return this._progressDoing;
            }
            set
            {
                this._progressDoing = value;
                this.okmPanelItemDoing1.Visible = value;
                if (this.okmPanelItemDoing1.Visible)
                {
                    okmPanelItemDoing1.BringToFront();
                }
            }
        }
        private readonly Font countFont = new Font("Arial", 9);

        /// <summary>
        /// Holds no state of its own; reads and writes the inner checkbox directly.
        /// </summary>
        public bool Checked
        {
            get { return this.checkBoxSingle1.Checked; }
            set { checkBoxSingle1.Checked = value; }
        }
        public OKMPanelItemDoing DoingItem
        {
            get { return okmPanelItemDoing1; }
            set { okmPanelItemDoing1 = value; }
        }

        private bool _okmEnabled = true;
        /// <summary>
        /// Gates both the checkbox and the row click in OKMPanelItem_Click.
        /// </summary>
        public bool OKMEnabled
        {
            get { return _okmEnabled; }
            set
            {
                _okmEnabled = value;
                checkBoxSingle1.Enabled = value;
            }
        }

        public OKMPanelItem()
        {
            // Must run before the handlers below, which reference checkBoxSingle1 created here.
            this.InitializeComponent();
            this.Click += new EventHandler(OKMPanelItem_Click);
            checkBoxSingle1.ChangeChecked += (sender, args) =>
            {
                OnCheckChanged(BackType, checkBoxSingle1.Checked);
            };
        }

        /// <summary>
        /// Clicking anywhere on the row toggles the checkbox, but only while OKMEnabled is true.
        /// </summary>
        void OKMPanelItem_Click(object sender, EventArgs e)
        {
            if (OKMEnabled)
                checkBoxSingle1.Checked = !checkBoxSingle1.Checked;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // For example, a Count of 12 gives "(12)", drawn at (110,14) to the right of the label
            // image.
            string count = "(" + Count + ")";

            switch (BackType)
            {
                case OKMType.App:
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_OKM_AppLabel, new Point(40, 14));
                    break;
                case OKMType.Book:
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_OKM_BookLabel, new Point(40, 14));
                    break;
                case OKMType.Contact:
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_OKM_ContactLabel, new Point(40, 14));
                    break;
                case OKMType.Music:
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_OKM_MusicLabel, new Point(40, 14));
                    break;
                case OKMType.Picture:
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_OKM_PictureLabel, new Point(40, 14));
                    break;
                case OKMType.SMS:
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_OKM_SMSLabel, new Point(40, 14));
                    break;
                case OKMType.Video:
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_OKM_VideoLabel, new Point(40, 14));
                    break;
                default:
                    break;
            }
            e.Graphics.DrawString(count, this.countFont, new SolidBrush(Color.FromArgb(152, 201, 255)), 110, 14);

            if (Doing)
            {
                // The x position is Width minus the image width minus 10, so the dot's right edge
                // sits 10 pixels inside the row's right edge.
                MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_OKM_DoingPoint, new Point(this.Width - Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OKM_DoingPoint.Width - 10, 17));
            }


        }

        /// <summary>
        /// CheckChanged的委托。
        /// </summary>
        public delegate void CheckChangeArgs(OKMType type, bool b);

        /// <summary>
        /// 当Checked的值改变时发生。
        /// </summary>
        public event CheckChangeArgs

              CheckChanged;

        //触发CheckChanged事件。
        protected virtual void OnCheckChanged(OKMType type, bool b)
        {
            // Copying to a local first keeps the null check and the call on the same delegate even
            // if a handler unsubscribes in between.
            CheckChangeArgs handler = CheckChanged;
            if (null != handler)
                handler(type, b);
        }
    }
}
