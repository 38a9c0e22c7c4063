/*
 * A WinForms combo box that paints itself: OnPaint draws the closed box with a flat background, an
 * optional icon and divider, an optional two-tone border, the selected item's text and an arrow
 * bitmap, and OnDrawItem draws each entry of the drop-down list. The constructor turns on user
 * painting and owner-drawn items so both paint paths run. Each setting there sits in its own try
 * block, so a failure is logged and the later settings are still applied. Setting BackGroundColor
 * forces a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.FrameworkBase;

using Zalsato.Zenvolix.Client.Window.Properties;
namespace Zalsato.Zenvolix.Client.Window.ControlBase
{
    public class ComboxEx : ComboBox
    {
        private Pen BorderRemovePen;
        readonly Pen BorderPen = new Pen(Color.FromArgb(204, 204, 204));
        readonly Pen BorderInnerPen = new Pen(Color.FromArgb(245, 245, 245));
        readonly Bitmap ArrowBmp = Resources.ComboboxArrow;
        Color _backGroundColor=Color.FromArgb(249,249,249);
        [DisplayName("背景颜色")]
        public Color BackGroundColor
        {
            get
            {
                return _backGroundColor;
            }
            set
            {
                _backGroundColor = value;
                BorderRemovePen = new Pen(value);
                // Repaints at once so the new background shows without waiting for another paint
                // trigger.
                this.Invalidate();
            }
        }
        /// <summary>
        /// When set, the icon is drawn at (15,13) with a vertical divider at x=50, and the divider
        /// stops 8 px short of the top and bottom.
        /// </summary>
        public Bitmap ICO { get;set;}
        public bool RemoveTextShow { get; set; }
        public bool RemoveBorder { get; set; }

        public ComboxEx()
        {
            try
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            }
            catch (Exception ex)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
            }
            try
            {
                // Owner-draw mode makes WinForms call OnDrawItem for every list entry instead of
                // drawing them itself.
                this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            }
            catch (Exception ex)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
            }
            try
            {
                // The list style allows selection only from Items, so the painted text always
                // comes from SelectedItem.
                this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            }
            catch (Exception ex)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
            }
            MeasureItem += new MeasureItemEventHandler(ComboxEx_MeasureItem);
            try
            {
                this.Font = new System.Drawing.Font("宋体", 9F);
            }
            catch (Exception ex)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
            }
            try
            {
                BorderRemovePen = new Pen(BackGroundColor);
            }
            catch (Exception ex)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
            }
        }

        private void ComboxEx_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 30;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // With user painting on, nothing is erased for us, so the whole area is cleared before
            // drawing.
            e.Graphics.Clear(BackGroundColor);

            if (ICO != null)
            {
                MMDraw.Instance.DrawImage(e.Graphics, ICO, new Point(15, 13));
                e.Graphics.DrawLine(MMDraw.Instance.BorderPen, 50, 8, 50, this.Height - 8);
            }
            if (!RemoveBorder)
            {
                // The outer gray rectangle is drawn after the light inner one, so it covers the
                // inner one's right and bottom edges where the two overlap.
                e.Graphics.DrawRectangle(BorderInnerPen, 1, 1, this.Width - 2, this.Height - 1);
                e.Graphics.DrawRectangle(BorderPen, 0, 0, this.Width - 1, this.Height - 1);
            }

            if (SelectedItem != null && !RemoveTextShow)
            {
                var text = SelectedItem.ToString();
                var size = e.Graphics.MeasureString(text, this.Font);
                // Centers the text vertically, plus 1 px. Height/2 uses integer division: for
                // Height 30 and text height 14, y = 15 - 7 + 1 = 9.
                e.Graphics.DrawString(text, this.Font, new System.Drawing.SolidBrush(Color.FromArgb(68, 68, 68)), 10, this.Height / 2 - size.Height / 2 + 1);
            }
            // Right-aligns the arrow 5 px from the edge and centers it vertically. For Width 200
            // and a 10 px wide arrow, x = 185.
            e.Graphics.DrawImage(ArrowBmp, this.Width - ArrowBmp.Width - 5, this.Height / 2 - ArrowBmp.Height / 2, ArrowBmp.Width, ArrowBmp.Height);
            base.OnPaint(e);
        }

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            Rectangle rec = e.Bounds;
            // Index is negative when no real entry is being drawn, so nothing is painted.
            if (e.Index >= 0)
            {
                Font font = this.Font;
                string text = "";
                text = base.Items[e.Index].ToString();
                var sizeText = e.Graphics.MeasureString(text, this.Font);
                var y1 = rec.Top + (rec.Height) / 2 - sizeText.Height / 2;
                StringFormat strF = new StringFormat();
                strF.Alignment = StringAlignment.Near;
               
                // Compares for exact equality, so only the plain state with just these two flags
                // gets white. Any other state, such as selected, falls to the light blue branch.
                if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {
                    e.Graphics.FillRectangle(System.Drawing.Brushes.White, rec);
                    e.Graphics.DrawString(text, font, new SolidBrush(Color.FromArgb(68, 68, 68)), rec.Left + 10, y1);
                    e.DrawFocusRectangle();
                }
                else
                {
                    //fill the rectangle through the brush
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(217, 235, 255)), rec);
                    e.Graphics.DrawString(text, font, new SolidBrush(Color.FromArgb(68, 68, 68)), rec.Left + 10, y1);
                    e.DrawFocusRectangle();
                }
            }
        }
        
    }
}
