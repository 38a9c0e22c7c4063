/*
 * Shows a borderless text box under a hint label, and paints its own frame and a search icon.
 * Focus decides which of the two is on top. Gaining focus or clicking the hint hides the label,
 * and losing focus with no text brings it back. Setting SearchString to empty also brings back the
 * hint, and reading it trims whitespace. MaskString reads and writes the hint text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    /// <summary>
    /// Text box with a hint label laid over it; Enter raises PressEnter.
    /// </summary>
    public class SearchControl : UserControlBase
    {
        /// <summary>
        /// components is never assigned in InitializeComponent, so it stays null and Dispose passes
        /// straight to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblMask;
        private TextBox textBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public SearchControl()
        {
            InitializeComponent();
            // The hint comes back only when the box is left empty. BringToFront puts the label
            // over the text box again.
            textBox1.LostFocus += delegate
                                      {
                                          if (textBox1.TextLength == 0)
                                          {
                                              lblMask.Visible = true;
                                              lblMask.BringToFront();
                                          }
                                      };
            textBox1.GotFocus += delegate
                                     {
                                         lblMask.Visible = false;
                                         textBox1.BringToFront();
                                     };
            textBox1.KeyPress += textBox1_KeyPress;
        }

        void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // PressEnter gets the key event as its args. Handled stays false, so the key still
                // reaches the text box.
                case (char)Keys.Return:
                    if (PressEnter != null)
                        PressEnter(this, e);
                    break;
            }
        }

        public event EventHandler PressEnter;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The frame and icon are drawn after base painting, so they sit over the background.
            // The 15-pixel icon at x 9 ends before the label at x 28.
            MMDraw.Instance.DrawBorder(e.Graphics, Size);
            MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_Search_15_15, new Point(9, 4));
        }


        /// <summary>
        /// The text box sits at (30, 5), just inside the label at (28, 3). Both anchor top, left
        /// and right, so they widen together when the control is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMask = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblMask
            // 
            this.lblMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lblMask.Location = new System.Drawing.Point(28, 3);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(159, 18);
            this.lblMask.TabIndex = 0;
            this.lblMask.Text = "搜索应用";
            this.lblMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMask.Click += new System.EventHandler(this.lblMask_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(30, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(157, 14);
            this.textBox1.TabIndex = 1;
            // 
            // SearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblMask);
            this.Controls.Add(this.textBox1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.Name = "SearchControl";
            this.Size = new System.Drawing.Size(190, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Changing the hint text does not change whether the hint is shown.
        /// </summary>
        public string MaskString
        {
            get
            { return lblMask.Text; }
            set
            { lblMask.Text = value; }
        }

        public string SearchString
        {
            get
            {
                // Trimmed, so input of only spaces reads as empty. The setter stores the value
                // untrimmed.
                return textBox1.Text.Trim();
            }
            set
            {
                textBox1.Text = value;
                // Value must not be null. A non-empty value leaves the hint as it was.
                if (value.Length == 0)
                {
                    lblMask.Visible = true;
                    lblMask.BringToFront();
                }
            }
        }
        /// <summary>
        /// The same steps as GotFocus, so the hint is hidden before focus arrives.
        /// </summary>
        private void lblMask_Click(object sender, EventArgs e)
        {
            // Clicking the hint hides it and hands focus to the box underneath.
            lblMask.Visible = false;
            textBox1.BringToFront();
            textBox1.Focus();
        }
    }
}
