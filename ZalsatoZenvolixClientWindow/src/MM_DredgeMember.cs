/*
 * Runs a dialog for ordering a membership or ring service by phone number, guarded by an image
 * code and an SMS code. On load and on each refresh, ShowImageVerifyCode downloads an image with
 * WebClient, and web_OpenReadCompleted shows it and stores an ID read from the response headers in
 * ImgVerifyID. The SMS request and the order each check the connected phone and the inputs, pass
 * the collected values to EncryptModel, and send them with its Timestamp and Key through a
 * webservice model whose completion handler marshals back with UIThread. Closing only hides the
 * form and cancels any DigitalInstallWSModel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Drawing;
using System.Text.RegularExpressions;

using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.Window.FormMethod;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.MobileMarketBLL.DigitalWebservice;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.Controls;

namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 开通会员
    /// </summary>
    public partial class MM_DredgeMember : DialogFormBase
    {
        /// <summary>
        /// The inline error label currently on the form; SetErrorMsg disposes the previous one
        /// before adding a new one, so only the latest message is shown.
        /// </summary>
        private Label _lblError;

        /// <summary>
        /// ctor
        /// </summary>
        public MM_DredgeMember()
        {
            InitializeComponent();
            // Hooks the inner text box of the phone field so typed keys go through the digit
            // filter below.
            tbxPhoneNum.Tbx.KeyPress += Tbx_KeyPress;
        }

        /// <summary>
        /// Lazily captures the text between "mmvcagentid=" and the next ";" in the header string;
        /// for example "...mmvcagentid=abc12; path=/" yields "abc12", and no match yields an empty
        /// string.
        /// </summary>
        private readonly Regex regImgVerify = new Regex("(?<=mmvcagentid=).+?(?=;)");//定义regex对象的实例

        private void Tbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char codes 48 to 57 are the digits '0' to '9', 8 is Backspace and 22 is Ctrl+V; any
            // other key is marked handled and dropped. Pasted text is not filtered here, and only
            // btnGo_Click checks the number's format.
            switch (e.KeyChar)
            {
                case (char)48: break;
                case (char)49: break;
                case (char)50: break;
                case (char)51: break;
                case (char)52: break;
                case (char)53: break;
                case (char)54: break;
                case (char)55: break;
                case (char)56: break;
                case (char)57: break;
                case (char)8: break;
                case (char)22: break;//ctrl + v 粘贴
                default:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Null until the first image download completes; each completed download overwrites it,
        /// and the SMS request sends it together with the typed image code.
        /// </summary>
        private string ImgVerifyID { get; set; }//图片ID

        /// <summary>
        /// Set from outside the form; when not null it is cancelled and RaiseCancelNextAll is
        /// called after an order completes, on the close button and on a hidden close.
        /// </summary>
        public DigitalInstallWSModel DigitalInstallWSModel { get; set; }

        #region 订购

        private void btnGo_Click(object sender, EventArgs e)
        {
            // Both the order and the SMS request need a connected device, since its IMEI, brand
            // and model go into the request.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请您接入手机");
                return;
            }
            string phoneNumber = tbxPhoneNum.Tbx.Text.Trim();
            // The trimmed number is written to the device info before any validation, so even an
            // empty or malformed number is stored.
            ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.PhoneNumber = phoneNumber;

            string imgCode = tbxVerify.Tbx.Text;
            string verifyCode = tbxVerifyNum.Tbx.Text;
            // Defaults to 3 when no radio button is checked; the checks run in the order shown, so
            // the first checked option wins.
            int orderType = 3;
            if (radioSMember.Checked)
            {
                orderType = 3;//会员类型,1为彩铃，2为高级会员，3为特级会员
            }
            else if (radioHMember.Checked)
            {
                orderType = 2;
            }
            else if (radioRing.Checked)
            {
                orderType = 1;
            }
            // Checks run in the order phone present, phone format, image code, SMS code; the first
            // failure shows a label under that box and stops.
            if (string.IsNullOrEmpty(phoneNumber))
            {
                SetErrorMsg("请输入手机号码", tbxPhoneNum);
                return;
            }
            if (!FormMethod.ControlUntities.Instance.Determine_Phone(phoneNumber))
            {
                SetErrorMsg("请输入正确的手机号码", tbxPhoneNum);
                return;
            }
            if (string.IsNullOrEmpty(imgCode))
            {
                SetErrorMsg("请输入图形验证码", tbxVerify);
                return;
            }
            if (string.IsNullOrEmpty(verifyCode))
            {
                SetErrorMsg("请输入短信验证码", tbxVerifyNum);
                return;
            }
            var mmLoginModel = ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;

            string mUserId = mmLoginModel.UserEntity.Id;//UserId; //是	用户ID;当Imei不能获取时，IMSI作为ID，如果都不能获取就返回错误；
            string mPhoneNumber = phoneNumber;//手机号码
            string mImei = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.IMEI;//PC时本地随机下发一个guid作为设备ID，
            string mProvince = mmLoginModel.Province.Code;//省代码;为了国家计费；入参都带有省市代码，方便出省计费的计算
            // City may be null and is then sent as an empty string; Province and UserEntity are
            // read without a null check.
            string mCity = mmLoginModel.City == null ? "" : mmLoginModel.City.Code;//市代码。
            string mBrand = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.Brand;//String	是	手机品牌，当接入设备是手机的时候，必须填写，参数详细见【品牌列表】
            string mModel = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.Model;//String	是	手机型号，当接入设备是手机的时候，必须填写，参数详细见【型号列表】
            string mClientVersion = ZenvolixGlobalModel.Instance.CurrentVersion;//客户端版本，由客户端定义，暂时不会用到

            // The image code and its ID are not part of the order; only the SMS code is sent as
            // ValidateCode.
            var encrypt = new EncryptModel(new Dictionary<string, string>()
            {
                {"PhoneNumber",mPhoneNumber},
                {"OrderType",orderType.ToString()},
                {"ValidateCode",verifyCode},
                {"UserID",mUserId}, 
                {"Imei",mImei},
                {"Province",mProvince},
                {"City",mCity},
                {"Brand",mBrand},
                {"Model",mModel},
                {"ClientVersion",mClientVersion},
            });
            // Disabled until the completion handler runs, so a second order cannot be started
            // while one is pending.
            btnGo.Enabled = false;
            var orderVipWebserviceModel = new OrderVipWebserviceModel(phoneNumber, orderType, verifyCode, mUserId, mImei, mProvince, mCity, mBrand, mModel, mClientVersion, encrypt.Timestamp, encrypt.Key);
            // Removing before adding keeps exactly one subscription of this handler on the model.
            orderVipWebserviceModel.ZalsatoExecuteAsynCompleted -= OrderVipModel_ZalsatoExecuteAsynCompleted;
            orderVipWebserviceModel.ZalsatoExecuteAsynCompleted += OrderVipModel_ZalsatoExecuteAsynCompleted;
            orderVipWebserviceModel.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// Runs the rest on the UI thread; the button is re-enabled and DigitalInstallWSModel
        /// cancelled whatever the outcome, then an exception or a null Result shows a generic
        /// failure and otherwise the server's Text is shown.
        /// </summary>
        private void OrderVipModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                btnGo.Enabled = true;//异步执行结束

                if (DigitalInstallWSModel != null)
                {
                    DigitalInstallWSModel.Cancel();
                    DigitalInstallWSModel.RaiseCancelNextAll();
                }

                if (e.Exception != null)
                {
                    MMMsg.Show("开通会员失败");
                    return;
                }

                var model = sender as OrderVipWebserviceModel;
                if (model.Result == null)
                {
                    MMMsg.Show("开通会员失败");
                    return;
                }
                MMMsg.Show(model.Result.Text);
            });
        }
        #endregion

        /// <summary>
        /// 获取短信验证码
        /// </summary>
        private void btnGetVerifyNum_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请您接入手机");
                return;
            }
            // Unlike the order, this request only checks that the number and the image code are
            // not empty; the number's format is not checked.
            string phoneNumber = tbxPhoneNum.Tbx.Text.Trim();
            ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.PhoneNumber = phoneNumber;

            string imgCode = tbxVerify.Tbx.Text;
            if (string.IsNullOrEmpty(phoneNumber))
            {
                SetErrorMsg("请输入手机号码", tbxPhoneNum);
                return;
            }
            if (string.IsNullOrEmpty(imgCode))
            {
                SetErrorMsg("请输入图形验证码", tbxVerify);
                return;
            }
            var mmLoginModel = ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;

            string mUserId = mmLoginModel.UserEntity.Id;
            string mPhoneNumber = phoneNumber;
            string mImei = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.IMEI;
            string mProvince = mmLoginModel.Province.Code;
            string mCity = mmLoginModel.City == null ? "" : mmLoginModel.City.Code;
            string mBrand = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.Brand;
            string mModel = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileDeviceInfo.Model;
            string mClientVersion = ZenvolixGlobalModel.Instance.CurrentVersion;
            string mImgVerifyID = ImgVerifyID;
            string mImgCode = imgCode;

            // This signed set carries the image ID and typed image code but no order type or SMS
            // code.
            var encrypt = new EncryptModel(new Dictionary<string, string>() 
            {
                {"UserID",mUserId},
                {"PhoneNumber",mPhoneNumber},
                {"Imei",mImei},
                {"Province",mProvince},
                {"City",mCity},
                {"Brand",mBrand},
                {"Model",mModel},
                {"ClientVersion",mClientVersion},
                {"ImgVerifyID",mImgVerifyID},
                {"ImgVerifyCode",mImgCode},
            });
            var timestamp = encrypt.Timestamp;
            var signKey = encrypt.Key;

            var verifyCodeModel = new VerifyCodeWebserviceModel(mUserId, mPhoneNumber, mImei, mProvince, mCity, mBrand, mModel, mClientVersion, mImgVerifyID, mImgCode, timestamp, signKey);
            // Each click creates a new model, so subscribing once per model is enough; btnGo is
            // not disabled on this path.
            verifyCodeModel.ZalsatoExecuteAsynCompleted += verifyCodeModel_ZalsatoExecuteAsynCompleted;
            verifyCodeModel.ZalsatoExecuteAsyn();

        }

        private void verifyCodeModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                btnGo.Enabled = true;//异步执行结束

                // A new image is requested before the outcome is checked, so after any attempt the
                // user must read the freshly loaded image.
                ShowImageVerifyCode();
                if (e.Exception != null)
                {
                    MMMsg.Show("获取短信验证码失败");
                    return;
                }
                var model = sender as VerifyCodeWebserviceModel;
                if (model.Result == null)
                {
                    MMMsg.Show("获取短信验证码失败");
                    return;
                }
                // Code 0 means success and 1 means requests were too frequent; any other code
                // shows the server's Text.
                if (model.Result.Code == 0)
                {
                    MMMsg.Show("成功获取短信验证码");
                }
                else if (model.Result.Code == 1)
                {
                    MMMsg.Show("获取太频繁,稍后再试");
                }
                else if (model.Result.Code == 2)
                {
                    MMMsg.Show(model.Result.Text);
                }
                else
                {
                    MMMsg.Show(model.Result.Text);
                }
            });
        }

        /// <summary>
        /// Hides instead of closing so the same instance can be shown again.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            btnGo.Enabled = true;
            Hide();
            if (DigitalInstallWSModel != null)
            {
                DigitalInstallWSModel.Cancel();
                DigitalInstallWSModel.RaiseCancelNextAll();
            }

        }

        private void MM_DredgeMember_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close caused by the owner closing, application exit or shutdown goes through.
            // Any other close is cancelled and the form is hidden, so this instance stays alive to
            // be shown again, with the same cleanup as the close button.
            if (e.CloseReason != CloseReason.FormOwnerClosing && e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.WindowsShutDown)//解决winform无法释放的BUG
            {
                e.Cancel = true;
                btnGo.Enabled = true;
                Hide();
                if (DigitalInstallWSModel != null)
                {
                    DigitalInstallWSModel.Cancel();
                    DigitalInstallWSModel.RaiseCancelNextAll();
                }
            }
        }

        private void MM_DredgeMember_Load(object sender, EventArgs e)
        {
            // Prefills the phone box from MMMainModel's device info when a number is known there;
            // the click handlers read ZenvolixGlobalModel instead.
            if (MMMainModel.Instance.CurrentMobileModel != null
                && !string.IsNullOrEmpty(MMMainModel.Instance.CurrentMobileModel.MMMobileDeviceInfo.PhoneNumber))
            {
                tbxPhoneNum.Tbx.Text = MMMainModel.Instance.CurrentMobileModel.MMMobileDeviceInfo.PhoneNumber;
            }

            ShowImageVerifyCode();
        }

        /// <summary>
        /// Each call starts a new WebClient, using the configured proxy when CreateInstance returns
        /// one; if several downloads overlap, the last to finish sets both the image and
        /// ImgVerifyID.
        /// </summary>
        private void ShowImageVerifyCode()
        {
            #region 下载图形
            Uri imageUri = new Uri(MMApplicationModel.Instance.ConfigData.DigitalContentVerifyImageUrl);
            WebClient webClient = new WebClient();

            var webProxy = MMApplicationModel.Instance.WebProxyModel.CreateInstance();
            if (webProxy != null)
            {
                webClient.Proxy = webProxy;
            }
            webClient.OpenReadCompleted += web_OpenReadCompleted;
            webClient.OpenReadAsync(imageUri);
            #endregion
        }
        private void web_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            this.UIThread(() =>
            {
                if (e.Error == null)
                {
                    // Copying into a second Bitmap detaches the shown image from the response
                    // stream, so the stream and the decoded bitmap can be disposed here.
                    using (e.Result)
                    using (Bitmap DecodedImage = new Bitmap(e.Result))
                    {
                        picVerifyCode.Image = new Bitmap(DecodedImage);
                    }
                    WebClient webClient = sender as WebClient;
                    // The whole header collection is flattened to one string so the regex can find
                    // the ID in any header line.
                    var respHeader = webClient.ResponseHeaders.ToString();//获取响应头
                    Match match_imgVerify = regImgVerify.Match(respHeader);
                    ImgVerifyID = match_imgVerify.Value;
                    webClient.Dispose();
                }
            });
        }

        private void picVerifyCode_Click(object sender, EventArgs e)
        {
            ShowImageVerifyCode();
        }

        private void btnGetImageCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowImageVerifyCode();
        }

        private void SetErrorMsg(string msg, TextBoxMask textBox)
        {
            LblErrorInit();

            // Placed 3 pixels below the box; for tbxPhoneNum at (119, 53) with height 31, the
            // label goes to (119, 87).
            _lblError = new Label()
            {
                AutoSize = true,
                BackColor = Color.Transparent,
                Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point,
                    ((byte)(134))),
                ForeColor = Color.FromArgb(254, 158, 6),
                Text = msg,
                Location = new Point(textBox.Left, textBox.Top + textBox.Height + 3)
            };
            Controls.Add(_lblError);
        }
        /// <summary>
        /// Disposes the current error label, if any, and clears the field so SetErrorMsg can add a
        /// fresh one.
        /// </summary>
        private void LblErrorInit()
        {
            if (_lblError != null)
            {
                _lblError.Dispose();
            }
            _lblError = null;
        }
    }
}
