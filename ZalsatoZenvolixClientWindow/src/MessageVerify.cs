/*
 * A Windows Forms dialog that collects a phone number, a picture code and an SMS code before a
 * digital-content install may go on. On load it fills in the stored number and downloads the
 * picture, keeping an ID taken from the response headers. The SMS button signs the typed fields
 * with that ID and calls a web service asynchronously, and the result is written to the hint
 * label. The install button copies the SMS code into DigitalInstallWSModel and passes it to the
 * connected phone's manager. The close button and most close requests hide the dialog and cancel
 * that install, and asynchronous completions update controls through UIThread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.FormMethod;
using Zalsato.Zenvolix.Client.Window.FormBase;
using System.Drawing;
using System.Text.RegularExpressions;
using Zalsato.Zenvolix.Client.Window.Controls;
using System.Net;

namespace Zalsato.Zenvolix.Client.Window
{
    public class MessageVerify : DialogFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label PhoneNumlbl;
        private Label MessageVerifyCodelbl;
        private Label errorlbl;
        private Label lblHintMessage;
        private ControlBase.ButtonBase DownLoadbtn;
        private ControlBase.ButtonBase btnClose;
        private ControlBase.ButtonBase btnMessageVerifyCode;
        private Label label1;
        private PictureBox picVerifyCode;
        private TextBoxMask txtPhoneNum;
        private TextBoxMask tbxVerifyCode;
        private TextBoxMask tbxImgVerifyCode;
        private LinkLabel btnGetImageCode;
        private ToolTip toolTip1;
        private Label label4;

        /// <summary>
        /// Last trimmed phone text, shared by the TextChanged and KeyPress handlers;
        /// btnMessageVerifyCode_Click declares a local of the same name and does not use this
        /// field.
        /// </summary>
        private string phone;

        /// <summary>
        /// Standard designer disposal: the container owns toolTip1, so disposing it also releases
        /// the tooltip before the base form is disposed.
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
        /// Builds and places the controls. BeginInit/EndInit on the picture box and
        /// SuspendLayout/ResumeLayout bracket the setup so layout runs once at the end; errorlbl is
        /// created visible here and hidden by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PhoneNumlbl = new Label();
            this.MessageVerifyCodelbl = new Label();
            this.errorlbl = new Label();
            this.lblHintMessage = new Label();
            this.DownLoadbtn = new ControlBase.ButtonBase();
            this.btnClose = new ControlBase.ButtonBase();
            this.btnMessageVerifyCode = new ControlBase.ButtonBase();
            this.label1 = new Label();
            this.picVerifyCode = new PictureBox();
            this.txtPhoneNum = new TextBoxMask();
            this.tbxVerifyCode = new TextBoxMask();
            this.tbxImgVerifyCode = new TextBoxMask();
            this.btnGetImageCode = new LinkLabel();
            this.toolTip1 = new ToolTip(this.components);
            this.label4 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.picVerifyCode)).BeginInit();
            this.SuspendLayout();
            // 
            // PhoneNumlbl
            // 
            this.PhoneNumlbl.AutoSize = true;
            this.PhoneNumlbl.Font = new Font("宋体", 10F);
            this.PhoneNumlbl.Location = new Point(29, 54);
            this.PhoneNumlbl.Name = "PhoneNumlbl";
            this.PhoneNumlbl.Size = new Size(63, 14);
            this.PhoneNumlbl.TabIndex = 0;
            this.PhoneNumlbl.Text = "手机号码";
            // 
            // MessageVerifyCodelbl
            // 
            this.MessageVerifyCodelbl.AutoSize = true;
            this.MessageVerifyCodelbl.Font = new Font("宋体", 10F);
            this.MessageVerifyCodelbl.Location = new Point(15, 205);
            this.MessageVerifyCodelbl.Name = "MessageVerifyCodelbl";
            this.MessageVerifyCodelbl.Size = new Size(77, 14);
            this.MessageVerifyCodelbl.TabIndex = 3;
            this.MessageVerifyCodelbl.Text = "短信验证码";
            // 
            // errorlbl
            // 
            this.errorlbl.AutoSize = true;
            this.errorlbl.Font = new Font("宋体", 9F);
            this.errorlbl.ForeColor = Color.Red;
            this.errorlbl.Location = new Point(124, 81);
            this.errorlbl.Name = "errorlbl";
            this.errorlbl.Size = new Size(101, 12);
            this.errorlbl.TabIndex = 6;
            this.errorlbl.Text = "手机号码输入错误";
            // 
            // lblHintMessage
            // 
            this.lblHintMessage.AutoSize = true;
            this.lblHintMessage.Font = new Font("宋体", 9F);
            this.lblHintMessage.ForeColor = Color.Red;
            this.lblHintMessage.Location = new Point(124, 237);
            this.lblHintMessage.Name = "lblHintMessage";
            this.lblHintMessage.Size = new Size(107, 12);
            this.lblHintMessage.TabIndex = 8;
            this.lblHintMessage.Text = "已过期,请重新获取";
            // 
            // DownLoadbtn
            // 
            this.DownLoadbtn.BackColor = Color.Transparent;
            this.DownLoadbtn.Background = Resources.Png_Btn_Ok_64_28;
            this.DownLoadbtn.BtnText = "安装";
            this.DownLoadbtn.ButtonSize = new Size(64, 28);
            this.DownLoadbtn.EButtonStyle = EButtonStyle.Normal;
            this.DownLoadbtn.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.DownLoadbtn.FontColor_Click = Color.White;
            this.DownLoadbtn.ForeColor = Color.White;
            this.DownLoadbtn.IsText = true;
            this.DownLoadbtn.Location = new Point(177, 261);
            this.DownLoadbtn.Name = "DownLoadbtn";
            this.DownLoadbtn.OffSetX = 1;
            this.DownLoadbtn.OffSetY = 0;
            this.DownLoadbtn.Selected = false;
            this.DownLoadbtn.Size = new Size(64, 28);
            this.DownLoadbtn.TabIndex = 9;
            this.DownLoadbtn.TextAlign = StringAlignment.Center;
            this.DownLoadbtn.TextMaxWidth = 0;
            this.DownLoadbtn.Click += new EventHandler(this.DownLoadbtn_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.Background = Resources.Png_CloseButton;
            this.btnClose.BtnText = null;
            this.btnClose.ButtonSize = new Size(22, 24);
            this.btnClose.EButtonStyle = EButtonStyle.Normal;
            this.btnClose.FontColor_Click = Color.White;
            this.btnClose.IsText = false;
            this.btnClose.Location = new Point(378, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new Size(22, 24);
            this.btnClose.TabIndex = 14;
            this.btnClose.TextAlign = StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnMessageVerifyCode
            // 
            this.btnMessageVerifyCode.BackColor = Color.Transparent;
            this.btnMessageVerifyCode.Background = Resources.Png_Btn_Cancel_100_28;
            this.btnMessageVerifyCode.BtnText = "获取短信验证码";
            this.btnMessageVerifyCode.ButtonSize = new Size(100, 28);
            this.btnMessageVerifyCode.EButtonStyle = EButtonStyle.Normal;
            this.btnMessageVerifyCode.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnMessageVerifyCode.FontColor_Click = Color.White;
            this.btnMessageVerifyCode.ForeColor = Color.DimGray;
            this.btnMessageVerifyCode.IsText = true;
            this.btnMessageVerifyCode.Location = new Point(296, 46);
            this.btnMessageVerifyCode.Name = "btnMessageVerifyCode";
            this.btnMessageVerifyCode.OffSetX = 1;
            this.btnMessageVerifyCode.OffSetY = 0;
            this.btnMessageVerifyCode.Selected = false;
            this.btnMessageVerifyCode.Size = new Size(100, 28);
            this.btnMessageVerifyCode.TabIndex = 15;
            this.btnMessageVerifyCode.TextAlign = StringAlignment.Center;
            this.btnMessageVerifyCode.TextMaxWidth = 0;
            this.btnMessageVerifyCode.Click += new EventHandler(this.btnMessageVerifyCode_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10F);
            this.label1.Location = new Point(15, 108);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "图形验证码";
            // 
            // picVerifyCode
            // 
            this.picVerifyCode.Cursor = Cursors.Hand;
            this.picVerifyCode.Location = new Point(126, 137);
            this.picVerifyCode.Name = "picVerifyCode";
            this.picVerifyCode.Size = new Size(162, 51);
            this.picVerifyCode.TabIndex = 17;
            this.picVerifyCode.TabStop = false;
            this.toolTip1.SetToolTip(this.picVerifyCode, "点击刷新");
            this.picVerifyCode.Click += new EventHandler(this.picVerifyCode_Click);
            // 
            // txtPhoneNum
            // 
            this.txtPhoneNum.BackColor = Color.White;
            this.txtPhoneNum.Cursor = Cursors.IBeam;
            this.txtPhoneNum.Font = new Font("宋体", 9F);
            this.txtPhoneNum.ForeColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.txtPhoneNum.IsFocus = false;
            this.txtPhoneNum.IsPassword = false;
            this.txtPhoneNum.Limit = 11;
            this.txtPhoneNum.Location = new Point(126, 44);
            this.txtPhoneNum.Margin = new Padding(0);
            this.txtPhoneNum.MaskText = "";
            this.txtPhoneNum.Name = "txtPhoneNum";
            this.txtPhoneNum.NextTextBox = null;
            this.txtPhoneNum.ShowInputArea = true;
            this.txtPhoneNum.Size = new Size(152, 31);
            this.txtPhoneNum.TabIndex = 19;
            this.txtPhoneNum.TbxLocation = new Point(16, 10);
            this.txtPhoneNum.UserDefine = false;
            // 
            // tbxVerifyCode
            // 
            this.tbxVerifyCode.BackColor = Color.White;
            this.tbxVerifyCode.Cursor = Cursors.IBeam;
            this.tbxVerifyCode.Font = new Font("宋体", 9F);
            this.tbxVerifyCode.ForeColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.tbxVerifyCode.IsFocus = false;
            this.tbxVerifyCode.IsPassword = false;
            this.tbxVerifyCode.Limit = 32767;
            this.tbxVerifyCode.Location = new Point(126, 196);
            this.tbxVerifyCode.Margin = new Padding(0);
            this.tbxVerifyCode.MaskText = "";
            this.tbxVerifyCode.Name = "tbxVerifyCode";
            this.tbxVerifyCode.NextTextBox = null;
            this.tbxVerifyCode.ShowInputArea = true;
            this.tbxVerifyCode.Size = new Size(162, 31);
            this.tbxVerifyCode.TabIndex = 20;
            this.tbxVerifyCode.TbxLocation = new Point(16, 10);
            this.tbxVerifyCode.UserDefine = false;
            // 
            // tbxImgVerifyCode
            // 
            this.tbxImgVerifyCode.BackColor = Color.White;
            this.tbxImgVerifyCode.Cursor = Cursors.IBeam;
            this.tbxImgVerifyCode.Font = new Font("宋体", 9F);
            this.tbxImgVerifyCode.ForeColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.tbxImgVerifyCode.IsFocus = false;
            this.tbxImgVerifyCode.IsPassword = false;
            this.tbxImgVerifyCode.Limit = 32767;
            this.tbxImgVerifyCode.Location = new Point(126, 99);
            this.tbxImgVerifyCode.Margin = new Padding(0);
            this.tbxImgVerifyCode.MaskText = "";
            this.tbxImgVerifyCode.Name = "tbxImgVerifyCode";
            this.tbxImgVerifyCode.NextTextBox = null;
            this.tbxImgVerifyCode.ShowInputArea = true;
            this.tbxImgVerifyCode.Size = new Size(152, 31);
            this.tbxImgVerifyCode.TabIndex = 21;
            this.tbxImgVerifyCode.TbxLocation = new Point(16, 10);
            this.tbxImgVerifyCode.UserDefine = false;
            // 
            // btnGetImageCode
            // 
            this.btnGetImageCode.AutoSize = true;
            this.btnGetImageCode.Cursor = Cursors.Hand;
            this.btnGetImageCode.Font = new Font("宋体", 10F);
            this.btnGetImageCode.LinkColor = Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(127)))), ((int)(((byte)(223)))));
            this.btnGetImageCode.Location = new Point(293, 161);
            this.btnGetImageCode.Name = "btnGetImageCode";
            this.btnGetImageCode.Size = new Size(105, 14);
            this.btnGetImageCode.TabIndex = 25;
            this.btnGetImageCode.TabStop = true;
            this.btnGetImageCode.Text = "刷新图形验证码";
            this.toolTip1.SetToolTip(this.btnGetImageCode, "点击刷新");
            this.btnGetImageCode.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btnGetImageCode_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new Point(98, 53);
            this.label4.Name = "label4";
            this.label4.Size = new Size(28, 14);
            this.label4.TabIndex = 26;
            this.label4.Text = "+86";
            // 
            // MessageVerify
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(404, 301);
            this.Controls.Add(this.btnGetImageCode);
            this.Controls.Add(this.tbxImgVerifyCode);
            this.Controls.Add(this.tbxVerifyCode);
            this.Controls.Add(this.txtPhoneNum);
            this.Controls.Add(this.picVerifyCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnMessageVerifyCode);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.DownLoadbtn);
            this.Controls.Add(this.lblHintMessage);
            this.Controls.Add(this.errorlbl);
            this.Controls.Add(this.MessageVerifyCodelbl);
            this.Controls.Add(this.PhoneNumlbl);
            this.Controls.Add(this.label4);
            this.Name = "MessageVerify";
            this.Text = "下载";
            this.TextTitle = "下载";
            this.Load += new EventHandler(this.MessageVerify_Load);
            this.FormClosing += new FormClosingEventHandler(this.MessageVerify_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picVerifyCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
       
        /// <summary>
        /// Set by callers and not read anywhere in this form.
        /// </summary>
        public VerifyCodeWebserviceModel VerifyCodeModel { get; set; }
        /// <summary>
        /// Filled from the SMS code box on each install click, even when the check that follows
        /// rejects it as empty.
        /// </summary>
        public String ValidateCode { get; private set; }
        public TimerTick TimerTick { get; set; }
        public AnimeEntity AnimeEntity { get; set; }
        public ReadEntity ReadEntity { get; set; }
        public MusicEntity MusicEntity { get; set; }
        /// <summary>
        /// Rebuilt on each accepted install click, in the order Anime, Read, Music; an entity that
        /// was never set is added as null.
        /// </summary>
        public List<Object> EntityList { get; private set; }
        /// <summary>
        /// Replaced by each successful picture download and sent with the picture code, so it
        /// always refers to the last picture fetched.
        /// </summary>
        private string ImgVerifyID { get; set; }
        /// <summary>
        /// Must be set by the caller for install and cancel to do anything; every use here checks
        /// it for null first.
        /// </summary>
        public DigitalInstallWSModel DigitalInstallWSModel { get; set; }

        /// <summary>
        /// Takes the text after "mmvcagentid=" up to the next ";", e.g. "mmvcagentid=ab12; path=/"
        /// gives "ab12". This ID ties the typed picture code to the picture that was shown.
        /// </summary>
        readonly Regex regImgVerify = new Regex("(?<=mmvcagentid=).+?(?=;)");

        public MessageVerify()
        {
            InitializeComponent();
            errorlbl.Visible = false;
            // Handlers go on the inner Tbx of the TextBoxMask, since that is where typing and text
            // changes happen.
            txtPhoneNum.Tbx.KeyPress += new KeyPressEventHandler(PhoneNumtxt_KeyPress);
            txtPhoneNum.Tbx.TextChanged += new EventHandler(PhoneNumtxt_TextChanged);

            // The button text shows the count left while ticking and is reset when the count
            // completes.
            TimerTick = new TimerTick(60000);
            TimerTick.ChangeTick += new EventHandler<CommonEventArgs<int>>(TimerTick_ChangeTick);
            TimerTick.TickCompleted += new EventHandler<CommonEventArgs<bool>>(TimerTick_TickCompleted);
        }

        private void PhoneNumtxt_TextChanged(object sender, EventArgs e)
        {
            // Determine_Phone decides validity. For example, ten typed digits that it rejects stay
            // unflagged, while an eleventh digit that still fails shows errorlbl and keeps the
            // focus in the box.
            phone = txtPhoneNum.Tbx.Text.Trim();
            if (FormMethod.ControlUntities.Instance.Determine_Phone(phone))
            {
                errorlbl.Visible = false;
            }
            else
            {
                // The error is shown only once 11 characters are typed, the box's limit, so a
                // number still being entered is not flagged.
                if (phone.Length >= 11)
                {
                    errorlbl.Visible = true;
                    txtPhoneNum.SetFoucs();
                }
            }
        }

        private void PhoneNumtxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            phone = txtPhoneNum.Tbx.Text.Trim();
            // Example: typing 'a' (97) is swallowed, while '5' (53) and backspace (8) pass
            // through.
            int code = e.KeyChar;
            // Allows only the digits 0-9 (48-57), backspace (8) and Ctrl+V (22). Pasted text is
            // not filtered here, so TextChanged still checks the whole number.
            if (!(code >= 48 && code <= 57)
                && code != 8//退格
                && code != 22//Ctrl+v
                )
            {
                e.Handled = true;
                txtPhoneNum.SetFoucs();
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, so the same instance stays usable; the install is then
            // cancelled along with everything queued after it.
            Hide();
            if (DigitalInstallWSModel != null)
            {
                DigitalInstallWSModel.Cancel();
                DigitalInstallWSModel.RaiseCancelNextAll();
            }
        }

        void TimerTick_TickCompleted(object sender, CommonEventArgs<bool> e)
        {
            btnMessageVerifyCode.Text = "获取验证码";
        }

        void TimerTick_ChangeTick(object sender, CommonEventArgs<int> e)
        {
            btnMessageVerifyCode.Text = "获取验证码(" + e.Result + ")";
        }

        private void btnMessageVerifyCode_Click(object sender, EventArgs e)//获取验证码
        {
            // The checks run in order: phone connected, number not empty, picture code not empty.
            // Only emptiness is checked here, not the number's format.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请您接入手机");
                return;
            }

            var phone = txtPhoneNum.Tbx.Text.Trim();
            // The typed number is written to the device info before the empty checks below.
            ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.PhoneNumber = phone;
            var tbximgVerifyCode = this.tbxImgVerifyCode.Tbx.Text;

            if (string.IsNullOrEmpty(phone))
            {
                MMMsg.Show("请输入手机号码");
                return;
            }

            if (string.IsNullOrEmpty(tbximgVerifyCode))
            {
                MMMsg.Show("请输入图形验证码");
                return;
            }

            MMLoginModel loginModel = ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;
            // Each request field is read into its own variable, and those same variables feed both
            // the dictionary and the web service model.
            string userid = loginModel.UserEntity.Id;
            string phonenum = phone;
            string imei = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.IMEI;
            string province = loginModel.Province.Code;
            // City may be missing, and an empty code is sent in its place; province is always
            // read.
            string city = loginModel.City == null ? "" : loginModel.City.Code;
            string brand = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.Brand;
            string model = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.Model;
            string clientversion = ZenvolixGlobalModel.Instance.CurrentVersion;
            string imgVerifyID = ImgVerifyID;
            string imgVerifyCode = tbximgVerifyCode;

            var dictionary = new Dictionary<string, string>()
            {
                {"UserID",userid},
                {"PhoneNumber",phonenum},
                {"Imei",imei},
                {"Province",province},
                {"City",city},
                {"Brand",brand},
                {"Model",model},
                {"ClientVersion",clientversion},
                {"ImgVerifyID",imgVerifyID},
                {"ImgVerifyCode",imgVerifyCode}
            };
            // The timestamp and signature are built from this dictionary. The values sent in the
            // request must be the same ones, or the signature will not match them.
            var encryModel = new EncryptModel(dictionary);
            var timestamp = encryModel.Timestamp;
            var serSign = encryModel.Key;
            var verifyCodeModel = new VerifyCodeWebserviceModel(userid, phonenum, imei, province, city, brand, model, clientversion, imgVerifyID, imgVerifyCode, timestamp, serSign);
            // The completion handler is attached before the call starts, so a completion that
            // arrives at once is not missed.
            verifyCodeModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(verifyCodeModel_ZalsatoExecuteAsynCompleted);
            verifyCodeModel.ZalsatoExecuteAsyn();
        }

        void verifyCodeModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // The completion may arrive off the UI thread, so label updates are marshalled.
            this.UIThread(() =>
            {
                if (e.Exception != null)
                {
                    MMMsg.Show("获取短信验证码失败");
                    return;
                }
                // The sender is the VerifyCodeWebserviceModel built in btnMessageVerifyCode_Click,
                // and its Result holds the service's code and text.
                var model = (sender as VerifyCodeWebserviceModel);
                if (model.Result == null)
                {
                    MMMsg.Show("获取短信验证码失败");
                    return;
                }
                // Code 0 means the SMS was sent and 1 means requests came too often; any other
                // code shows the service's own text.
                switch (model.Result.Code)
                {
                    case 0:
                        this.lblHintMessage.Text = "成功获取短信验证码";
                        break;
                    case 1:
                        this.lblHintMessage.Text = "获取太频繁,稍后再试";
                        break;
                    default:
                        this.lblHintMessage.Text = model.Result.Text;
                        break;
                }
            });
        }

        /// <summary>
        /// Starts the install with the SMS code typed. It checks only that the code is not empty,
        /// and a failure is shown in the hint label rather than in a message box.
        /// </summary>
        private void DownLoadbtn_Click(object sender, EventArgs e)//立即下载
        {
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                MMMsg.Show("请您接入手机");
                return;
            }

            // The typed number is written to the device info even when the empty check below then
            // stops the install.
            ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.PhoneNumber = txtPhoneNum.Tbx.Text.Trim();
            ValidateCode = tbxVerifyCode.Tbx.Text.Trim();

            if (string.IsNullOrEmpty(ValidateCode))
            {
                lblHintMessage.Text = "请输入验证码";
                return;
            }
            EntityList = new List<object>();
            EntityList.Add(AnimeEntity);
            EntityList.Add(ReadEntity);
            EntityList.Add(MusicEntity);
            if (DigitalInstallWSModel != null && MMMainModel.Instance.CurrentMobileModel != null)
            {
                // The SMS code must be set on the install model before it is handed to the manager
                // to continue.
                DigitalInstallWSModel.ValidateCode = ValidateCode;
                MMMainModel.Instance.CurrentMobileModel.DigitalInstallWSModelManager.Invoke(DigitalInstallWSModel);
            }
        }

        /// <summary>
        /// Gives outside code a way to show service messages in the same label the SMS flow uses.
        /// </summary>
        public void ShowHint(string hint)
        {
            // Can be called from any thread; the label is updated on the UI thread.
            this.UIThread(() =>
            {
                this.lblHintMessage.Text = hint;
            });
        }

        /// <summary>
        /// Raised only through OnLoadDownCompleted and carries a list of objects to its
        /// subscribers.
        /// </summary>
        public event EventHandler<CommonEventArgs<List<object>>> LoadDownCompleted;
        /// <summary>
        /// Virtual, so a derived form can add to or replace how the event is raised.
        /// </summary>
        public virtual void OnLoadDownCompleted(CommonEventArgs<List<object>> e)
        {
            // Copying the handler first means a subscriber removed in between cannot leave a null
            // to call.
            var handler = LoadDownCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        private void MessageVerify_Load(object sender, EventArgs e)
        {
            // Prefills the number last stored for the connected phone. The picture is fetched on
            // every load, so each showing starts with a fresh image ID.
            if (MMMainModel.Instance.CurrentMobileModel != null && !string.IsNullOrEmpty(MMMainModel.Instance.CurrentMobileModel.MMMobileDeviceInfo.PhoneNumber))
            {
                txtPhoneNum.Tbx.Text = MMMainModel.Instance.CurrentMobileModel.MMMobileDeviceInfo.PhoneNumber;
            }
            ShowImageVerifyCode();
        }

        public void ShowImageVerifyCode()
        {
            // The image address comes from configuration. The Uri constructor throws at once if
            // that text is not a valid absolute address, before any download starts.
            Uri url = new Uri(MMApplicationModel.Instance.ConfigData.DigitalContentVerifyImageUrl);
            WebClient web = new WebClient();
            // A new WebClient is made for each request, and it uses the configured proxy only when
            // one exists.
            IWebProxy proxy = MMApplicationModel.Instance.WebProxyModel.CreateInstance();
            if (proxy != null)
            {
                web.Proxy = proxy;
            }
            web.OpenReadCompleted += new OpenReadCompletedEventHandler(web_OpenReadCompleted);
            // Returns at once. The picture and its ID arrive later in web_OpenReadCompleted, and
            // the WebClient itself comes back there as the sender.
            web.OpenReadAsync(url);
        }

        void web_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            this.UIThread(() =>
            {
                // On a failed download the old picture and ID stay in place.
                if (e.Error == null)
                {
                    // GDI+ needs the source stream for as long as a Bitmap made from it is alive,
                    // so the image is copied into a new Bitmap. The copy lets both the stream and
                    // the first bitmap be disposed here.
                    using (e.Result)
                    using (Bitmap a = new Bitmap(e.Result))
                    {
                        picVerifyCode.Image = new Bitmap(a);
                    }

                    WebClient web = (sender as WebClient);
                    // The headers are searched as one block of text, so the ID is found in
                    // whichever header holds "mmvcagentid=" followed by ";". A response without
                    // that text leaves ImgVerifyID empty.
                    var resHeader = web.ResponseHeaders.ToString();
                    var matchImgVerify = regImgVerify.Match(resHeader);
                    // Each refresh replaces the ID, so the picture code typed must match the
                    // latest picture before the SMS code is requested.
                    ImgVerifyID = matchImgVerify.Value;
                    web.Dispose();
                }
            });
        }

        /// <summary>
        /// Clicking the picture or the refresh link fetches a new image and ID, so a picture code
        /// typed earlier no longer matches.
        /// </summary>
        private void picVerifyCode_Click(object sender, EventArgs e)
        {
            ShowImageVerifyCode();
        }

        private void btnGetImageCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowImageVerifyCode();
        }

        private void MessageVerify_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the owner form, application exit or shutdown goes through. Every
            // other close is cancelled and the dialog is hidden so it can be shown again, and the
            // pending install is cancelled just as the close button does.
            if (e.CloseReason != CloseReason.FormOwnerClosing && e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.WindowsShutDown)
            {
                // For example, a user close such as Alt+F4 or the title-bar button (UserClosing)
                // is cancelled here, while closing the owner form lets the dialog close for real.
                e.Cancel = true;
                Hide();
                if (DigitalInstallWSModel != null)
                {
                    DigitalInstallWSModel.Cancel();
                    DigitalInstallWSModel.RaiseCancelNextAll();
                }
            }
        }
    }
}
