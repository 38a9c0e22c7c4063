/*
 * Base window for the password-change dialog. It builds a 13×13 close button that closes the form,
 * and it passes the window handle to the inherited FormMove on every mouse down. It paints its own
 * frame: a top banner image, then eight slices cut from one border image. OnLoad moves the window
 * when StartPosition asks for centring.
 */
using System.Drawing;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.FormBase
{
    /// <summary>
    /// 修改密码窗口基类。
    /// </summary>
    public class UpdatePasswordFormBase : FormBase
    {
        private IContainer components = null;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;

        /// <summary>
        /// Banner area at the form's origin, as wide as the top resource image and fixed at 42
        /// pixels high.
        /// </summary>
        private Rectangle _topRect;

		// 边框图片。
        private readonly Image _borderImage;

        /// <summary>
        /// 构造。
        /// </summary>
        public UpdatePasswordFormBase()
        {
            _topRect = new Rectangle(0, 0, Properties.Resources.Png_Login_UserPassword_Top.Width, 42);

            _borderImage = Properties.Resources.Png_Border_;

            // This call must come before the Click hookup below, because btnClose is only created
            // inside InitializeComponent.
            InitializeComponent();

            btnClose.Click += (sender, args) =>
                                       {
                                           Close();
                                       };

            MouseDown += (sender, args) => FormMove(this.Handle);
        }

        /// <summary>
        /// 负责绘制边框。
        /// </summary>
        /// <param name="e">The <c>PaintEventArgs</c> instance containing the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The banner is painted first, so any frame slices that overlap its edges are drawn
            // over it.
            e.Graphics.DrawImage(Properties.Resources.Png_Login_UserPassword_Top, _topRect);

            // Each slice copies a source rectangle of the border image into a destination
            // rectangle and stretches it to fit. Corners stay 10×10, while the strips stretch: the
            // top strip spreads a 6-pixel column taken at x 12 over Width - 10 pixels.
            // Destinations that start at -5 or run past Width or Height are clipped at the form
            // edge.
            Graphics g = e.Graphics;

            //1
            g.DrawImage(_borderImage,
                new Rectangle(0, 0, 10, 10), // 目标矩形
                new Rectangle(5, 5, 10, 10), // 原矩形
                GraphicsUnit.Pixel);

            //2
            g.DrawImage(_borderImage,
                new Rectangle(0, 0, 10, Height - 5), // 目标矩形
                new Rectangle(5, 15, 10, _borderImage.Height - 30), // 原矩形
                GraphicsUnit.Pixel);

            //3
            g.DrawImage(_borderImage,
                new Rectangle(-5, Height - 10, 10, 10), // 目标矩形
                new Rectangle(0, _borderImage.Height - 15, 10, 10), // 原矩形
                GraphicsUnit.Pixel);

            //4
            g.DrawImage(_borderImage,
                new Rectangle(Width - 9, -5, 10, 10), // 目标矩形
                new Rectangle(20, 0, 10, 10), // 原矩形
                GraphicsUnit.Pixel);

            //5
            g.DrawImage(_borderImage,
                new Rectangle(Width - 9, 0, 10, Height + 10), // 目标矩形
                new Rectangle(20, 5, 10, _borderImage.Height - 10), // 原矩形
                GraphicsUnit.Pixel);

            //6
            g.DrawImage(_borderImage,
                new Rectangle(Width - 9, Height - 10, 10, 10), // 目标矩形
                new Rectangle(20, _borderImage.Height - 15, 10, 10), // 原矩形
                GraphicsUnit.Pixel);

            //7
            g.DrawImage(_borderImage,
                new Rectangle(5, -5, Width - 10, 18), // 目标矩形
                new Rectangle(12, 0, 6, 18), // 原矩形
                GraphicsUnit.Pixel);

            //8
            g.DrawImage(_borderImage,
                new Rectangle(5, Height - 6, Width - 10, 18), // 目标矩形
                new Rectangle(12, 0, 6, 18), // 原矩形
                GraphicsUnit.Pixel);
        }

        /// <summary>
        /// 让窗口居中。
        /// </summary>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (DesignMode == false)
            {
                // Only the two centring positions are handled; any other StartPosition keeps the
                // location the framework chose.
                switch (StartPosition)
                {
                    case FormStartPosition.CenterParent:
                        // CenterParent reads Parent's size when Parent is set; a top-level form keeps
                        // the position the framework gives it.
                        if (Parent != null)
                            Location = new Point((Parent.Width - Width) / 2, (Parent.Height - Height) / 2);
                        break;

                    case FormStartPosition.CenterScreen:
                        // Centres by the working area's size: a 1920×1040 area and a 396×430 form
                        // give (762, 305), with integer division dropping odd halves.
                        Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2,
                            (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
                        break;
                }
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The close button sits at x 371 and is 13 wide in a 396-wide client area, leaving 12
        /// pixels to the right edge. Its Top|Right anchor keeps that gap when the form is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.Background = Properties.Resources.Png_CloseButton1;
            this.btnClose.BtnText = null;
            this.btnClose.ButtonSize = new Size(13, 13);
            this.btnClose.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnClose.IsMutex = false;
            this.btnClose.IsOpenSelected = false;
            this.btnClose.IsRadioButton = false;
            this.btnClose.IsText = false;
            this.btnClose.Location = new Point(371, 14);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new Size(13, 13);
            this.btnClose.TabIndex = 2;
            this.btnClose.TextAlign = StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            // 
            // UpdatePasswordFormBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(396, 430);
            this.Controls.Add(this.btnClose);
            this.Name = "UpdatePasswordFormBase";
            this.Text = "UpdatePasswordFormBase";
            this.ResumeLayout(false);
        }
    }
}
