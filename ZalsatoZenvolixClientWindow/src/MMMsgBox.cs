/*
 * Shows a notice dialog with an icon, a wrapped message and up to two buttons, and closes it on a
 * click, on Enter, after a timed delay or when global mobile-manager events fire. Callers set it
 * up through SetType, SetBtnText, SetMMsg and DelayClose before it is shown, because the Load
 * handler reads AutoClose, NeedAppCompletedClose and DelayClose to decide which events to
 * subscribe to and whether to start the timer. FormClosed then removes those subscriptions and
 * disposes the timer. OK and Enter close with DialogResult.OK; the close button, Cancel and timer
 * expiry close with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.FormBase;

namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 信息弹框
    /// </summary>
    public partial class MMMsgBox : DialogFormBase
    {
        /// <summary>
        /// 自动关闭
        /// </summary>
        public bool AutoClose { get; set; }

        /// <summary>
        /// 需要应用程序完成才关闭信息框
        /// </summary>
        public bool NeedAppCompletedClose { get; set; }

        /// <summary>
        /// 设置提示框
        /// </summary>
        private string _btn1 = "确定";

        /// <summary>
        /// 设置提示框
        /// </summary>
        private string _btn2 = "取消";

        #region " 定时关闭 "

        /// <summary>
        /// 定时关闭计时器
        /// </summary>
        System.Windows.Forms.Timer TimerClose { get; set; }

        /// <summary>
        /// 定时关闭
        /// </summary>
        private int _delayClose = 0;

        /// <summary>
        /// 定时关闭
        /// </summary>
        public int DelayClose
        {
            get
            {
                return _delayClose;
            }
            set
            {
                // Setting the same value again does nothing. A new value rebinds the Tick handler
                // but does not start the timer; Load starts it.
                if (_delayClose != value)
                {
                    _delayClose = value;
                    //开始处理定时关闭
                    BindingDelayEnent();
                }
            }
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void BindingDelayEnent()
        {
            // The timer is created on first use. After that the handler is removed before it may
            // be re-added, so repeated changes to DelayClose leave at most one Tick subscription.
            if (TimerClose == null)
            {
                TimerClose = new System.Windows.Forms.Timer();
            }
            else
            {
                TimerClose.Tick -= new EventHandler(TimerClose_Tick);
            }
            // Zero, or any negative value, leaves the timer with no Tick handler, so it never
            // closes the dialog.
            if (DelayClose == 0)
            {
                TimerClose.Tick -= new EventHandler(TimerClose_Tick);
                return;
            }
            if (DelayClose > 0)
            {
                TimerClose.Tick += new EventHandler(TimerClose_Tick);
            }
        }

        /// <summary>
        /// 记录计时开时的时间
        /// </summary>
        private DateTime _timerCloseStartTime;

        /// <summary>
        /// The timer's Interval is never set, so it ticks at the WinForms default. Elapsed time is
        /// measured against the wall clock: with DelayClose = 3, the first tick at least 3 seconds
        /// after Load closes the form.
        /// </summary>
        private void TimerClose_Tick(object sender, EventArgs e)
        {
            //如果当前时间与记录开始时间之差超过了手动设定的时间差，则执行定时逻辑操作
            if ((DateTime.Now - _timerCloseStartTime).TotalSeconds >= DelayClose)
            {
                // Stopping first keeps a later tick from calling Close again while the form is
                // closing.
                TimerClose.Stop();
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
        }
        #endregion

        #region " 初始化 "
        public MMMsgBox()
        {
            InitializeComponent();
            this.Load += new EventHandler(MMMsgBox_Load);
        }

        /// <summary>
        /// 窗体加载事件，用于过去相应参数的信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MMMsgBox_Load(object sender, EventArgs e)
        {
            //绑定事件
            if (ZenvolixGlobalModel.Instance.MobileManagerModel != null && AutoClose)
            {
                // This subscription is made only if AutoClose is already true when Load runs, so
                // SetMMsg must be called before showing.
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem += MobileManagerModel_ChangeRemoveItem;
            }
            if (DelayClose > 0)
            {
                //记录开始时间
                _timerCloseStartTime = DateTime.Now;
                // A DelayClose set earlier has already bound the handler. This call removes and
                // re-adds it, which keeps one subscription, and the countdown starts from the time
                // recorded just above.
                BindingDelayEnent();
                TimerClose.Start();
            }
            if (this.NeedAppCompletedClose)
            {
                // Unlike the AutoClose branch, this one needs MobileManagerModel to be non-null.
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += MobileManagerModel_ChangeCurrentMobileModel;
            }
        }

        void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            SetListenCurrentMobile(e.Result);
        }
        
        /// <summary>
        /// A model that is not an MMMobileModel is ignored. An app-info model that is already
        /// Completed closes the dialog at once; otherwise the dialog waits for its asynchronous
        /// completion event.
        /// </summary>
        private void SetListenCurrentMobile(IMobileModel mmMobileModel)
        {
            MMMobileModel mobile = mmMobileModel as MMMobileModel;
            if (mobile != null)
            {
                if (mobile.MobileAppInfoModel.ModelState == CommonState.Completed)
                {
                    this.UIThread(Close);
                }
                else
                {
                    mobile.MobileAppInfoModel.ZalsatoExecuteAsynCompleted += MobileAppInfoModel_ZalsatoExecuteAsynCompleted;
                }
            }
        }

        void MobileAppInfoModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // The dialog closes whatever boolean the completion event carries.
            this.UIThread(Close);
        }

        void MobileManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IMobileModel>> e)
        {
            // AutoClose is checked again inside the UIThread call, so clearing it after Load stops
            // removal events from closing the dialog.
            this.UIThread(() =>
            {
                if (AutoClose) this.Close();
            });
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 显示信息样式,按钮为只有确定按钮
        /// </summary>
        /// <param name="type">信息框类型 Error Warning Success</param>
        /// <param name="msg">信息</param>
        /// <param name="caption">标题</param>
        public void SetType(NoticeType type, string msg, string caption)
        {
            // Any other NoticeType keeps the current icon, which is the warning image from the
            // designer.
            switch (type)
            {
                case NoticeType.Error:
                    this.picICO.Image = Properties.Resources.Png_Notice_Error;
                    break;
                case NoticeType.Warnning:
                    this.picICO.Image = Properties.Resources.Png_Notice_Warning;
                    break;
                case NoticeType.Success:
                    this.picICO.Image = Properties.Resources.Png_Notice_Congratulations;
                    break;
                default:
                    break;
            }

            this.TextTitle = caption;
            this.Text = caption;
            // When the wrapped text changes the auto-sized label's size (its width is capped at
            // 350), lblInfo_SizeChanged re-centres the label and the icon.
            lblInfo.SetWrappedText(msg);
        }
        /// <summary>
        /// 显示信息样式，可选择类型
        /// </summary>
        /// <param name="type">信息框类型 Error Warning Success</param>
        /// <param name="msg">信息</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">btn样式， YesNo,OK,OKCancel</param>
        public void SetType(NoticeType type, string msg, string caption, Buttons buttons)
        {
            switch (type)
            {
                case NoticeType.Error:
                    this.picICO.Image = Properties.Resources.Png_Notice_Error;
                    break;
                case NoticeType.Warnning:
                    this.picICO.Image = Properties.Resources.Png_Notice_Warning;
                    break;
                case NoticeType.Success:
                    this.picICO.Image = Properties.Resources.Png_Notice_Congratulations;
                    break;
                default:
                    break;
            }
            this.TextTitle = caption;
            this.Text = caption;
            lblInfo.SetWrappedText(msg);
            // Any other Buttons value leaves both buttons as they are; from the designer, OK is
            // visible and Cancel is hidden.
            switch (buttons)
            {
                case Buttons.OK:
                    btnOK.Visible = true;
                    btnCancel.Visible = false;
                    // Integer centring: with a Width of 420, the Left is 210 - 32 = 178.
                    btnOK.Left = this.Width / 2 - btnOK.Width / 2;
                    break;
                case Buttons.OKCancel:
                    btnOK.Visible = true;
                    btnCancel.Visible = true;
                    // With a Width of 420 and 64-pixel buttons, OK's Left is 140 - 21 = 119, and
                    // Cancel's Left is 280 - 128/3 = 280 - 42 = 238.
                    btnOK.Left = this.Width / 3 - btnOK.Width / 3;
                    btnCancel.Left = this.Width * 2 / 3 - btnCancel.Width * 2 / 3;
                    break;
            }
        }
        #endregion

        #region 获取数据访问按钮
        /// <summary>
        /// 按钮1
        /// </summary>
        public string Btn1
        {
            get { return _btn1; }
            set { _btn1 = value; }
        }
        /// <summary>
        /// 按钮2
        /// </summary>
        public string Btn2
        {
            get { return _btn2; }
            set { _btn2 = value; }
        }
        #endregion

        #region 设置显示按钮，最多显示两个
        /// <summary>
        /// The first entry sets the OK text and the second the Cancel text; further entries are
        /// ignored and an empty array changes nothing. Button visibility is not changed here.
        /// </summary>
        public void SetBtnText(string[] strings)
        {
            if (strings.Length == 0)
            {
                return;
            }
            else
            {
                btnOK.BtnText = strings[0];
                Btn1 = strings[0];
            }
            if (strings.Length == 1)
            {
                return;
            }
            else
            {
                btnCancel.BtnText = strings[1];
                Btn2 = strings[1];
            }
        }

        #endregion

        #region 按钮事件
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region 检测事件

        private void lblInfo_SizeChanged(object sender, EventArgs e)
        {
            // This centres the icon and label pair with a 10-pixel gap. With Width 420, Height
            // 200, a label of 125x12 and a 32-pixel icon: label Left is 210 - 62 + 16 = 164 and
            // Top is 100 - 6 - 10 = 84; icon Left is 164 - 32 - 10 = 122 and Top is 84 + 6 - 16 =
            // 74.
            lblInfo.Left = this.Width / 2 - lblInfo.Width / 2 + picICO.Width / 2;
            lblInfo.Top = this.Height / 2 - lblInfo.Height / 2 - 10;
            picICO.Left = this.lblInfo.Left - this.picICO.Width - 10;
            picICO.Top = this.lblInfo.Top + lblInfo.Height / 2 - picICO.Height / 2;
        }
        #endregion

        /// <summary>
        /// Enter acts like clicking OK. Returning true marks every command key as handled, so keys
        /// such as Tab and Escape do not reach the controls.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                btnOK_Click(null, null);
            }
            return true;
        }

        private void MMMsgBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both the unsubscriptions and the timer disposal are inside this check, so none of
            // them run when the global instance or its MobileManagerModel is null.
            if (ZenvolixGlobalModel.Instance != null && ZenvolixGlobalModel.Instance.MobileManagerModel != null)
            {
                //解除绑定事件
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem -= MobileManagerModel_ChangeRemoveItem;
                this.Load -= new EventHandler(MMMsgBox_Load);
                if (this.NeedAppCompletedClose)
                {
                    ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel -= MobileManagerModel_ChangeCurrentMobileModel;
                }
                if (TimerClose != null)
                {
                    TimerClose.Dispose();
                }
            }
        }

        /// <summary>
        /// 设置提示框的特殊属性
        /// </summary>
        /// <param name="mMsg"></param>
        public void SetMMsg(MMsgEnum mMsg)
        {
            // Load reads these flags, so this must be called before the dialog is shown for them
            // to take effect.
            this.AutoClose = mMsg.AutoClose;
            this.NeedAppCompletedClose = mMsg.NeedAppCompleted;
        }
    }
}
