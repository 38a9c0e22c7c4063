/*
 * A composite radio control that pairs a 10x10 image button with an auto-sized caption label.
 * Clicking the caption or the control's own surface selects the inner button. Its ChangeSelected
 * event runs Mutex, which unchecks the other siblings of the same type under the same parent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
	public class RadioButton : UserControlBase
	{
		private IContainer components;

		private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase_Radio radio;

		private System.Windows.Forms.Label lblCaption;

		[Description("RadioText")]
		[DisplayName("Radio标题")]
		public string RadioText
		{
			get
			{
				return lblCaption.Text;
			}
			set
			{
				lblCaption.Text = value;
			}
		}

		[Description("Checked")]
		[DisplayName("选择状态")]
		public bool Checked
		{
			get
			{
				return radio.Selected;
			}
			set
			{
				radio.Selected = value;
			}
		}

		public RadioButton()
		{
			InitializeComponent();
			// This subscription comes after InitializeComponent because radio is created there.
			radio.ChangeSelected += radio_ChangeSelected;
		}

		private void radio_ChangeSelected(object sender, CommonEventArgs<bool> e)
		{
			Mutex();
		}

		private void lblCaption_SizeChanged(object sender, EventArgs e)
		{
			// 18 matches the label's left offset, so a 41-pixel label gives a width of 59.
			base.Width = 18 + lblCaption.Width;
		}

		private void lblCaption_Click(object sender, EventArgs e)
		{
			radio.Selected = true;
		}

		public void Mutex()
		{
			// An unchecked control clears nothing. So if unchecking a sibling raises its
			// ChangeSelected, that sibling's Mutex stops here.
			if (!Checked)
			{
				return;
			}
			if (base.Parent == null)
			{
				return;
			}
			int count = base.Parent.Controls.Count;
			for (int i = 0; i < count; i++)
			{
				// This is an exact type match, so subclasses of RadioButton under the same parent
				// are left alone.
				if (base.Parent.Controls[i].GetType() == GetType())
				{
					if (base.Parent.Controls[i] is RadioButton radioButton && radioButton != this)
					{
						radioButton.Checked = false;
						radioButton.Invalidate();
					}
				}
			}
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
			this.radio = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase_Radio();
			this.lblCaption = new System.Windows.Forms.Label();
			base.SuspendLayout();
			this.radio.BackColor = System.Drawing.Color.Transparent;
			this.radio.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_RadioBtn_10_10;
			this.radio.BtnText = null;
			this.radio.ButtonSize = new System.Drawing.Size(10, 10);
			this.radio.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
			this.radio.IsMutex = true;
			this.radio.IsOpenSelected = true;
			this.radio.IsRadioButton = true;
			this.radio.IsText = false;
			this.radio.Location = new System.Drawing.Point(3, 5);
			this.radio.Name = "radio";
			this.radio.OffSetX = 1;
			this.radio.OffSetY = 0;
			this.radio.Selected = false;
			this.radio.Size = new System.Drawing.Size(10, 10);
			this.radio.TabIndex = 0;
			this.radio.TextAlign = System.Drawing.StringAlignment.Center;
			this.radio.TextMaxWidth = 0;
			this.lblCaption.AutoSize = true;
			this.lblCaption.Location = new System.Drawing.Point(18, 4);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(41, 12);
			this.lblCaption.TabIndex = 1;
			this.lblCaption.Text = "label1";
			this.lblCaption.Click += new System.EventHandler(lblCaption_Click);
			this.lblCaption.SizeChanged += new System.EventHandler(lblCaption_SizeChanged);
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.Controls.Add(this.lblCaption);
			base.Controls.Add(this.radio);
			base.Cursor = System.Windows.Forms.Cursors.Hand;
			base.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
			base.Name = "RadioButton";
			base.Size = new System.Drawing.Size(69, 19);
			base.Click += new System.EventHandler(lblCaption_Click);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
