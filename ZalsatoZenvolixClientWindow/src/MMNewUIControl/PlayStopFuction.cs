/*
 * Shows a fixed-size strip of four image buttons (play, pause, refresh and maximise), placed left
 * to right, and turns each click into one ChangeClickButton event that carries an integer code.
 * Each Click handler wired up in InitializeComponent calls OnChangeClickButton with its own code.
 * OnChangeClickButton then calls whichever handlers are subscribed at that moment. The control
 * keeps no playback state of its own, so subscribers decide what each code does.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.FrameworkBase;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl
{
    /// <summary>
    /// 动漫等页面的播放暂停等功能
    /// </summary>
    public class PlayStopFuction : UserControlBase
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the null test in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ButtonBase btnPlay;
        private ButtonBase btnPause;
        private ButtonBase btnRefresh;
        private ButtonBase btnMax;

        public PlayStopFuction()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Button codes are 0 play, 1 pause, 2 refresh and 3 maximise, matching the Description on
        /// ChangeClickButton. Subscribers switch on these numbers.
        /// </summary>
        private void btnPlay_Click(object sender, System.EventArgs e)
        {
            OnChangeClickButton(new CommonEventArgs<int>(0, null));
        }

        private void btnPause_Click(object sender, System.EventArgs e)
        {
            OnChangeClickButton(new CommonEventArgs<int>(1, null));
        }

        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            OnChangeClickButton(new CommonEventArgs<int>(2, null));
        }

        private void btnMax_Click(object sender, System.EventArgs e)
        {
            OnChangeClickButton(new CommonEventArgs<int>(3, null));
        }


        /// <summary>
        /// Holds the combined handlers behind ChangeClickButton. It is null while nothing is
        /// subscribed, which is why OnChangeClickButton tests it before calling.
        /// </summary>
        private System.EventHandler<Zalsato.FrameworkBase.CommonEventArgs<int>> _changeClickButton;
        [System.ComponentModel.Description("0、播放 1、暂停 2、刷新 3、最大化")]
        [System.ComponentModel.Category("按钮事件")]
        public event System.EventHandler<Zalsato.FrameworkBase.CommonEventArgs<int>> ChangeClickButton
        {
            // Synchronized locks on the instance, so two threads adding handlers at the same time
            // cannot lose one of the updates.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Combine with a null current value returns value alone, so the first subscribe
                // needs no special case.
                this._changeClickButton = (System.EventHandler<Zalsato.FrameworkBase.CommonEventArgs<int>>)System.Delegate.Combine(this._changeClickButton, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the delegate unchanged, and
                // removing the last one sets the field back to null.
                this._changeClickButton = (System.EventHandler<Zalsato.FrameworkBase.CommonEventArgs<int>>)System.Delegate.Remove(this._changeClickButton, value);
            }
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread, which for the button Click handlers is
        /// the UI thread.
        /// </summary>
        protected virtual void OnChangeClickButton(Zalsato.FrameworkBase.CommonEventArgs<int> e)
        {
            // Copying to a local means a handler removed between the null test and the call cannot
            // cause a null call.
            System.EventHandler<Zalsato.FrameworkBase.CommonEventArgs<int>> ChangeClickButton = this._changeClickButton;
            if (ChangeClickButton != null)
            {
                ChangeClickButton(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base Dispose must run whether or not components is null, so the base class can
            // release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimum and maximum size are both fixed at 253 by 28, exactly the four buttons side by
        /// side: 64 + 63 × 3 = 253. The buttons touch with no gaps.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMax = new ButtonBase();
            this.btnRefresh = new ButtonBase();
            this.btnPause = new ButtonBase();
            this.btnPlay = new ButtonBase();
            this.SuspendLayout();
            // 
            // btnMax
            // 
            this.btnMax.BackColor = System.Drawing.Color.Transparent;
            this.btnMax.Background = Properties.Resources.Png_Btn_Max_63_28;
            this.btnMax.BtnText = null;
            this.btnMax.ButtonSize = new System.Drawing.Size(63, 28);
            this.btnMax.EButtonStyle = EButtonStyle.Normal;
            this.btnMax.IsMutex = false;
            this.btnMax.IsOpenSelected = false;
            this.btnMax.IsText = false;
            this.btnMax.Location = new System.Drawing.Point(190, 0);
            this.btnMax.Name = "btnMax";
            this.btnMax.OffSetX = 1;
            this.btnMax.OffSetY = 0;
            this.btnMax.Selected = false;
            this.btnMax.Size = new System.Drawing.Size(63, 28);
            this.btnMax.TabIndex = 3;
            this.btnMax.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.Background = Properties.Resources.Png_Btn_Stop_63_28;
            this.btnRefresh.BtnText = null;
            this.btnRefresh.ButtonSize = new System.Drawing.Size(63, 28);
            this.btnRefresh.EButtonStyle = EButtonStyle.Normal;
            this.btnRefresh.IsMutex = false;
            this.btnRefresh.IsOpenSelected = false;
            this.btnRefresh.IsText = false;
            this.btnRefresh.Location = new System.Drawing.Point(127, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.OffSetX = 1;
            this.btnRefresh.OffSetY = 0;
            this.btnRefresh.Selected = false;
            this.btnRefresh.Size = new System.Drawing.Size(63, 28);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnPause
            // 
            this.btnPause.BackColor = System.Drawing.Color.Transparent;
            this.btnPause.Background = Properties.Resources.Png_Btn_Pause_63_28;
            this.btnPause.BtnText = null;
            this.btnPause.ButtonSize = new System.Drawing.Size(63, 28);
            this.btnPause.EButtonStyle = EButtonStyle.Normal;
            this.btnPause.IsMutex = false;
            this.btnPause.IsOpenSelected = false;
            this.btnPause.IsText = false;
            this.btnPause.Location = new System.Drawing.Point(64, 0);
            this.btnPause.Name = "btnPause";
            this.btnPause.OffSetX = 1;
            this.btnPause.OffSetY = 0;
            this.btnPause.Selected = false;
            this.btnPause.Size = new System.Drawing.Size(63, 28);
            this.btnPause.TabIndex = 1;
            this.btnPause.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.BackColor = System.Drawing.Color.Transparent;
            this.btnPlay.Background = Properties.Resources.Png_Btn_Play_64_28;
            this.btnPlay.BtnText = null;
            this.btnPlay.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnPlay.EButtonStyle = EButtonStyle.Normal;
            this.btnPlay.IsMutex = false;
            this.btnPlay.IsOpenSelected = false;
            this.btnPlay.IsText = false;
            this.btnPlay.Location = new System.Drawing.Point(0, 0);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.OffSetX = 1;
            this.btnPlay.OffSetY = 0;
            this.btnPlay.Selected = false;
            this.btnPlay.Size = new System.Drawing.Size(64, 28);
            this.btnPlay.TabIndex = 0;
            this.btnPlay.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // PlayStopFuction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnMax);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnPlay);
            this.MaximumSize = new System.Drawing.Size(253, 28);
            this.MinimumSize = new System.Drawing.Size(253, 28);
            this.Name = "PlayStopFuction";
            this.Size = new System.Drawing.Size(253, 28);
            this.ResumeLayout(false);
        }
    }
}
