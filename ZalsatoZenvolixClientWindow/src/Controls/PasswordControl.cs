/*
 * Shows a password box that starts as a grey hint label over a hidden TextBox, and swaps the two
 * when clicked, given focus or left. lblMask_Click is the single toggle: while the hint is visible
 * it hides the hint and reveals and selects the box, otherwise it brings the hint back only when
 * the box is empty. The Password setter, SetFoucs and the box's LostFocus handler all route
 * through that toggle, and IsFocus is a plain flag they keep in step. OnPaint fills the background
 * by Enabled state, draws a bitmap border and, when ICO is set, an icon with a divider line to its
 * right.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using System.ComponentModel;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    /// <summary>
    /// Password Control
    /// </summary>
    public class PasswordControl : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Hint label and input box share the location (58, 15), so only one of them is meant to be
        /// visible at a time.
        /// </summary>
        private Label lblMask;
        private TextBox tbxUser;

        /// <summary>
        /// 水印
        /// </summary>
        /// <value>The mask.</value>
        [DisplayName("水印")]
        public string MaskText
        {
            get { return _maskText; }
            set
            {
                // The label is updated at once; the initial label text comes from
                // InitializeComponent, not from _maskText, until this setter first runs.
                _maskText = value;
                lblMask.Text = value;
            }
        }

        private string _maskText = "未设置";

        /// <summary>
        /// Gets or sets the pic.
        /// </summary>
        /// <value>The pic.</value>
        public Bitmap ICO { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            // Returns the raw typed text; PasswordChar only hides it on screen.
            get { return tbxUser.Text; }
            set
            {
                tbxUser.Text = value;
                // A non-empty value runs the toggle: if the hint is showing, it is hidden and the
                // box is revealed and selected, which moves focus; if the hint is already hidden,
                // the toggle does nothing because the text is non-empty. An empty value leaves the
                // display unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    lblMask_Click(null,null);
                }
            }
        }
        private bool _isFocus;

        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordControl"/> class.
        /// </summary>
        public PasswordControl()
        {
            InitializeComponent();

            //这种情况代表程序在设计器的模式下打开
            if (MMApplicationModel.Instance == null) return;

            // Custom double-buffered painting is turned on only when the early return above was
            // not taken, as are the two event hookups below.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            // Lets the hint come back when focus leaves an empty box.
            tbxUser.LostFocus += tbxUser_LostFocus;
            EnabledChanged += PasswordControl_EnabledChanged;
        }

        private void PasswordControl_EnabledChanged(object sender, EventArgs e)
        {
            // Acts only on an empty box: enabling shows the hint and disabling hides it, while the
            // box's own visibility is left as it was.
            if (tbxUser.TextLength == 0)
            {
                if (Enabled)
                {
                    lblMask.Visible = true;
                }
                else
                {
                    lblMask.Visible = false;
                }
            }
        }

        /// <summary>
        /// 输入框是否有焦点
        /// </summary>
        /// <value><c>true</c> if this instance is focus; otherwise, <c>false</c>.</value>
        public bool IsFocus
        {
            get { return _isFocus; }
            set { _isFocus = value; }
        }

        private void lblMask_Click(object sender, EventArgs e)
        {
            if (lblMask.Visible)
            {
                lblMask.Visible = false;
                tbxUser.Visible = true;
                tbxUser.BringToFront();
                tbxUser.Select();
                IsFocus = true;
            }
            else
            {
                // Hint hidden: it is restored only if nothing was typed, so a box holding a
                // password stays visible with its stars.
                if (tbxUser.Text.Length == 0)
                {
                    lblMask.Visible = true;
                    lblMask.BringToFront();
                    tbxUser.Visible = false;
                }
            }
        }

        private void tbxUser_LostFocus(object sender, EventArgs e)
        {
            // By this point the hint is normally hidden, so the toggle restores it only if the box
            // is empty; IsFocus is cleared afterwards because the toggle's other branch would have
            // set it to true.
            lblMask_Click(sender, null);
            IsFocus = false;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e">
        /// <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Disabled controls get an RGB 240 grey background instead of white.
            e.Graphics.Clear(Enabled ? Color.White : Color.FromArgb(240, 240, 240));

            MMDraw.Instance.DrawBorder(e.Graphics, Resources.Png_LoginForm_Corner_w3_2t, 3, Size, 2);

            if (ICO != null)
            {
                MMDraw.Instance.DrawImage(e.Graphics, ICO, new Point(15, 9));
                // Divider x is ICO.Width + 30, since the icon starts at x = 15; for example a
                // 20-px-wide icon puts the line at x = 50, from y = 8 down to Height - 8.
                e.Graphics.DrawLine(MMDraw.Instance.BorderPen, ICO.Width + 30, 8, ICO.Width + 30, Height - 8);
            }
        }

        /// <summary>
        /// If the hint shows, the toggle reveals and selects the box; if text is present, the
        /// toggle does nothing and Select focuses the box. If the box is visible but empty, the
        /// toggle brings the hint back and hides the box instead, and nothing is selected.
        /// </summary>
        public void SetFoucs()
        {
            IsFocus = true;
            lblMask_Click(null, null);
            if (tbxUser.TextLength > 0)
            {
                tbxUser.Select();
            }
        }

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
        /// The box starts hidden, limited to 15 characters and masked with '*'; clicking the hint
        /// label runs the toggle.
        /// </summary>
        private void InitializeComponent()
        {
            lblMask = new Label();
            tbxUser = new TextBox();
            SuspendLayout();
            // 
            // lblMask
            // 
            lblMask.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            lblMask.Cursor = Cursors.IBeam;
            lblMask.ForeColor = Color.FromArgb(173, 173, 173);
            lblMask.Location = new Point(58, 15);
            lblMask.Name = "lblMask";
            lblMask.Size = new Size(251, 17);
            lblMask.TabIndex = 3;
            lblMask.Text = "请输入账号/手机号";
            lblMask.Click += lblMask_Click;
            // 
            // tbxUser
            // 
            tbxUser.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            tbxUser.BorderStyle = BorderStyle.None;
            tbxUser.ForeColor = Color.FromArgb(68, 68, 68);
            tbxUser.Location = new Point(58, 15);
            tbxUser.MaxLength = 15;
            tbxUser.Name = "tbxUser";
            tbxUser.PasswordChar = '*';
            tbxUser.Size = new Size(251, 14);
            tbxUser.TabIndex = 4;
            tbxUser.Visible = false;
            // 
            // PasswordControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(lblMask);
            Controls.Add(tbxUser);
            Margin = new Padding(0);
            Name = "PasswordControl";
            Size = new Size(338, 40);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
