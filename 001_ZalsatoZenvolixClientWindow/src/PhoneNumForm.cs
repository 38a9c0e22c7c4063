using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client
{
    /// <summary>
    /// 请用户填写当前手机的号码：确定后号码记入手机信息，此后不再提示；取消或关闭时下次安装再提示
    /// </summary>
    public class PhoneNumForm : DialogFormBase
    {
        private readonly TextBox txtPhoneNum;
        private readonly Label lblError;
        private readonly ButtonBase btnOK;
        private readonly ButtonBase btnCancel;

        /// <summary>
        /// 创建，填入已知的号码
        /// </summary>
        public PhoneNumForm()
        {
            this.TextTitle = "填写手机号码";
            this.Text = "填写手机号码";
            this.ClientSize = new Size(360, 180);
            Label lblInfo = new Label { Text = "请填写当前手机的号码：", Location = new Point(40, 50), AutoSize = true };
            this.txtPhoneNum = new TextBox { Location = new Point(40, 75), Size = new Size(280, 21), MaxLength = 11, Name = "txtPhoneNum" };
            this.lblError = new Label { Location = new Point(40, 102), Size = new Size(280, 16), ForeColor = Color.Red, Name = "lblError" };
            this.btnOK = NewButton("btnOK", "确定", new Point(100, 135), Resources.Png_Btn_Ok_64_28, Color.White);
            this.btnCancel = NewButton("btnCancel", "取消", new Point(196, 135), Resources.Png_Btn_Cancel_64_28, Color.FromArgb(119, 119, 119));
            this.Controls.AddRange(new Control[] { lblInfo, this.txtPhoneNum, this.lblError, this.btnOK, this.btnCancel });
            this.btnOK.Click += this.btnOK_Click;
            this.btnCancel.Click += (sender, e) =>
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            };
            IMobileModel mobile = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel;
            MobileModel mobileModel = mobile as MobileModel;
            if (mobileModel != null && mobileModel.MobileDeviceInfo != null)
            {
                this.txtPhoneNum.Text = mobileModel.MobileDeviceInfo.PhoneNumber;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string number = this.txtPhoneNum.Text.Trim();
            if (!Regex.IsMatch(number, "^1\\d{10}$"))
            {
                this.lblError.Text = ZenvolixGlobalModel.Instance.Globalization.GetString("PhoneNumber_Invalid");
                return;
            }
            MobileModel mobileModel = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel as MobileModel;
            if (mobileModel != null)
            {
                mobileModel.MobileDeviceInfo.PhoneNumber = number;
            }
            MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private static ButtonBase NewButton(string name, string text, Point location, Bitmap background, Color foreColor)
        {
            return new ButtonBase
            {
                Name = name,
                BtnText = text,
                IsText = true,
                Background = background,
                ButtonSize = new Size(64, 28),
                Size = new Size(64, 28),
                Location = location,
                BackColor = Color.Transparent,
                ForeColor = foreColor
            };
        }
    }
}
