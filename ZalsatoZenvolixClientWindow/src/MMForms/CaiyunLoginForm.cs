/*
 * Runs a dialog where the user types a phone number, asks for an SMS verification code and logs in
 * with it, by driving asynchronous request models that hang off the current mobile model. Key
 * presses in the phone box are filtered to digits, and each text change re-validates the number;
 * the result sets the icon, the verify link and the login button. The verify-code request and the
 * login request each re-attach their completion handlers before starting. A successful login
 * raises Logined, ends the dialog and starts a file scan. A change of current mobile re-enables
 * the link, or closes the form when no mobile is left, and closing detaches the handlers on the
 * global model and on both request models.
 */
using System;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun;
using Zalsato.Zenvolix.Client.Window.FormMethod;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    public partial class CaiyunLoginForm : DialogFormBase
    {
        /// <summary>
        /// Set false just before each login request starts, and set true by the first completion
        /// that arrives, so any further completion for that request is ignored.
        /// </summary>
        private bool _thirdResultModeCompleted;

        public CaiyunLoginForm()
        {
            // Must run first, because it creates tbxPhoneNum, whose inner Tbx is hooked on the
            // next lines.
            this.InitializeComponent();

            this.tbxPhoneNum.Tbx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Tbx_KeyPress);
            this.tbxPhoneNum.Tbx.TextChanged += new System.EventHandler(Tbx_TextChanged);

            // The handler is attached only when MMApplicationModel.Instance exists; FormClosed
            // removes it unconditionally, and removing a handler that was never added does
            // nothing.
            if (MMApplicationModel.Instance != null)
            {
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += new EventHandler<CommonEventArgs<ZenvolixBase.IMobileModel>>(MobileManagerModel_ChangeCurrentMobileModel);
            }
        }

        /// <summary>
        /// Pre-fills the number from the device. The link is enabled for a non-empty box only when
        /// the number is valid, and always for an empty box (clicking it then shows the
        /// empty-account message). With no mobile connected, the link is disabled and its text asks
        /// the user to connect a phone.
        /// </summary>
        private void CaiyunLoginForm_Load(object sender, System.EventArgs e)
        {
            if (MMMainModel.Instance.CurrentMobileModel != null)
            {           
                if (!string.IsNullOrEmpty(MMMainModel.Instance.CurrentMobileModel.MMMobileDeviceInfo.PhoneNumber))
                {
                    this.tbxPhoneNum.Text = MMMainModel.Instance.CurrentMobileModel.MMMobileDeviceInfo.PhoneNumber;
                }

                if (tbxPhoneNum.Tbx.TextLength > 0)
                {
                    // Reads whatever the last TextChanged computed; it stays false if no text
                    // change has run yet.
                    btnGetVerify.Enabled = IsDeleterminePhone;
                    if (IsDeleterminePhone)
                    {
                        btnGetVerify.Text = "获取短信验证码";
                    }
                }
                else
                {
                    btnGetVerify.Enabled = true;
                    btnGetVerify.Text = "获取短信验证码";

                    tbxPhoneNum.SetFoucs();
                }
            }
            else
            {
                btnGetVerify.Enabled = false;
                btnGetVerify.Text = "请连接手机，然后获取短信验证码";
            }
        }

        /// <summary>
        /// Marshals onto the UI thread through UIThread. A new mobile only affects the link when
        /// the link is currently disabled, and then follows the same rules as Load but without
        /// moving focus; losing the mobile disables the link and closes the form.
        /// </summary>
        private void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<ZenvolixBase.IMobileModel> e)
        {
            this.UIThread(delegate
            {
                if (e.Result != null)
                {
                    if (!btnGetVerify.Enabled)
                    {
                        if (tbxPhoneNum.Tbx.TextLength > 0)
                        {
                            btnGetVerify.Enabled = IsDeleterminePhone;
                            if (IsDeleterminePhone)
                            {
                                btnGetVerify.Text = "获取短信验证码";
                            }
                        }
                        else
                        {
                            btnGetVerify.Enabled = true;
                            btnGetVerify.Text = "获取短信验证码";
                        }
                    }

                }
                else
                {
                    btnGetVerify.Enabled = false;
                    btnGetVerify.Text = "请连接手机，然后获取短信验证码";

                    // Closing raises FormClosed, which detaches this form's handlers.
                    base.Close();
                }
            });
        }

        #region 是否有效账号和密码

        private bool IsDeleterminePhone { get; set; }

        /// <summary>
        /// Gets the same value as IsDeleterminePhone on every text change; the verify-code
        /// completion reads this one.
        /// </summary>
        private bool IsDeletermine { get; set; }//是否有效
        private void Tbx_TextChanged(object sender, System.EventArgs e)
        {
            // The literal is a full-width space; Trim strips it only at the ends, so one inside
            // the number stays.
            if (tbxPhoneNum.Tbx.Text.Contains("　"))
            {
                tbxPhoneNum.Tbx.Text = tbxPhoneNum.Tbx.Text.Trim();
            }

            string accountText = this.tbxPhoneNum.Tbx.Text.Trim();

            // The result drives the icon, the verify link and the login button below.
            IsDeleterminePhone = ControlUntities.Instance.Determine_Phone(accountText);

            if (IsDeleterminePhone)
            {
                picSuccess.Image = Resources.Png_PhoneNumOk;
                if (MMMainModel.Instance.CurrentMobileModel != null)
                {
                    // Keeps the link disabled while a verify-code request is still executing, so
                    // typing cannot re-enable it mid-request.
                    if (MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDyncPasswdResultModel.ModelState != CommonState.Executing)
                    {
                        btnGetVerify.Enabled = true;
                        btnGetVerify.Text = "获取短信验证码";
                    }
                    btnLogin.Enabled = true;
                }
                IsDeletermine = true;
            }
            else
            {
                IsDeletermine = false;
                // The error icon appears only once 11 or more characters are typed, so a partly
                // typed number such as 7 digits shows no icon at all.
                picSuccess.Image = accountText.Length >= 11 ? Resources.Png_PhoneNumErro : null;
                btnLogin.Enabled = false;
                btnGetVerify.Enabled = false;
            }
        }
        #endregion

        private void Tbx_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            int keyChar = e.KeyChar;
            // Allows the digits 0–9 (48–57), backspace (8) and 22, the character Ctrl+V produces.
            // Any other key is swallowed through Handled, though pasted text is still checked by
            // TextChanged.
            if (!(keyChar >= 48 && keyChar <= 57 || keyChar == 8 || keyChar == 22))
            {
                e.Handled = true;
            }
        }


        #region 【关闭按钮】---

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 【发送验证码】
        /// <summary>
        /// With no current mobile, nothing is sent and the link stays enabled.
        /// </summary>
        private void btnGetVerify_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string account = tbxPhoneNum.Tbx.Text.Trim();

            if (string.IsNullOrEmpty(account))
            {
                MMMsg.Show("请输入彩云帐号");
                return;
            }

            if (MMMainModel.Instance.CurrentMobileModel != null)
            {
                // Disabled until the completion handler re-enables it, so the link cannot start a
                // second request while one is running.
                btnGetVerify.Enabled = false;

                var dyncPwdModel = MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDyncPasswdResultModel;                
                dyncPwdModel.Account = account;
                // Removing before adding leaves exactly one subscription from this form on the
                // shared model, however many times the link is clicked.
                dyncPwdModel.ZalsatoExecuteAsynCompleted -= DyncPasswdResultModel_ZalsatoExecuteAsynCompleted;
                dyncPwdModel.ZalsatoExecuteAsynCompleted += DyncPasswdResultModel_ZalsatoExecuteAsynCompleted;
                dyncPwdModel.ZalsatoExecuteAsyn();
            }
        }

        void DyncPasswdResultModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<GetDyncPasswdResEntity> e)
        {
            this.UIThread(delegate
            {
                // Re-enabled on both success and failure; a null Result means the request failed.
                btnGetVerify.Enabled = true;

                if (e.Result == null)
                {
                    MMMsg.Show("获取短信验证码失败");
                    return;
                }

                // Turns login on only while the typed number still passes validation.
                if (btnLogin.Enabled == false && IsDeletermine)
                {
                    btnLogin.Enabled = true;
                }

                MMMsg.Show("已发送短信验证码");
            });
        }
        #endregion

        #region 【登录】
        private void btnLogin_Click(object sender, System.EventArgs e)
        {
            string account = tbxPhoneNum.Tbx.Text.Trim();
            if (string.IsNullOrEmpty(account))
            {
                MMMsg.Show("请输入彩云帐号");
                return;
            }

            // Both the account and the code must be non-empty before a request is built.
            string dyncPasswd = tbxVerify.Tbx.Text.Trim();
            if (string.IsNullOrEmpty(dyncPasswd))
            {
                MMMsg.Show("请输入短信验证码");
                return;
            }

            if (MMMainModel.Instance.CurrentMobileModel != null)
            {
                var thirdModel = MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetThirdResultModel;
                thirdModel.msisdn = account;
                thirdModel.dycpwd = dyncPasswd;
                thirdModel.ZalsatoExecuteAsynCompleted -= ThirdResultMode_ZalsatoExecuteAsynCompleted;
                thirdModel.ZalsatoExecuteAsynCompleted += ThirdResultMode_ZalsatoExecuteAsynCompleted;
                thirdModel.ChangeModelState -= ThirdResultMode_ChangeModelState;
                thirdModel.ChangeModelState += ThirdResultMode_ChangeModelState;
                // Reset before the request starts, so the first completion of this request is
                // processed.
                _thirdResultModeCompleted = false;
                thirdModel.ZalsatoExecuteAsyn();
            }
        }

        private void ThirdResultMode_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(delegate
            {
                // Executing hides the input panel and uncovers the loading picture and label
                // behind it. Faulted and Cancelled show the panel again, clear the code and bring
                // the panel back to the front. Other states change nothing.
                switch (e.Result)
                {
                    case CommonState.Executing:
                        panelLogin.Visible = false;
                        break;
                    case CommonState.Faulted:
                    case CommonState.Cancelled:
                        panelLogin.Visible = true;
                        tbxVerify.SetText("");
                        panelLogin.BringToFront();
                        break;
                    default:
                        break;
                }
            });
        }
        void ThirdResultMode_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<GetThirdResEntity> e)
        {
            this.UIThread(delegate
            {
                //解决验证码错误之后，点击登录按钮，会连续登录2次情况
                if (_thirdResultModeCompleted)
                {
                    return;
                }
                _thirdResultModeCompleted = true;

                // The flag stays true after a failure, so late completions are ignored until the
                // next login click resets it.
                if (e.Result == null)
                {
                    MMMsg.Show("登录失败");
                    return;
                }

                // Subscribers are notified while the form is still open, before DialogResult is
                // set.
                OnLogined(new CommonEventArgs<bool>(true));
                // The dialog ends with its result (Mono keeps a hidden dialog's modal loop going).
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

                // The scan starts only when a mobile is still current; removing before adding
                // keeps one subscription on the shared scan model.
                if (MMMainModel.Instance.CurrentMobileModel != null)
                {
                    var scanModel = MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel;
                    scanModel.ZalsatoExecuteAsynCompleted -= CaiyunScanFileModel_ZalsatoExecuteAsynCompleted;
                    scanModel.ZalsatoExecuteAsynCompleted += CaiyunScanFileModel_ZalsatoExecuteAsynCompleted;
                    scanModel.ZalsatoExecuteAsyn();
                }
            });
        }
        void CaiyunScanFileModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<GetDiskResEntity> e)
        {
        }
        #endregion

        /// <summary>
        /// Raised only with true, and at most once per login request.
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> Logined;

        /// <summary>
        /// Raises the event only when it has subscribers.
        /// </summary>
        protected virtual void OnLogined(CommonEventArgs<bool> e)
        {
            if (Logined != null)
            {
                Logined(this, e);
            }
        }



        private void btnGetVerify_MouseEnter(object sender, EventArgs e)
        {
            btnGetVerify.LinkColor = System.Drawing.Color.Red;
        }

        private void btnGetVerify_MouseLeave(object sender, EventArgs e)
        {
            // Restores the same LinkColor that the designer sets.
            btnGetVerify.LinkColor = System.Drawing.Color.FromArgb(8, 129, 232);
        }

        /// <summary>
        /// Handlers are removed from the models of whichever mobile is current at close time.
        /// </summary>
        private void CaiyunLoginForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Detached here because ZenvolixGlobalModel outlives this form.
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel -= new EventHandler<CommonEventArgs<ZenvolixBase.IMobileModel>>(MobileManagerModel_ChangeCurrentMobileModel);

            if (MMMainModel.Instance.CurrentMobileModel != null)
            {
                var dyncPwdModel = MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDyncPasswdResultModel;
                if (dyncPwdModel != null)
                {
                    dyncPwdModel.ZalsatoExecuteAsynCompleted -= DyncPasswdResultModel_ZalsatoExecuteAsynCompleted;
                }

                var thirdModel = MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetThirdResultModel;
                if (thirdModel != null)
                {
                    thirdModel.ZalsatoExecuteAsynCompleted -= ThirdResultMode_ZalsatoExecuteAsynCompleted;
                    thirdModel.ChangeModelState -= ThirdResultMode_ChangeModelState;
                }
            }
        }
    }
}
