/*
 * Runs a password-recovery dialog where the user picks a province and city, enters an account,
 * types the image captcha, requests an SMS code and then submits a new password twice. The SMS
 * request and the password update both go through singleton models, `GenSMSCodeModel` and
 * `MMUpdateUserPassVCodeModel`. The form re-subscribes to their completion events before each
 * call, unsubscribes on `FormClosed`, and handles the results through `UIThread`. After a
 * successful SMS send, a 60-step `CountDownModel` keeps the SMS button locked; when it ends, the
 * button is re-enabled and the captcha is regenerated. Validation errors appear as one orange
 * label placed under the offending control.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.Window.FormMethod;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using System.Drawing;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    /// <summary>
    /// Form built on `ReGetPwdBase`; the control fields and their layout in `InitializeComponent`
    /// are at the end of the class.
    /// </summary>
    public class ReGetPassword : ReGetPwdBase
    {
        /// <summary>
        /// Current captcha image plus its expected answer; both `btnOK_Click` and `btnGetSMS_Click`
        /// compare user input against its `VerifyNum`, ignoring case.
        /// </summary>
        private Zalsato.FrameworkBase.Utility.BmpVerifyEntity _bmpVerifyEntity;
        private Zalsato.FrameworkBase.Utility.BmpVerifyEntity BmpVerifyEntity
        {
            get
            {
                return _bmpVerifyEntity;
            }
            set
            {
                // Only a different entity updates `picVerify`, so the picture on screen always
                // belongs to the answer being checked.
                if (_bmpVerifyEntity != value)
                {
                    _bmpVerifyEntity = value;
                    this.picVerify.Image = value.VerifyPic;
                }
            }
        }

        /// <summary>
        /// Replaces the captcha and clears its input. Focus moves to the captcha box only when an
        /// account is already typed; otherwise focus stays where it is, such as on the account box
        /// set in `Shown`.
        /// </summary>
        private void RefreshVerify()
        {
            BmpVerifyEntity = Zalsato.FrameworkBase.Utility.BmpVerifyModel.Create();
            this.tbxBmpVerify.Tbx.Clear();
            if (!string.IsNullOrEmpty(this.tmUserName.Tbx.Text))
            {
                this.tbxBmpVerify.SetFoucs();
            }
        }

        /// <summary>
        /// Counts down the SMS resend wait; it is created with 60 in the constructor and started
        /// only after a successful send.
        /// </summary>
        private CountDownModel CountDownModel { get; set; }

        public ReGetPassword(object priData, object cityData, int priIndex, int cityIndex, string username)
        {
            InitializeComponent();
            cbxProvince.DataSource = priData;
            cbxCity.DataSource = cityData;
            // The handler is attached after both data sources are bound. Setting `priIndex` next
            // fires it if the index changes, which rebuilds the city list before `cityIndex` is
            // applied to that new list.
            cbxProvince.SelectedIndexChanged += cbxProvince_SelectedIndexChanged;
            // An index that the lists reject throws, and the empty catch then leaves the combos
            // and account box as they are.
            try
            {
                cbxProvince.SelectedIndex = priIndex;
                cbxCity.SelectedIndex = cityIndex;
                tmUserName.SetText(username);
            }
            catch
            {
            }
            CountDownModel = new CountDownModel(60);
            // Each tick writes `args.Result` into the button label in parentheses.
            CountDownModel.CurrentTicked += (sender, args) =>
            {
                btnGetSMS.BtnText = "获取短信验证码(" + args.Result + ")";
            };
            // When the countdown ends, the button is unlocked and its label restored. The captcha
            // is also regenerated, so a fresh one is needed for the next request.
            CountDownModel.TickEnded += (sender, args) =>
            {
                btnGetSMS.Enabled = true;
                btnGetSMS.BtnText = "获取短信验证码";
                RefreshVerify();
                ClearErrorLog();
            };
        }

        private void ReGetPassword_Load(object sender, EventArgs e)
        {
            RefreshVerify();
        }

        private void ReGetPassword_Shown(object sender, EventArgs e)
        {
            this.tmUserName.SetFoucs();
        }

        /// <summary>
        /// Rebuilds the city list. A province with code "0000" gets a single blank-named entry. Any
        /// other province gets a placeholder first, followed by every cached area whose
        /// `SuperiorCode` equals the province code. In both cases the inserted entry has no `Id`
        /// and is selected. Later, a selected city with a null `Id` makes the province itself the
        /// region that is sent.
        /// </summary>
        private void cbxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<ProvinceCityCodeEntity> dataSource = new List<ProvinceCityCodeEntity>();
            var priEntity = cbxProvince.SelectedItem as ProvinceCityCodeEntity;
            if (priEntity != null && priEntity.Code == "0000")
            {
                ProvinceCityCodeEntity entity = new ProvinceCityCodeEntity() { Name = "" };
                dataSource.Add(entity);
                cbxCity.DataSource = dataSource;
                cbxCity.SelectedItem = entity;
            }
            else
            {
                ProvinceCityCodeEntity entity = new ProvinceCityCodeEntity() { Name = "省级用户" };
                dataSource.Add(entity);
                var liAllArea = AreaCacheModel.Instance.AllArea.FindAll(item => item.SuperiorCode == priEntity.Code);
                foreach (var item in liAllArea)
                {
                    dataSource.Add(item);
                }
                cbxCity.DataSource = dataSource;
                cbxCity.SelectedItem = entity;
            }
        }

        /// <summary>
        /// Checks run in order: account, captcha present, captcha matching (input lower-cased and
        /// trimmed), SMS code, password present, password strength, then confirmation. The first
        /// failure shows its message under that field and stops. `VerifiedCompare` returns a
        /// globalization key in `strErrLog`, which is then turned into display text.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string username = tmUserName.Tbx.Text;
            string verify = tbxBmpVerify.Tbx.Text.ToLower().Trim();
            string smsverify = this.tmSMSVerify.Tbx.Text;
            string pwd = tmSetPwd.Tbx.Text;
            string pwd2 = tmSetPwd2.Tbx.Text;

            if (string.IsNullOrEmpty(username))
            {
                SetErrorLog("账号不能为空，请输入您的账号！", tmUserName, true);
                return;
            }
            if (string.IsNullOrEmpty(verify))
            {
                SetErrorLog("图形验证码不能为空，请输入！", tbxBmpVerify, true);
                return;
            }
            if (verify != BmpVerifyEntity.VerifyNum.ToLower())
            {
                SetErrorLog("图形验证码错误，请重新输入！", tbxBmpVerify, true);
                return;
            }
            if (string.IsNullOrEmpty(smsverify))
            {
                SetErrorLog("验证码不能为空，请输入您的验证码！", tmSMSVerify, true);
                return;
            }
            if (string.IsNullOrEmpty(pwd))
            {
                SetErrorLog(ZenvolixGlobalModel.Instance.Globalization.GetString("Password_Re_IsNull"), tmSetPwd, true);
                return;
            }
            string strErrLog = string.Empty;
            if (!PasswordVerification.VerifiedCompare(pwd, ref strErrLog))
            {
                SetErrorLog(ZenvolixGlobalModel.Instance.Globalization.GetString(strErrLog), tmSetPwd, true);
                return;
            }
            if (pwd != pwd2)
            {
                SetErrorLog(ZenvolixGlobalModel.Instance.Globalization.GetString("Password_Equals"), tmSetPwd2, true);
                return;
            }
            MMApplicationModel.Instance.IsOffline = false;
            // The button stays disabled until the completion handler re-enables it, so a second
            // submit cannot start while one is pending.
            this.btnOK.Enabled = false;
            MMUpdateUserPassVCodeModel.Instance.NUserName = username;
            MMUpdateUserPassVCodeModel.Instance.SmsCode = smsverify;
            MMUpdateUserPassVCodeModel.Instance.NewpPass = pwd;
            // Example: with province code "0000" the blank entry is selected and its `Id` is null,
            // so the province entity goes to the model instead of the city.
            var cityEntity = this.cbxCity.SelectedItem as ProvinceCityCodeEntity;
            if (cityEntity != null && cityEntity.Id == null)
            {
                MMUpdateUserPassVCodeModel.Instance.ProvinceCityCodeEntity = cbxProvince.SelectedItem as ProvinceCityCodeEntity;
            }
            else
            {
                MMUpdateUserPassVCodeModel.Instance.ProvinceCityCodeEntity = cbxCity.SelectedItem as ProvinceCityCodeEntity;
            }
            // Removing before adding keeps exactly one subscription from this form on the shared
            // singleton, however often OK is clicked.
            MMUpdateUserPassVCodeModel.Instance.ZalsatoExecuteAsynCompleted -= MMUpdateUserPassVCodeModel_ZalsatoExecuteAsynCompleted;
            MMUpdateUserPassVCodeModel.Instance.ZalsatoExecuteAsynCompleted += MMUpdateUserPassVCodeModel_ZalsatoExecuteAsynCompleted;
            MMUpdateUserPassVCodeModel.Instance.ZalsatoExecuteAsyn();
        }

        void MMUpdateUserPassVCodeModel_ZalsatoExecuteAsynCompleted(object sender, Zalsato.FrameworkBase.CommonEventArgs<MMUpdateUserPassVCodeEntity> e)
        {
            // The event is marshalled onto the form's thread. Every outcome re-enables OK,
            // regenerates the captcha and clears the error label. Status "0" closes the form.
            // Status "2" clears the SMS box and shows the message under it. Any other status
            // clears the SMS box and shows a message box. A null result reports a network problem.
            this.UIThread(() =>
            {
                this.btnOK.Enabled = true;
                RefreshVerify();
                ClearErrorLog();
                if (e.Result != null)
                {
                    // Trimmed because only the exact strings "0" and "2" are matched.
                    var status = e.Result.status.Trim();
                    if (status == "0")
                    {
                        this.Close();
                    }
                    else if (status == "2")
                    {
                        this.tmSMSVerify.Tbx.Clear();
                        this.SetErrorLog(e.Result.message, this.tmSMSVerify, true);
                    }
                    else
                    {
                        this.tmSMSVerify.Tbx.Clear();
                        MMMsg.Show(e.Result.message);
                    }
                }
                else
                {
                    MMMsg.Show("网络异常，请稍候再试！");
                }
            });
        }

        /// <summary>
        /// Same captcha rules as OK, but the input is not trimmed before matching. A successful
        /// send does not regenerate the captcha, so the same answer still passes the later OK
        /// check.
        /// </summary>
        private void btnGetSMS_Click(object sender, EventArgs e)
        {
            string username = this.tmUserName.Tbx.Text;
            if (string.IsNullOrEmpty(this.tbxBmpVerify.Tbx.Text.Trim()))
            {
                this.SetErrorLog("图形验证码不能为空，请输入！", this.tbxBmpVerify, true);
                return;
            }
            if (string.IsNullOrEmpty(username))
            {
                this.SetErrorLog("账号不能为空，请输入您的账号！", this.tmUserName, true);
                return;
            }
            if (string.IsNullOrEmpty(this.tbxBmpVerify.Tbx.Text))
            {
                this.SetErrorLog("图形验证码不能为空，请输入！", this.tbxBmpVerify, true);
                return;
            }
            if (this.tbxBmpVerify.Tbx.Text.ToLower() != BmpVerifyEntity.VerifyNum.ToLower())
            {
                this.SetErrorLog("图形验证码错误，请重新输入", this.tbxBmpVerify, true);
                return;
            }
            MMApplicationModel.Instance.IsOffline = false;
            GenSMSCodeModel.Instance.NUserName = username;
            var cityEntity = this.cbxCity.SelectedItem as ProvinceCityCodeEntity;
            if (cityEntity != null && cityEntity.Id == null)
            {
                GenSMSCodeModel.Instance.ProvinceCityCodeEntity = cbxProvince.SelectedItem as ProvinceCityCodeEntity;
            }
            else
            {
                GenSMSCodeModel.Instance.ProvinceCityCodeEntity = cbxCity.SelectedItem as ProvinceCityCodeEntity;
            }
            GenSMSCodeModel.Instance.ZalsatoExecuteAsynCompleted -= GenSMSCodeModel_ZalsatoExecuteAsynCompleted;
            GenSMSCodeModel.Instance.ZalsatoExecuteAsynCompleted += GenSMSCodeModel_ZalsatoExecuteAsynCompleted;
            // Disabled before the call; only the failure branches of the completion handler, or
            // the countdown's end, re-enable it.
            this.btnGetSMS.Enabled = false;
            GenSMSCodeModel.Instance.SmsType = "2";
            GenSMSCodeModel.Instance.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// Status "0" starts the countdown, keeps the button locked and shows the server message
        /// under the SMS box. Status "1" puts the message there instead of in a box. Every other
        /// case, including a null result, unlocks the button, regenerates the captcha and clears
        /// the SMS input.
        /// </summary>
        void GenSMSCodeModel_ZalsatoExecuteAsynCompleted(object sender, Zalsato.FrameworkBase.CommonEventArgs<SMSCodeEntity> e)
        {
            this.UIThread(() =>
            {
                if (e.Result != null)
                {
                    switch (e.Result.status)
                    {
                        case "0":
                            CountDownModel.Start();
                            this.SetErrorLog(e.Result.message, this.tmSMSVerify, true);
                            break;
                        case "1":
                            this.SetErrorLog(e.Result.message, this.tmSMSVerify, true);   
                            this.btnGetSMS.Enabled = true;
                            this.RefreshVerify();
                            this.tmSMSVerify.Tbx.Clear();
                            break;
                        default:
                            MMMsg.Show(e.Result.message);
                            this.btnGetSMS.Enabled = true;
                            this.RefreshVerify();
                            this.tmSMSVerify.Tbx.Clear();
                            break;
                    }
                }
                else
                {
                    MMMsg.Show("网络异常，请稍候再试！");
                    this.btnGetSMS.Enabled = true;
                    this.RefreshVerify();
                    this.tmSMSVerify.Tbx.Clear();
                }
            });
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 错误提示
        /// <summary>
        /// At most one error label exists at a time; `SetErrorLog` always clears the previous one
        /// first.
        /// </summary>
        protected Label ErrorLabel { get; set; }

        /// <summary>
        /// The label sits left-aligned with the control, 4 pixels below its bottom edge. Example:
        /// `tmSMSVerify` at (128, 221) and 36 high puts the label at (128, 261).
        /// </summary>
        private void SetErrorLog(string str, Control control, bool focus)
        {
            ClearErrorLog();
            ErrorLabel = new System.Windows.Forms.Label()
            {
                AutoSize = true,
                ForeColor = Color.FromArgb(254, 158, 6),
                Location = new Point(control.Left, control.Bottom + 4),
                Text = str
            };
            Controls.Add(ErrorLabel);
            if (focus)
            {
                control.Focus();
            }
        }

        /// <summary>
        /// Removes and disposes the label, then nulls the reference so repeated calls do nothing.
        /// </summary>
        private void ClearErrorLog()
        {
            if (ErrorLabel != null)
            {
                Controls.Remove(ErrorLabel);
                ErrorLabel.Dispose();
                ErrorLabel = null;
            }
        }
        #endregion

        private void picVerify_Click(object sender, EventArgs e)
        {
            this.RefreshVerify();
        }

        /// <summary>
        /// The singleton models outlive this form; detaching here stops a late completion from
        /// running handlers on a closed form.
        /// </summary>
        private void ReGetPassword_FormClosed(object sender, FormClosedEventArgs e)
        {
            GenSMSCodeModel.Instance.ZalsatoExecuteAsynCompleted -= GenSMSCodeModel_ZalsatoExecuteAsynCompleted;
            MMUpdateUserPassVCodeModel.Instance.ZalsatoExecuteAsynCompleted -= MMUpdateUserPassVCodeModel_ZalsatoExecuteAsynCompleted;
        }

        /// <summary>
        /// A press on the form background hands the window handle to `FormMove`, letting the
        /// borderless dialog be dragged.
        /// </summary>
        private void ReGetPassword_MouseDown(object sender, MouseEventArgs e)
        {
            FormBase.FormBase.FormMove(this.Handle);
        }

        private System.ComponentModel.IContainer components = null;
        private ComboxEx cbxCity;
        private ComboxEx cbxProvince;
        private TextBoxMask tmUserName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private TextBoxMask tmSMSVerify;
        private System.Windows.Forms.Label label3;
        private TextBoxMask tmSetPwd;
        private System.Windows.Forms.Label label4;
        private TextBoxMask tmSetPwd2;
        private ButtonBase btnCancel;
        private ButtonBase btnOK;
        private ButtonBase btnGetSMS;
        private TextBoxMask tbxBmpVerify;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox picVerify;
        private ButtonBase btnClose;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Disposes the component container only when called from `Dispose()`, then lets the base
        /// form release the rest.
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
        /// The province and city combos sit on top, with the inputs in a column at x = 128 spaced
        /// 55 pixels apart (111, 166, 221, 276, 331). The captcha input is limited to 4 characters
        /// and the SMS input to 6. The OK and Cancel buttons are along the bottom. Form-level
        /// `Load`, `Shown`, `FormClosed` and `MouseDown` handlers are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReGetPassword));
            this.cbxCity = new ComboxEx();
            this.cbxProvince = new ComboxEx();
            this.tmUserName = new TextBoxMask();
            this.tmSMSVerify = new TextBoxMask();
            this.tmSetPwd = new TextBoxMask();
            this.tmSetPwd2 = new TextBoxMask();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnCancel = new ButtonBase();
            this.btnOK = new ButtonBase();
            this.btnGetSMS = new ButtonBase();
            this.tbxBmpVerify = new TextBoxMask();
            this.label5 = new System.Windows.Forms.Label();
            this.picVerify = new System.Windows.Forms.PictureBox();
            this.btnClose = new ButtonBase();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picVerify)).BeginInit();
            this.SuspendLayout();

            this.cbxCity.BackGroundColor = System.Drawing.Color.White;
            this.cbxCity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCity.Font = new System.Drawing.Font("宋体", 9F);
            this.cbxCity.FormattingEnabled = true;
            this.cbxCity.ICO = null;
            this.cbxCity.IntegralHeight = false;
            this.cbxCity.ItemHeight = 30;
            this.cbxCity.Location = new System.Drawing.Point(270, 57);
            this.cbxCity.Name = "cbxCity";
            this.cbxCity.RemoveBorder = false;
            this.cbxCity.RemoveTextShow = false;
            this.cbxCity.Size = new System.Drawing.Size(208, 36);
            this.cbxCity.TabIndex = 17;

            this.cbxProvince.BackGroundColor = System.Drawing.Color.White;
            this.cbxProvince.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxProvince.Font = new System.Drawing.Font("宋体", 9F);
            this.cbxProvince.FormattingEnabled = true;
            this.cbxProvince.ICO = null;
            this.cbxProvince.IntegralHeight = false;
            this.cbxProvince.ItemHeight = 30;
            this.cbxProvince.Location = new System.Drawing.Point(20, 57);
            this.cbxProvince.Name = "cbxProvince";
            this.cbxProvince.RemoveBorder = false;
            this.cbxProvince.RemoveTextShow = false;
            this.cbxProvince.Size = new System.Drawing.Size(208, 36);
            this.cbxProvince.TabIndex = 16;

            this.tmUserName.BackColor = System.Drawing.Color.White;
            this.tmUserName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tmUserName.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tmUserName.IsFocus = false;
            this.tmUserName.IsPassword = false;
            this.tmUserName.Limit = 32767;
            this.tmUserName.Location = new System.Drawing.Point(128, 111);
            this.tmUserName.Margin = new System.Windows.Forms.Padding(0);
            this.tmUserName.MaskText = "请输入账号";
            this.tmUserName.Name = "tmUserName";
            this.tmUserName.NextTextBox = null;
            this.tmUserName.Size = new System.Drawing.Size(220, 36);
            this.tmUserName.TabIndex = 18;
            this.tmUserName.TbxLocation = new System.Drawing.Point(16, 13);

            this.tmSMSVerify.BackColor = System.Drawing.Color.White;
            this.tmSMSVerify.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tmSMSVerify.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tmSMSVerify.IsFocus = false;
            this.tmSMSVerify.IsPassword = false;
            this.tmSMSVerify.Limit = 6;
            this.tmSMSVerify.Location = new System.Drawing.Point(128, 221);
            this.tmSMSVerify.Margin = new System.Windows.Forms.Padding(0);
            this.tmSMSVerify.MaskText = "";
            this.tmSMSVerify.Name = "tmSMSVerify";
            this.tmSMSVerify.NextTextBox = null;
            this.tmSMSVerify.Size = new System.Drawing.Size(220, 36);
            this.tmSMSVerify.TabIndex = 20;
            this.tmSMSVerify.TbxLocation = new System.Drawing.Point(16, 13);

            this.tmSetPwd.BackColor = System.Drawing.Color.White;
            this.tmSetPwd.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tmSetPwd.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tmSetPwd.IsFocus = false;
            this.tmSetPwd.IsPassword = true;
            this.tmSetPwd.Limit = 32767;
            this.tmSetPwd.Location = new System.Drawing.Point(128, 276);
            this.tmSetPwd.Margin = new System.Windows.Forms.Padding(0);
            this.tmSetPwd.MaskText = "";
            this.tmSetPwd.Name = "tmSetPwd";
            this.tmSetPwd.NextTextBox = null;
            this.tmSetPwd.Size = new System.Drawing.Size(220, 36);
            this.tmSetPwd.TabIndex = 22;
            this.tmSetPwd.TbxLocation = new System.Drawing.Point(16, 13);

            this.tmSetPwd2.BackColor = System.Drawing.Color.White;
            this.tmSetPwd2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tmSetPwd2.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tmSetPwd2.IsFocus = false;
            this.tmSetPwd2.IsPassword = true;
            this.tmSetPwd2.Limit = 32767;
            this.tmSetPwd2.Location = new System.Drawing.Point(128, 331);
            this.tmSetPwd2.Margin = new System.Windows.Forms.Padding(0);
            this.tmSetPwd2.MaskText = "";
            this.tmSetPwd2.Name = "tmSetPwd2";
            this.tmSetPwd2.NextTextBox = null;
            this.tmSetPwd2.Size = new System.Drawing.Size(220, 36);
            this.tmSetPwd2.TabIndex = 24;
            this.tmSetPwd2.TbxLocation = new System.Drawing.Point(16, 13);

            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label2.Location = new System.Drawing.Point(42, 125);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "账号";

            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label1.Location = new System.Drawing.Point(38, 235);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "短信验证码";

            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label3.Location = new System.Drawing.Point(38, 290);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "设置密码";

            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label4.Location = new System.Drawing.Point(38, 344);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "确认密码";

            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Background = Properties.Resources.Png_UpdatePassword_BtnCancel_154_35;
            this.btnCancel.BtnText = null;
            this.btnCancel.ButtonSize = new System.Drawing.Size(154, 35);
            this.btnCancel.EButtonStyle = EButtonStyle.Normal;
            this.btnCancel.FontColor_Click = System.Drawing.Color.White;
            this.btnCancel.IsText = false;
            this.btnCancel.Location = new System.Drawing.Point(292, 390);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffSetX = 1;
            this.btnCancel.OffSetY = 0;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(154, 35);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnCancel.TextMaxWidth = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Background = Properties.Resources.Png_UpdatePassword_Btn_154_35;
            this.btnOK.BtnText = null;
            this.btnOK.ButtonSize = new System.Drawing.Size(154, 35);
            this.btnOK.EButtonStyle = EButtonStyle.Normal;
            this.btnOK.FontColor_Click = System.Drawing.Color.White;
            this.btnOK.IsText = false;
            this.btnOK.Location = new System.Drawing.Point(69, 390);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffSetX = 1;
            this.btnOK.OffSetY = 0;
            this.btnOK.Selected = false;
            this.btnOK.Size = new System.Drawing.Size(154, 35);
            this.btnOK.TabIndex = 27;
            this.btnOK.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOK.TextMaxWidth = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            this.btnGetSMS.BackColor = System.Drawing.Color.Transparent;
            this.btnGetSMS.Background = Properties.Resources.Png_SMSLogin_Btn_118_35;
            this.btnGetSMS.BtnText = "获取短信验证码";
            this.btnGetSMS.ButtonSize = new System.Drawing.Size(118, 35);
            this.btnGetSMS.EButtonStyle = EButtonStyle.Normal;
            this.btnGetSMS.Font = new System.Drawing.Font("宋体", 9F);
            this.btnGetSMS.FontColor_Click = System.Drawing.Color.White;
            this.btnGetSMS.IsText = true;
            this.btnGetSMS.Location = new System.Drawing.Point(360, 222);
            this.btnGetSMS.Name = "btnGetSMS";
            this.btnGetSMS.OffSetX = 1;
            this.btnGetSMS.OffSetY = 1;
            this.btnGetSMS.Selected = false;
            this.btnGetSMS.Size = new System.Drawing.Size(118, 35);
            this.btnGetSMS.TabIndex = 30;
            this.btnGetSMS.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnGetSMS.TextMaxWidth = 0;
            this.btnGetSMS.Click += new System.EventHandler(this.btnGetSMS_Click);

            this.tbxBmpVerify.BackColor = System.Drawing.Color.White;
            this.tbxBmpVerify.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxBmpVerify.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tbxBmpVerify.IsFocus = false;
            this.tbxBmpVerify.IsPassword = false;
            this.tbxBmpVerify.Limit = 4;
            this.tbxBmpVerify.Location = new System.Drawing.Point(128, 166);
            this.tbxBmpVerify.Margin = new System.Windows.Forms.Padding(0);
            this.tbxBmpVerify.MaskText = "";
            this.tbxBmpVerify.Name = "tbxBmpVerify";
            this.tbxBmpVerify.NextTextBox = null;
            this.tbxBmpVerify.Size = new System.Drawing.Size(220, 36);
            this.tbxBmpVerify.TabIndex = 20;
            this.tbxBmpVerify.TbxLocation = new System.Drawing.Point(16, 13);

            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label5.Location = new System.Drawing.Point(38, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "图形验证码";

            this.picVerify.Location = new System.Drawing.Point(360, 166);
            this.picVerify.Name = "picVerify";
            this.picVerify.Size = new System.Drawing.Size(100, 37);
            this.picVerify.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picVerify.TabIndex = 31;
            this.picVerify.TabStop = false;
            this.picVerify.Click += new System.EventHandler(this.picVerify_Click);

            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Background = Properties.Resources.Png_CloseButton1;
            this.btnClose.BtnText = null;
            this.btnClose.ButtonSize = new System.Drawing.Size(13, 13);
            this.btnClose.EButtonStyle = EButtonStyle.Normal;
            this.btnClose.FontColor_Click = System.Drawing.Color.White;
            this.btnClose.IsText = false;
            this.btnClose.Location = new System.Drawing.Point(469, 14);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(13, 13);
            this.btnClose.TabIndex = 32;
            this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            this.label6.ForeColor = System.Drawing.Color.FromArgb(254, 158, 6);
            this.label6.Location = new System.Drawing.Point(358, 282);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(129, 36);
            this.label6.TabIndex = 33;
            this.label6.Text = "含字母、数字和特殊字符!@#$%^&*()";

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.ClientSize = new System.Drawing.Size(495, 453);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.picVerify);
            this.Controls.Add(this.btnGetSMS);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tmSetPwd2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tmSetPwd);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbxBmpVerify);
            this.Controls.Add(this.tmSMSVerify);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tmUserName);
            this.Controls.Add(this.cbxCity);
            this.Controls.Add(this.cbxProvince);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReGetPassword";
            this.Text = "找回密码";
            this.Load += new System.EventHandler(this.ReGetPassword_Load);
            this.Shown += new System.EventHandler(this.ReGetPassword_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReGetPassword_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ReGetPassword_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.picVerify)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
