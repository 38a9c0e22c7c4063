/*
 * Draws a fixed-layout borderless window frame: a header image, a white content band with two grey
 * rules below it, and edges and corners cut from one border image. Pressing any mouse button on
 * the form passes its handle to FormBase.FormMove. On load, the form places itself according to
 * StartPosition.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.FormBase
{
	public class ProxyFormBase : FormBase
	{
		/// <summary>
		/// The header image sits at its natural size at the origin, and its Height is the offset
		/// for every band and rule in OnPaint.
		/// </summary>
		private Rectangle _topRect;

		private readonly Image _borderImage;

		private System.ComponentModel.IContainer components;

		public ProxyFormBase()
		{
			this._topRect = new Rectangle(0, 0, Resources.Png_Login_Proxy_Top.Width, Resources.Png_Login_Proxy_Top.Height);
			this._borderImage = Resources.Png_Border_;
			this.InitializeComponent();
			this.MouseDown += delegate(object sender, MouseEventArgs args)
			{
				FormBase.FormMove(base.Handle);
			};
		}

		/// <summary>
		/// The header, band and rules are drawn first, so the border slices drawn afterwards cover
		/// their edges.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawImage(Resources.Png_Login_Proxy_Top, this._topRect);
			// With a 60-pixel header, the band fills rows 60 to 252 and the rules fall on rows 254
			// and 255.
			e.Graphics.FillRectangle(Brushes.White, 0, this._topRect.Height, base.Width, 193);
			e.Graphics.DrawLine(new Pen(Color.FromArgb(229, 229, 229)), 0, this._topRect.Height + 194, base.Width - 1, this._topRect.Height + 194);
			e.Graphics.DrawLine(new Pen(Color.FromArgb(240, 240, 240)), 0, this._topRect.Height + 195, base.Width - 1, this._topRect.Height + 195);
			Graphics graphics = e.Graphics;
			// Each call crops a slice of _borderImage by source rectangle and scales it into
			// place: left slices from x 5, right slices from x 20, and top and bottom strips
			// stretched from a 6-pixel column at x 12.
			graphics.DrawImage(this._borderImage, new Rectangle(0, 0, 10, 10), new Rectangle(5, 5, 10, 10), GraphicsUnit.Pixel);
			graphics.DrawImage(this._borderImage, new Rectangle(0, 0, 10, base.Height - 5), new Rectangle(5, 15, 10, this._borderImage.Height - 30), GraphicsUnit.Pixel);
			graphics.DrawImage(this._borderImage, new Rectangle(-5, base.Height - 10, 10, 10), new Rectangle(0, this._borderImage.Height - 15, 10, 10), GraphicsUnit.Pixel);
			graphics.DrawImage(this._borderImage, new Rectangle(base.Width - 9, -5, 10, 10), new Rectangle(20, 0, 10, 10), GraphicsUnit.Pixel);
			graphics.DrawImage(this._borderImage, new Rectangle(base.Width - 9, 0, 10, base.Height + 10), new Rectangle(20, 5, 10, this._borderImage.Height - 10), GraphicsUnit.Pixel);
			graphics.DrawImage(this._borderImage, new Rectangle(base.Width - 9, base.Height - 10, 10, 10), new Rectangle(20, this._borderImage.Height - 15, 10, 10), GraphicsUnit.Pixel);
			graphics.DrawImage(this._borderImage, new Rectangle(5, -5, base.Width - 10, 18), new Rectangle(12, 0, 6, 18), GraphicsUnit.Pixel);
			graphics.DrawImage(this._borderImage, new Rectangle(5, base.Height - 6, base.Width - 10, 18), new Rectangle(12, 0, 6, 18), GraphicsUnit.Pixel);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!base.DesignMode)
			{
				switch (base.StartPosition)
				{
				case FormStartPosition.CenterParent:
					// A top-level form has no Parent; it keeps the place the framework gives it
					// (centred on its owner when shown as a dialog).
					if (this.Parent != null)
					{
						base.Location = new Point((this.Parent.Width - base.Width) / 2, (this.Parent.Height - base.Height) / 2);
					}
					break;
				case FormStartPosition.CenterScreen:
					// This centres by size alone: a 1920x1040 working area and a 396x528 window
					// give (762, 256).
					base.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - base.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - base.Height) / 2);
					break;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Zalsato.Zenvolix.Client.Window.FormBase.ProxyFormBase));
			base.SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
			base.ClientSize = new System.Drawing.Size(396, 528);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "ProxyFormBase";
			this.Text = "ProxyFormBase";
			base.ResumeLayout(false);
		}
	}
}
