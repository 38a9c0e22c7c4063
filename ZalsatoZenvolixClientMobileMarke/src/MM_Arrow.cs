/*
 * Shows a small top-most arrow form beside the main form's lower-right corner and animates it
 * downward. Action positions and shows it and starts a 16 ms timer. Each tick moves the form and
 * changes its opacity until it reaches a stop line.
 */
using Zalsato.Zenvolix.Client.Window.FormBase;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
	public class MM_Arrow : Zalsato.Zenvolix.Client.Window.FormBase.FormBase
	{
		private IContainer components = null;
		/// <summary>
		/// The owner whose Left, Width and Bottom fix the arrow's path on every tick.
		/// </summary>
		private Form _mForm=null;
		private Timer _timer=null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.WhiteSmoke;
			this.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Arrow;
			this.BackgroundImageLayout = ImageLayout.None;
			base.ClientSize = new Size(64, 64);
			base.ControlBox = false;
			base.MaximizeBox = false;
			this.MaximumSize = new Size(64, 64);
			base.MinimizeBox = false;
			this.MinimumSize = new Size(64, 64);
			base.Name = "MM_Arrow";
			base.Opacity = 0.99;
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.SizeGripStyle = SizeGripStyle.Hide;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "MM_Arrow";
			base.TopMost = true;
			base.TransparencyKey = Color.WhiteSmoke;
			base.ResumeLayout(false);
		}
		public MM_Arrow(MM_MainForm mmMainForm)
		{
			this.InitializeComponent();
			this._mForm = mmMainForm;
		}
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Adds bit 32 to the extended window style when the handle is created.
				cp.ExStyle |= 32;
				return cp;
			}
		}
		public void Action()
		{
			try
			{
				Application.DoEvents();
				base.Opacity = 0.5;
				// The form starts 73 px left of the owner's right edge and 226 px above its
				// bottom.
				base.Left = this._mForm.Left + this._mForm.Width - 73;
				base.Top = this._mForm.Bottom - 206 - 20;
				Timer timer = new Timer
				{
					Interval = 16
				};
				timer.Tick -= new EventHandler(this.timer_Tick);
				timer.Tick += new EventHandler(this.timer_Tick);
				timer.Start();
				base.Show(this._mForm);
			}
			catch
			{
			}
		}
		private void timer_Tick(object sender, EventArgs e)
		{
			if (base.Top >= this._mForm.Bottom - 80 && sender is Timer)
			{
				(sender as Timer).Stop();
				base.Dispose();
			}
			// From Bottom-226 it moves 3 px per tick and reaches Bottom-124 after 34 ticks. It
			// then moves 1 px per tick and fades until Bottom-80 stops the timer.
			if (base.Top <= this._mForm.Bottom - 125)
			{
				base.Top += 3;
				base.Opacity += 0.04;
				return;
			}
			base.Top++;
			base.Opacity -= 0.03;
		}
	}
}
