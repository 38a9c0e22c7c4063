/*
 * Base login window that paints a 430x473 frame: a top banner image, a white band below it,
 * separator lines, a centred icon and shadowed edges cut from a border bitmap. Pressing the mouse
 * inside the 42-px-high top strip starts a window drag through FormMove, and the close button in
 * the top right closes the form. On load the form places itself according to StartPosition,
 * working out the screen centre itself.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.FormBase
{
    /// <summary>
    /// 登录窗体基类
    /// </summary>
    public class LoginFormBase : FormBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Top-right close button; its Click is wired in the constructor.
        /// </summary>
        private ControlBase.ButtonBase btnClose;

        /// <summary>
        /// 窗体上点击鼠标左键拖动窗体的区域范围
        /// </summary>
        private Rectangle _topRect = new Rectangle(0, 0, Resources.Png_TopLoginForm.Width, 42);

        /// <summary>
        /// Held in a readonly field so every paint reuses one image, whereas the banner and icon
        /// resources are read again on each OnPaint.
        /// </summary>
        private readonly Image _borderImage = Resources.Png_Border_;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginFormBase"/> class.
        /// </summary>
        public LoginFormBase()
        {
            InitializeComponent();

            btnClose.Click += (sender, args) => Close();

            // Recomputed after InitializeComponent so the banner and drag strip span the form's
            // Width rather than the banner image's width; the height stays 42.
            _topRect = new Rectangle(0, 0, Width, 42);
        }

        /// <summary>
        /// 窗体的创建参数
        /// </summary>
        protected override CreateParams CreateParams
        {
            get { return base.CreateParams; }
        }

        /// <summary>
        /// 重写窗口的Paint函数
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Layout is built from _topRect.Height: the banner covers 0 to 42, the white band
            // covers 42 to 122, and grey lines are drawn at y = 122 and 123, with a blue line
            // along y = 0.
            base.OnPaint(e);

            //绘制窗体的上边部分
            e.Graphics.DrawImage(Resources.Png_TopLoginForm, _topRect);

            e.Graphics.FillRectangle(Brushes.White, 0, _topRect.Height, Width, 80);
            //绘制分割线
            e.Graphics.DrawLine(new Pen(Color.FromArgb(53, 175, 255)), 0, 0, Width - 1, 0);
            e.Graphics.DrawLine(new Pen(Color.FromArgb(229, 229, 229)), 0, _topRect.Height + 80, Width - 1, _topRect.Height + 80);
            e.Graphics.DrawLine(new Pen(Color.FromArgb(240, 240, 240)), 0, _topRect.Height + 81, Width - 1, _topRect.Height + 81);
            //绘制登陆图标
            DrawFolder.MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_Login_Location, new Point(Width / 2 - Resources.Png_Login_Location.Width / 2, 57));

            //绘制带阴影的边
            var graphics = e.Graphics;
            // Eight slices of the border bitmap draw the corners, the stretched side strips and
            // the top and bottom strips, stretched from a 6-px-wide source column; negative
            // offsets such as -5 let parts fall outside the form, where they are clipped.
            graphics.DrawImage(_borderImage, new Rectangle(0, 0, 10, 10), new Rectangle(5, 5, 10, 10), GraphicsUnit.Pixel);
            graphics.DrawImage(_borderImage, new Rectangle(0, 0, 10, Height - 5), new Rectangle(5, 15, 10, _borderImage.Height - 30), GraphicsUnit.Pixel);
            graphics.DrawImage(_borderImage, new Rectangle(-5, Height - 10, 10, 10), new Rectangle(0, _borderImage.Height - 15, 10, 10), GraphicsUnit.Pixel);
            graphics.DrawImage(_borderImage, new Rectangle(Width - 9, -5, 10, 10), new Rectangle(20, 0, 10, 10), GraphicsUnit.Pixel);
            graphics.DrawImage(_borderImage, new Rectangle(Width - 9, -5, 10, Height + 8), new Rectangle(20, 5, 10, _borderImage.Height - 10), GraphicsUnit.Pixel);
            graphics.DrawImage(_borderImage, new Rectangle(Width - 9, Height - 10, 10, 10), new Rectangle(20, _borderImage.Height - 15, 10, 10), GraphicsUnit.Pixel);
            graphics.DrawImage(_borderImage, new Rectangle(5, -5, Width - 10, 18), new Rectangle(12, 0, 6, 18), GraphicsUnit.Pixel);
            graphics.DrawImage(_borderImage, new Rectangle(5, Height - 6, Width - 10, 18), new Rectangle(12, 0, 6, 18), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// 接收鼠标拖动时的消息，如果鼠标在相应的拖动区域则拖动窗体
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The drag starts only for presses inside the top strip; base.OnMouseDown still runs
            // afterwards in every case.
            if (_topRect.Contains(e.Location))
            {
                FormMove(Handle);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Base Load processing runs before any repositioning.
            base.OnLoad(e);

            //设计模式把窗体的位置设为默认
            if (DesignMode)
            {
                // In the designer the form keeps its default position.
                return;
            }

            switch (StartPosition)
            {
                // Manual and the Windows default positions keep whatever location the framework
                // assigned.
                case FormStartPosition.Manual:
                    break;
                case FormStartPosition.CenterParent:
#pragma warning disable 612,618
                    // A top-level form has no Parent; it keeps the place the framework gives it
                    // (centred on its owner when shown as a dialog).
                    if (Parent != null)
                        Location = new Point((Parent.Width - Width) / 2, (Parent.Height - Height) / 2);
#pragma warning restore 612,618
                    break;
                case FormStartPosition.CenterScreen:
                    // Uses only the primary screen's working-area width and height; for example a
                    // 1920x1040 area and a 430x473 form give (745, 283).
                    Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2,
                                         (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
                    break;
                case FormStartPosition.WindowsDefaultLocation:
                    break;
                case FormStartPosition.WindowsDefaultBounds:
                    break;
                default:
                    break;
            }
        }

        #region Component Designer generated code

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
        #endregion

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            btnClose = new ControlBase.ButtonBase();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnClose.BackColor = Color.Transparent;
            btnClose.Background = Resources.Png_CloseButton1;
            btnClose.BtnText = null;
            btnClose.ButtonSize = new Size(13, 13);
            btnClose.EButtonStyle = ControlBase.EButtonStyle.Normal;
            btnClose.FontColor_Click = Color.White;
            btnClose.IsText = false;
            btnClose.Location = new Point(404, 14);
            btnClose.Name = "btnClose";
            btnClose.OffSetX = 1;
            btnClose.OffSetY = 0;
            btnClose.Selected = false;
            btnClose.Size = new Size(13, 13);
            btnClose.TabIndex = 1;
            btnClose.TextAlign = StringAlignment.Center;
            btnClose.TextMaxWidth = 0;
            //
            // LoginFormBase
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(247, 247, 247);
            ClientSize = new Size(430, 473);
            Controls.Add(btnClose);
            MaximumSize = new Size(430, 473);
            MinimumSize = new Size(430, 473);
            Name = "LoginFormBase";
            Text = "LoginFormBase";
            ResumeLayout(false);
        }

    }
}
