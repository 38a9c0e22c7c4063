/*
 * Draws an endless progress sweep. A 20 ms timer moves a ProgressWidth-wide block 5 px right per
 * tick and wraps it back to just off the left edge once it passes Width. OnPaint redraws the
 * background, the block, and the grey top and white bottom lines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
namespace Zalsato.Zenvolix.Client.Window.Controls {
    public partial class ProgressRoll : UserControlBase, IDisposable {

        private readonly Timer Ttimer;

        private int LastX = 0;
        private SolidBrush _foreBrush;
        /// <summary>
        /// Block rectangle, rebuilt from LastX at each tick before LastX advances.
        /// </summary>
        private Rectangle _foreRect;
        private Color _progressForeColor = Color.FromArgb(78, 167, 255);
        private int _progressWidth = 150;

        /// <summary>
        /// 进度条的前景色
        /// </summary>
        [Description("进度条的前景色"), Category("Roll设置")]
        public Color ProgressForeColor {
            get { return _progressForeColor; }
            set {
                _progressForeColor = value;
                _foreBrush = new SolidBrush(ProgressForeColor);
                Invalidate();
            }
        }

        /// <summary>
        /// 进度条的宽度值
        /// </summary>
        [Description("进度条的宽度值"), Category("Roll设置")]
        public int ProgressWidth { get { return _progressWidth; } set {
            _progressWidth = value;
            // Restarts the sweep from just off the left edge; the new width shows from the next
            // tick.
            LastX = -value; } }

        public ProgressRoll() {
            LastX = -ProgressWidth;
            _foreRect = new Rectangle(LastX, 1, ProgressWidth, Height - 2);
            _foreBrush = new SolidBrush(ProgressForeColor);
            InitializeComponent();
            this.BackColorChanged += (object sender, EventArgs args) => { Invalidate(); };
            Ttimer = new Timer { Interval = 20 };
            Ttimer.Tick += Ttimer_Tick;
            this.Disposed += (object sender, EventArgs args) => { Ttimer.Dispose(); };
            if (!DesignMode)
                Start();
        }

        public new void Dispose() {
            Ttimer.Dispose();
            base.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.FillRectangle(new SolidBrush(BackColor), e.ClipRectangle);
            e.Graphics.FillRectangle(_foreBrush, _foreRect);
            e.Graphics.DrawLine(new Pen(Color.FromArgb(187, 187, 187)), 0, 0, Width, 0);
            e.Graphics.DrawLine(Pens.White, 0, Height - 1, Width, Height - 1);
        }


        public void Stop() {
            // Resets LastX but leaves _foreRect, so the last drawn block stays until Start resumes
            // ticking.
            Ttimer.Stop(); LastX = -ProgressWidth;
        }
        public void Start() { Ttimer.Stop(); Ttimer.Start(); }

        void Ttimer_Tick(object sender, EventArgs e) {
            _foreRect = new Rectangle(LastX, 1, ProgressWidth, Height - 2);
            LastX += 5;
            // Example: Width 300 and ProgressWidth 150 give LastX values -150, -145, … until it
            // exceeds 300 after 91 ticks (about 1.8 s), then it restarts at -150.
            if (LastX > Width) LastX = -ProgressWidth;
            Invalidate();
        }
    }
}
