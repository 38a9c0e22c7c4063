/*
 * A self-painted WinForms label that acts like a tab: it draws its text centered and adds a bottom
 * bar depending on whether it is checked, hovered or pressed. Clicking it sets Checked and
 * unchecks every other control of the exact same runtime type under the same parent. Text is
 * truncated, cached and measured on the first paint after LabelText changes. NextButton and
 * PreButton link instances into a chain that SetLocation walks to lay them out left to right.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Zalsato.Zenvolix.Client.Window.Controls
{
	[Serializable]
	public class LabelButton : UserControl
	{
		private Color _slideLineColor;
		private Color _labelLineColor;
		private Style _buttonState;
		private bool _checked;
		private int _labelSideSpace;
		private string _labelText;
		/// <summary>
		/// Holds the truncated text that is actually drawn, and _labelTextSizef holds its measured
		/// size; a null or empty value makes DrawText rebuild both on the next paint.
		/// </summary>
		private string _labelTextCache;
		private SizeF _labelTextSizef;
		private System.ComponentModel.IContainer components;
		private ToolTip toolTip1;
		public LabelButton NextButton
		{
			get;
			set;
		}
		public LabelButton PreButton
		{
			get;
			set;
		}
		[System.ComponentModel.Category("标签"), System.ComponentModel.DefaultValue(typeof(Color), "Red"), System.ComponentModel.DisplayName("选中时颜色")]
		public Color LabelLineColor
		{
			get
			{
				return this._labelLineColor;
			}
			set
			{
				this._labelLineColor = value;
			}
		}
		[System.ComponentModel.Category("标签"), System.ComponentModel.DefaultValue(typeof(Color), "Gray"), System.ComponentModel.DisplayName("滑动时颜色")]
		public Color SlideLineColor
		{
			get
			{
				return this._slideLineColor;
			}
			set
			{
				this._slideLineColor = value;
			}
		}
		/// <summary>
		/// The setter invalidates so each mouse-state change triggers a repaint.
		/// </summary>
		private Style ButtonState
		{
			get
			{
				return this._buttonState;
			}
			set
			{
				this._buttonState = value;
				base.Invalidate();
			}
		}
		[System.ComponentModel.Category("标签"), System.ComponentModel.DefaultValue(typeof(bool), "False"), System.ComponentModel.DisplayName("选择")]
		public bool Checked
		{
			get
			{
				return this._checked;
			}
			// The font is replaced with a bold or regular copy of the same family and size, so the
			// checked button shows bold text.
			set
			{
				this._checked = value;
				if (value)
				{
					base.Font = new Font(base.Font.FontFamily, base.Font.Size, FontStyle.Bold);
				}
				else
				{
					base.Font = new Font(base.Font.FontFamily, base.Font.Size);
				}
				base.Invalidate();
			}
		}
		[System.ComponentModel.DefaultValue(typeof(int), "2"), System.ComponentModel.DisplayName("下边距"), System.ComponentModel.Category("标签"), System.ComponentModel.Description("标签与选择下划线的下边距")]
		public int LabelSideSpace
		{
			get
			{
				return this._labelSideSpace;
			}
			set
			{
				this._labelSideSpace = value;
				base.Invalidate();
			}
		}
		[System.ComponentModel.DisplayName("标签文字"), System.ComponentModel.Description("LabelText"), System.ComponentModel.Category("标签")]
		public string LabelText
		{
			get
			{
				return this._labelText;
			}
			set
			{
				this._labelText = value;
				// Clearing the cache makes DrawText truncate and measure the new text again on the
				// next paint.
				this._labelTextCache = null;
				this.toolTip1.SetToolTip(this, value);
				base.Invalidate();
			}
		}
		public LabelButton()
		{
			this._slideLineColor = Color.Gray;
			this._labelLineColor = Color.FromArgb(150, 150, 255);
			this._labelSideSpace = 2;
			this.InitializeComponent();
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			base.Click += new EventHandler(this.LabelButton_Click);
			base.MouseEnter += new EventHandler(this.LabelButton_MouseEnter);
			base.MouseLeave += new EventHandler(this.LabelButton_MouseLeave);
			base.MouseDown += new MouseEventHandler(this.LabelButton_MouseDown);
			base.MouseUp += new MouseEventHandler(this.LabelButton_MouseUp);
		}
		/// <summary>
		/// Checked overrides the mouse state, so a checked button always shows the LabelLineColor
		/// bar, even while hovered or pressed. When hovered, it uses a fixed blue for the text and
		/// a 1-pixel bar.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.Checked)
			{
				this.DrawText(e.Graphics, this.LabelText, base.ForeColor);
				this.FillLine(e.Graphics, this.LabelLineColor, this.LabelSideSpace);
				return;
			}
			switch (this.ButtonState)
			{
			case Style.Normal:
			{
				this.DrawText(e.Graphics, this.LabelText, base.ForeColor);
				return;
			}
			case Style.Moving:
			{
				this.DrawText(e.Graphics, this.LabelText, Color.FromArgb(0, 153, 255));
				this.FillLine(e.Graphics, Color.FromArgb(0, 153, 255), 1);
				return;
			}
			case Style.Down:
			{
				this.DrawText(e.Graphics, this.LabelText, base.ForeColor);
				this.FillLine(e.Graphics, this.SlideLineColor, this.LabelSideSpace);
				return;
			}
			default:
			{
				return;
			}
			}
		}
		/// <summary>
		/// Keeps the longest prefix of the trimmed text that takes at most 8 bytes in GB2312, where
		/// ASCII takes 1 byte and Chinese characters take 2. For example, "ABCDEFGHIJ" becomes
		/// "ABCDEFGH", and four Chinese characters fit exactly.
		/// </summary>
		private void DrawText(Graphics g, string str, Color foreColor)
		{
			if (string.IsNullOrEmpty(this._labelTextCache))
			{
				str = (str ?? string.Empty).Trim();
				for (int i = str.Length; i > 0; i--)
				{
					string text = str.Substring(0, i);
					int byteCount = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(text);
					if (byteCount <= 8)
					{
						this._labelTextCache = text;
						this._labelTextSizef = g.MeasureString(this._labelTextCache, base.Font);
						break;
					}
				}
				// This is reached when no prefix fits or the text is empty; empty text leaves the
				// cache empty, so it is measured again on every paint.
				if (string.IsNullOrEmpty(this._labelTextCache))
				{
					this._labelTextCache = str;
					this._labelTextSizef = g.MeasureString(this._labelTextCache, base.Font);
				}
			}
			// Width and Height are halved with integer division before the float math; the extra
			// 1f shifts the text one pixel right.
			g.DrawString(this._labelTextCache, base.Font, new SolidBrush(foreColor), (float)(base.Width / 2) - this._labelTextSizef.Width / 2f + 1f, (float)(base.Height / 2) - this._labelTextSizef.Height / 2f);
		}
		private void FillLine(Graphics g, Color color, int space)
		{
			// The bar spans the full width along the bottom edge and is `space` pixels tall.
			g.FillRectangle(new SolidBrush(color), 0, base.Height - space, base.Width, space);
		}
		/// <summary>
		/// It returns without doing anything unless this button is checked and has a parent.
		/// Siblings are matched by their exact runtime type, so subclasses or base instances in the
		/// same parent are left unchanged.
		/// </summary>
		public virtual void BtnMutex()
		{
			if (!this.Checked)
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
				object control = base.Parent.Controls[i];
				if (control.GetType() == base.GetType())
				{
					LabelButton labelButton = base.Parent.Controls[i] as LabelButton;
					if (labelButton != null && labelButton != this)
					{
						labelButton.Checked = false;
						labelButton.Invalidate();
					}
				}
			}
		}
		/// <summary>
		/// Recursive: each next button is placed at this button's Left + Width + space. For
		/// example, x=0, Width=60 and space=2 put the next button at 62. The same space value is
		/// passed down the whole chain.
		/// </summary>
		public void SetLocation(int x, int space)
		{
			if (base.Left != x)
			{
				base.Left = x;
			}
			if (this.NextButton != null)
			{
				this.NextButton.SetLocation(base.Left + base.Width + space, space);
			}
		}
		/// <summary>
		/// This starts at PreButton.Right without any gap and uses LabelSideSpace as the gap for
		/// the rest of the chain; a null PreButton throws NullReferenceException.
		/// </summary>
		public void SetCurrent()
		{
			this.SetLocation(this.PreButton.Right, this.LabelSideSpace);
		}
		/// <summary>
		/// This only drops the chain links; it does not dispose the control.
		/// </summary>
		public void ZenvolixDispose()
		{
			this.NextButton = null;
			this.PreButton = null;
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
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new ToolTip(this.components);
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Name = "LabelButton";
			base.ResumeLayout(false);
		}
		private void LabelButton_Click(object sender, EventArgs args)
		{
			this.Checked = true;
			this.BtnMutex();
		}
		private void LabelButton_MouseEnter(object sender, EventArgs args)
		{
			this.ButtonState = Style.Moving;
		}
		private void LabelButton_MouseLeave(object sender, EventArgs args)
		{
			this.ButtonState = Style.Normal;
		}
		private void LabelButton_MouseDown(object sender, MouseEventArgs args)
		{
			this.ButtonState = Style.Down;
		}
		/// <summary>
		/// MouseUp goes back to Normal even if the cursor is still over the button, so the hover
		/// look returns only after the cursor leaves and re-enters.
		/// </summary>
		private void LabelButton_MouseUp(object sender, MouseEventArgs args)
		{
			this.ButtonState = Style.Normal;
		}
	}
}
