/*
 * A waiting panel shows a tip, a 600-second countdown and a cancel button, and raises an event
 * when the user cancels or when time runs out. Load starts the timer, and each tick redraws the
 * remaining seconds from the stored start time. When the count goes below zero, the panel stops
 * the timer, sets IsOutTime, rewrites the tip and button texts, and then raises TimeOuted.
 * SetEnable shares the same timer and start time: false stops the count and hides the label, and
 * true restarts the count from zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    /// <summary>
    /// 用于备份等待面板
    /// </summary>
    public class OKMWaitingPanel : OKMWaitingBase
    {
        /// <summary>
        /// The panel's value is the inverse of the cancel button's visibility: setting it true
        /// hides the button, clears IsOutTime and restarts the countdown from now.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblTips1;
        /// <summary>
        /// lblTime is rewritten on every tick, so its designer text is only shown until the first
        /// tick.
        /// </summary>
        private Label lblTime;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCancel;

        /// <summary>
        /// Start of the current countdown; Load and SetEnable(true) both reset it.
        /// </summary>
        private DateTime dateTime;
        private Timer timer = new Timer();

        /// <summary>
        /// 获取或设置提示文字
        /// </summary>
        public string Tips
        {
            get { return lblTips1.Text; }
            set { lblTips1.Text = value; }
        }

        /// <summary>
        /// 获取或设置按钮文字
        /// </summary>
        public string SetBtn
        {
            get
            {
                return btnCancel.BtnText;
            }
            set { btnCancel.BtnText = value; }
        }

        /// <summary>
        /// 获取或设置按钮是否可用
        /// </summary>
        public bool SetEnable
        {
            get
            {
                // Reports the inverse of the button's visibility, which mirrors the setter's
                // Visible = !value.
                if (btnCancel.Visible)
                {
                    return false;
                }
                return true;
            }
            set
            {
                btnCancel.Visible = !value;
                // The false path leaves IsOutTime and the texts as they are, so a timed-out state
                // stays readable after the panel is disabled.
                if (!value)
                {
                    timer.Stop();
                    lblTime.Visible = false;
                    btnCancel.Enabled = false;
                    return;
                }
                // The true path restarts the full 600 seconds and clears the timeout flag, so the
                // panel can be reused after a timeout.
                btnCancel.Enabled = true;
                lblTime.Visible = true;
                dateTime = DateTime.Now;
                IsOutTime = false;
                timer.Start();
            }
        }
        /// <summary>
        /// 获取或设置超时状态
        /// </summary>
        public bool IsOutTime { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public OKMWaitingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default Timer interval applies (100 ms), so the label refreshes about ten times a
        /// second.
        /// </summary>
        private void OKMWaitingPanel_Load(object sender, EventArgs e)
        {
            dateTime = DateTime.Now;
            // Tick is only handled once this line runs, so a timer started earlier by SetEnable
            // updates nothing before Load.
            timer.Tick += timer_Tick;
            timer.Start();
            IsOutTime = false;
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Fractional elapsed seconds, so the label rounds rather than truncates.
            var timeSpan = (DateTime.Now - dateTime).TotalSeconds;
            // The countdown is 600 seconds from the last restart. After 125.4 s it shows 474.6,
            // which "000" formats as "475".
            double tempSecond = (10 * 60) - timeSpan;
            lblTime.Text = string.Format("剩余 {0} 秒", tempSecond.ToString("000"));
            // IsOutTime and the texts are set before TimeOuted is raised, so handlers already see
            // the timed-out state.
            if (tempSecond < 0)
            {
                timer.Stop();
                IsOutTime = true;
                Tips = "对不起！您已经超时,请重新备份。";
                btnCancel.BtnText = "确定";
                OnTimeOuted();
            }
        }

        /// <summary>
        /// 提供时间已到通知
        /// </summary>
        public event EventHandler TimeOuted;

        /// <summary>
        /// 触发时间已到的事件
        /// </summary>
        protected virtual void OnTimeOuted()
        {
            // Copying the delegate first keeps the null check and the call on the same list if a
            // handler unsubscribes in between.
            EventHandler handler = TimeOuted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 提供取消备份通知
        /// </summary>
        public event EventHandler CancelBackuped;

        /// <summary>
        /// 触发取消备份的事件
        /// </summary>
        protected virtual void OnCancelBackuped()
        {
            EventHandler handler = CancelBackuped;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The click is raised in the same way before and after a timeout, when the button
            // reads "确定"; handlers can use IsOutTime to tell the two cases apart.
            OnCancelBackuped();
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
            // The base Control disposal also disposes the child controls in Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two labels and the button, adds them to Controls, and wires the button's
        /// Click and the panel's Load inside one suspended layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTips1 = new Label();
            this.lblTime = new Label();
            this.btnCancel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.SuspendLayout();
            // 
            // lblTips1
            // 
            this.lblTips1.Font = new Font("宋体", 10F);
            this.lblTips1.ForeColor = Color.FromArgb(119, 119, 119);
            this.lblTips1.Location = new Point(3, 42);
            this.lblTips1.Name = "lblTips1";
            this.lblTips1.Size = new Size(380, 23);
            this.lblTips1.TabIndex = 0;
            this.lblTips1.Text = "备份成功,请您移除这台手机,接入新手机！";
            this.lblTips1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTime
            // 
            this.lblTime.ForeColor = Color.FromArgb(255, 150, 0);
            this.lblTime.Location = new Point(5, 73);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(378, 23);
            this.lblTime.TabIndex = 1;
            this.lblTime.Text = "剩余 300 秒";
            this.lblTime.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.Background = Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnCancel.BtnText = "取消备份";
            this.btnCancel.ButtonSize = new Size(64, 28);
            this.btnCancel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnCancel.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = Color.FromArgb(119, 119, 119);
            this.btnCancel.IsMutex = false;
            this.btnCancel.IsOpenSelected = false;
            this.btnCancel.IsRadioButton = false;
            this.btnCancel.IsText = true;
            this.btnCancel.Location = new Point(162, 117);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffSetX = 0;
            this.btnCancel.OffSetY = 0;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new Size(64, 28);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.TextAlign = StringAlignment.Center;
            this.btnCancel.TextMaxWidth = 0;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // OKMWaitingPanel
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblTips1);
            this.Name = "OKMWaitingPanel";
            this.Load += new EventHandler(this.OKMWaitingPanel_Load);
            this.ResumeLayout(false);
        }
    }
}
