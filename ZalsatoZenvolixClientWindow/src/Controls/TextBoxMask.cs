/*
 * Provides a bordered text input with a hint label at the same spot as its TextBox, hiding the
 * hint while the box is focused or holds text and showing it again once the box is empty and
 * unfocused. The IsFocus setter is the hub: every assignment raises GetFocused or LostFocused and
 * repaints, and OnPaint picks the border from UserDefine and IsFocus. lblMask_Click toggles
 * between hint and box, guarded by ShowInputArea and by whether any hint text is set. Tab in
 * ProcessCmdKey hands focus to NextTextBox through its SetFoucs, and Load and RightSpace size the
 * box and label to the control width minus a right gap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    [DefaultEvent("")]
    public class TextBoxMask : UserControlBase
    {
        private IContainer components;

        #region 设计师生成的代码

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and only when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Hint and box are both placed at (16, 13) so they overlap; the label's Click handler is
        /// attached in the constructor rather than here.
        /// </summary>
        private void InitializeComponent()
        {
            lblMask = new Label();
            textBox1 = new TextBox();
            SuspendLayout();
            //
            // lblMask
            //
            lblMask.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            lblMask.Cursor = Cursors.IBeam;
            lblMask.Location = new Point(16, 13);
            lblMask.Name = "lblMask";
            lblMask.Size = new Size(200, 17);
            lblMask.TabIndex = 0;
            lblMask.Text = "mask text";
            //
            // textBox1
            //
            textBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            textBox1.BorderStyle = BorderStyle.None;
            textBox1.Location = new Point(16, 13);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(198, 14);
            textBox1.TabIndex = 1;
            //
            // TextBoxMask
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(lblMask);
            Controls.Add(textBox1);
            Cursor = Cursors.IBeam;
            ForeColor = Color.FromArgb(178, 178, 178);
            Name = "TextBoxMask";
            Size = new Size(216, 37);
            Load += TextBoxMask_Load;
            Click += TextBoxMask_Click;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion



        /// <summary>
        /// Reads and writes the label directly. An empty hint text is treated as "no hint" by
        /// SetText, lblMask_Click, textBox1_LostFocus and TextBoxMask_Load.
        /// </summary>
        public string MaskText
        {
            get { return lblMask.Text; }
            set { lblMask.Text = value; }
        }

        /// <summary>
        /// 输入框允许的最大字符数，0代表不限制
        /// </summary>
        /// <value>The limit.</value>
        public int Limit
        {
            get { return textBox1.MaxLength; }
            set { textBox1.MaxLength = value; }
        }

        private Label lblMask;
        private TextBox textBox1;

        /// <summary>
        /// Gets or sets the TBX.
        /// </summary>
        /// <value>The TBX.</value>
        public TextBox Tbx
        {
            get { return textBox1; }
            set { textBox1 = value; }
        }


        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public override string Text
        {
            // Maps to the inner box rather than the control's own text and does not change the
            // hint's visibility; SetText does both.
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        /// <summary>
        /// Gets or sets the mask LBL.
        /// </summary>
        /// <value>The mask LBL.</value>
        public Label MaskLbl
        {
            get { return lblMask; }
            set { lblMask = value; }
        }

        /// <summary>
        /// 焦点转移控件
        /// </summary>
        /// <value>The next text box.</value>
        public TextBoxMask NextTextBox { get; set; }
        private bool _isPassword;
        private Point _tbxLocation;

        /// <summary>
        /// Gets or sets the TBX location.
        /// </summary>
        /// <value>The TBX location.</value>
        public Point TbxLocation
        {
            get { return _tbxLocation; }
            set
            {
                // Moves the hint and the box together so they keep overlapping.
                _tbxLocation = value;
                lblMask.Location = value;
                textBox1.Location = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is password.
        /// </summary>
        /// <value><c>true</c> if this instance is password; otherwise, <c>false</c>.</value>
        public bool IsPassword
        {
            get { return _isPassword; }
            set
            {
                // Only true changes the box: it masks with '*'. Setting false leaves PasswordChar
                // as it was.
                _isPassword = value;
                if (value)
                {
                    textBox1.PasswordChar = '*';
                }
            }
        }

        public void SetText(string str)
        {
            Tbx.Text = str;
            // The hint is shown only for null, empty or whitespace text and only when hint text
            // exists; for example "  " trims to "", so a hint such as "Name" becomes visible. The
            // box's visibility is not touched.
            lblMask.Visible = (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(str.Trim())) && !string.IsNullOrEmpty(lblMask.Text);
        }

        /// <summary>
        /// 输入框是否有焦点
        /// </summary>
        /// <value><c>true</c> if this instance is focus; otherwise, <c>false</c>.</value>
        public bool IsFocus
        {
            get { return _isFocus; }
            set
            {
                // Each assignment raises an event even if the value is unchanged, always with a
                // true argument, and then repaints so OnPaint can switch the border.
                _isFocus = value;
                if (!value)
                {
                    OnLostFocused(new CommonEventArgs<bool>(true));
                }
                else
                {
                    OnGetFocused(new CommonEventArgs<bool>(true));
                }
                Invalidate();
            }
        }
        private bool _isActive;
        private bool _isFocus;
        #region Events
        #region 失去输入焦点

        /// <summary>
        /// Occurs when [lost focused].
        /// </summary>
        [Description("文本框失去输入焦点")]
        [Category("Action Property Changed")]
        public event EventHandler<CommonEventArgs<bool>> LostFocused
        {
            // Custom accessors store handlers in a private delegate field, and Synchronized makes
            // add and remove lock on the instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                LostFocusedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                LostFocusedHandler -= value;
            }
        }

        /// <summary>
        /// 失去输入焦点
        /// </summary>
        /// <value>The lost focused handler.</value>
        private EventHandler<CommonEventArgs<bool>> LostFocusedHandler;

        /// <summary>
        /// Raises the <see cref="E:LostFocused"/> event.
        /// </summary>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{System.Boolean}"/> instance containing the event data.</param>
        protected virtual void OnLostFocused(CommonEventArgs<bool> e)
        {
            // Copying to a local first means an unsubscribe between the null check and the call
            // cannot leave a null delegate to invoke.
            var handler = LostFocusedHandler;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region 获得输入焦点

        /// <summary>
        /// Occurs when [get focused].
        /// </summary>
        [Description("文本框获得输入焦点")]
        [Category("Action Property Changed")]
        public event EventHandler<CommonEventArgs<bool>> GetFocused
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                GetFocusedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                GetFocusedHandler -= value;
            }
        }

        /// <summary>
        /// 获得输入焦点
        /// </summary>
        /// <value>The get focused handler.</value>
        private EventHandler<CommonEventArgs<bool>> GetFocusedHandler;

        /// <summary>
        /// Raises the <see cref="E:GetFocused"/> event.
        /// </summary>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{System.Boolean}"/> instance containing the event data.</param>
        protected virtual void OnGetFocused(CommonEventArgs<bool> e)
        {
            // Same local-copy pattern as OnLostFocused.
            var handler = GetFocusedHandler;
            if (handler != null)
                handler(this, e);
        }
        #endregion


        #endregion


        /// <summary>
        /// 默认绘制方式
        /// </summary>
        private readonly Pen BorderPen;

        /// <summary>
        /// 自定义绘制方式
        /// </summary>
        private readonly Pen BorderPen2;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxMask"/> class.
        /// </summary>
        public TextBoxMask()
        {
            // Fields are set before InitializeComponent, and _rightSpace is written directly
            // rather than through RightSpace, whose setter reads textBox1, which does not exist
            // yet.
            _tbxLocation = new Point(16, 13);
            BorderPen = new Pen(Color.FromArgb(204, 204, 204));
            BorderPen2 = new Pen(Color.FromArgb(10, 127, 226));
            this._rightSpace = 15;
            this._showInputArea = true;

            InitializeComponent();

            // Clicks on the label or on the control itself run the toggle, and mouse clicks on the
            // box or control mark the control focused.
            textBox1.LostFocus += textBox1_LostFocus;
            lblMask.Click += lblMask_Click;
            Click += lblMask_Click;
            textBox1.MouseClick += (sender, args) => IsFocus = true;
            MouseClick += (sender, args) => IsFocus = true;
            textBox1.GotFocus += (sender, args) =>
            {
                // Focus from the keyboard (Tab) hides the hint too, as a click on it does.
                lblMask.Visible = false;
                textBox1.BringToFront();
                IsFocus = true;
            };
            EnabledChanged += (sender, args) =>
            {
                // Both branches change BackColor, which OnBackColorChanged copies to the box:
                // white when enabled, and RGB 240 grey when disabled, in which case both the box
                // and the hint are hidden.
                if (Enabled)
                {
                    BackColor = Color.White;
                    if (string.IsNullOrEmpty(textBox1.Text))
                    {
                        lblMask.Visible = true;
                    }
                    textBox1.Visible = true;
                    lblMask.Visible = false;
                }
                else
                {
                    lblMask.Visible = false;
                    textBox1.Visible = false;
                    BackColor = Color.FromArgb(240, 240, 240);
                }
            };
        }
        //显示输入区域(文本框)
        private void lblMask_Click(object sender, EventArgs e)
        {
            // With the input area turned off, clicks never reveal or hide anything.
            if (!ShowInputArea)
            {
                return; //不允许显示文本输入区域
            }
            if (lblMask.Visible)
            {
                // IsFocus is set first, which raises GetFocused and schedules the focused border;
                // Refresh then paints the box immediately before Select gives it keyboard focus.
                IsFocus = true;
                lblMask.Visible = false;
                textBox1.Visible = true;
                textBox1.BringToFront();
                textBox1.Refresh();
                textBox1.Select();
            }
            else
            {
                // Without hint text there is nothing to fall back to, so the box is only ever made
                // visible here, never hidden.
                if (string.IsNullOrEmpty(lblMask.Text))
                {
                    //没有设置水印,保持显示不变
                    if (!textBox1.Visible)
                    {
                        //设置为默认显示文本输入区域
                        textBox1.Visible = true;
                    }
                    return;
                }
                // Hint text exists: it returns only if the box is empty.
                if (textBox1.Text.Length == 0)
                {
                    lblMask.Visible = true;
                    lblMask.BringToFront();
                    textBox1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Handles the LostFocus event of the textBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void textBox1_LostFocus(object sender, EventArgs e)
        {
            // The box is not hidden here; the hint is brought in front of it to cover it. IsFocus
            // = false then raises LostFocused and repaints the border.
            if (!string.IsNullOrEmpty(lblMask.Text) && textBox1.TextLength == 0)
            {
                lblMask.Visible = true;
                lblMask.BringToFront();
            }
            IsFocus = false;
        }



        /// <summary>
        /// 是否使用用户自定义的边框样式。默认使用3D样式
        /// </summary>
        /// <value><c>true</c> if [user define]; otherwise, <c>false</c>.</value>
        public bool UserDefine
        {
            get { return _userDefine; }
            set
            {
                // Repaints so the border style switches at once.
                _userDefine = value;
                Invalidate();
            }
        }
        private bool _userDefine;
        /// <summary>
        /// 输入区域的右边框到输入框右边框的间距，默认为15
        /// </summary>
        [DefaultValue(15)]
        public int RightSpace
        {
            get { return _rightSpace; }
            set
            {
                // Width comes from the current control width; with the default size 216, Left 16
                // and a gap of 15 this gives 216 - 16 - 15 = 185, and the hint gets the same
                // width. Later resizes are not applied until the property is set again.
                textBox1.Width = Width - textBox1.Left - value;
                lblMask.Width = textBox1.Width;
                _rightSpace = value;
            }
        }
        private int _rightSpace;

        /// <summary>
        /// 是否允许显示输入框
        /// </summary>
        public bool ShowInputArea
        {
            get { return _showInputArea; }
            set
            {
                // Both hint and box get the same visibility, so setting true shows them
                // overlapping until the toggle or focus handlers sort them out.
                _showInputArea = value;
                lblMask.Visible = value;
                textBox1.Visible = value;
            }
        }
        private bool _showInputArea;
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint" /> event.
        /// </summary>
        /// <param name="e">
        /// <see cref="T:System.Windows.Forms.PaintEventArgs" /> that contains the event data.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // UserDefine draws a one-pixel rectangle, Width - 1 by Height - 1 so the right and
            // bottom edges stay inside the control: grey when unfocused and blue when focused.
            if(UserDefine)
            {
                if (!IsFocus)
                {
                    e.Graphics.DrawRectangle(BorderPen, 0, 0, Width - 1, Height - 1);
                }
                else
                {
                    e.Graphics.DrawRectangle(BorderPen2, 0, 0, Width - 1, Height - 1);
                }
            }
            else
            {
                if (!IsFocus)
                {
                    // Without UserDefine, an unfocused control gets the shared bitmap border.
                    MMDraw.Instance.DrawBorder(e.Graphics, Resources.Png_LoginForm_Corner_w3_2t, 3, Size, 2);
                }
                if (IsFocus)
                {
                    // Focused: eight slices of the border bitmap are drawn, in order the top edge,
                    // right edge, top-left and top-right corners, bottom edge, left edge, and
                    // bottom-right and bottom-left corners. The edges are stretched along the
                    // control's bounds between 5x5 corners.
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_SMSLogin_Border_212_37, new Rectangle(5, 0, Width - 10, 1), 5, 0, new Size(10, 3));
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_SMSLogin_Border_212_37, new Rectangle(Width - 1, 5, 1, Height - 10), 211, 5, new Size(1, 1));
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_SMSLogin_Border_212_37, new Rectangle(0, 0, 5, 5), 0, 0, new Size(5, 5));
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_SMSLogin_Border_212_37, new Rectangle(Width - 5, 0, 5, 5), 207, 0,   new Size(5, 5));
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_SMSLogin_Border_212_37, new Rectangle(5, Height - 1, Width - 10, 1), 5, 36, new Size(1, 1));
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_SMSLogin_Border_212_37, new Rectangle(0, 5, 1, Height - 10), 0, 5, new Size(1, 1));
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_SMSLogin_Border_212_37, new Rectangle(Width - 5, Height - 5, 5, 5), 207, 32, new Size(5, 5));
                    MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_SMSLogin_Border_212_37, new Rectangle(0, Height - 5, 5, 5), 0, 32, new Size(5, 5));
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.BackColorChanged" /> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="T:System.EventArgs" /> that contains the event data.
        /// </param>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // Keeps the borderless box the same colour as its container.
            textBox1.BackColor = BackColor;
        }

        private void TextBoxMask_Click(object sender, EventArgs e)
        {
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // A handled Tab returns true so focus stays on NextTextBox; other keys go to
            // base.ProcessCmdKey.
            if (keyData == Keys.Tab && NextTextBox != null)
            {
                // Clearing IsFocus first raises LostFocused and repaints this control's border
                // before the next control takes focus.
                IsFocus = false;
                NextTextBox.SetFoucs();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void SetFoucs()
        {
            // If the hint shows, the toggle reveals and selects the box. If the hint is already
            // hidden, the box is empty and hint text exists, the toggle brings the hint back and
            // hides the box before Select runs.
            IsFocus = true;
            lblMask_Click(null, null);
            textBox1.Select();
        }

        private void TextBoxMask_Load(object sender, EventArgs e)
        {
            // The hint is hidden when text was already set before loading, or when there is no
            // hint text at all.
            if (textBox1.TextLength > 0)
            {
                lblMask.Visible = false;
            }
            if (string.IsNullOrEmpty(lblMask.Text))
            {
                lblMask.Visible = false;
            }
            // Same sizing rule as the RightSpace setter, applied once the designer-set width is
            // known; for example 216 - 16 - 15 = 185.
            textBox1.Width = Width - textBox1.Left - RightSpace;
            MaskLbl.Width = textBox1.Width;
        }
    }
}
