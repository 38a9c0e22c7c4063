/*
 * Paints a fixed backdrop for a backup panel. On an 819x606 light gray surface it draws a solid
 * divider at y=199, a logo at (36,36), a text image at (210,72) and a dashed divider at y=354.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase
{
    public  class CaiyuBackupPanelBase : UserControlBase
    {
        private IContainer components;
        private Pen _linePen = new Pen(Color.FromArgb(225, 225, 225));
        private Pen _linePen2 = new Pen(Color.FromArgb(225, 225, 225));

        public CaiyuBackupPanelBase()
        {
            InitializeComponent();
            // Only the second pen is dashed. Both pens share the same light gray, so the two
            // dividers differ only in dash style.
            _linePen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Both dividers are inset 39 pixels from each side and follow Width, so they stretch
            // when the panel is resized.
            e.Graphics.DrawLine(_linePen,39,199,Width -39,199);
            MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_Caiyun_Logo_150_150, new Point(36, 36));
            MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_Caiyun_MainPanel_Text_110_23, new Point(210, 72));
            e.Graphics.DrawLine(_linePen2, 39, 354, Width - 39, 354);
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
            SuspendLayout();
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(247, 247, 247);
            ForeColor = Color.FromArgb(68, 68, 68);
            Name = "CaiyuBackupPanelBase";
            Size = new Size(819, 606);
            ResumeLayout(false);
        }
    }
}
