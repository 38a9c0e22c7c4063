/*
 * Shows a progress bar with its percentage printed beside it, repainting whenever the bar reports
 * a progress change.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    public partial class OKMPanelItemDoing : UserControlBase
    {
        public OKMPanelItemDoing()
        {
            this.InitializeComponent();
            this.progressBar21.ChangeProgress += (sender, args) =>
            {
                // The percentage text is painted by this control, not the bar, so each change must
                // trigger a repaint here.
                this.Invalidate();
            };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A Value of 40 draws "40%" at (135,16), just right of the bar, which ends at x 130.
            e.Graphics.DrawString(this.progressBar21.Value + "%", new Font("宋体", 9), this.solidBrush, 135, 16);
        }
    }
}
