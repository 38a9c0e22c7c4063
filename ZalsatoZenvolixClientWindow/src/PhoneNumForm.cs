using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.FormMethod;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client
{
    /// <summary>
    /// 输入当前手机的号码：确定时号码须为以1开头的11位数字，记在手机的设备信息中，此后不再提示；
    /// 取消或关闭时下次安装再提示
    /// </summary>
    public class PhoneNumForm : DialogFormBase
    {
        private Label label1;
        private Label lblError;
        private TextBoxMask txtPhoneNum;
        private Window.ControlBase.ButtonBase btnOk;
        private Window.ControlBase.ButtonBase btnCancel;

        /// <summary>
        /// 显示当前手机已知的号码
        /// </summary>
        public PhoneNumForm()
        {
            this.InitializeComponent();
            IMobileModel mobile = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel;
            if (mobile != null && !string.IsNullOrEmpty(mobile.MobileDeviceInfo.PhoneNumber))
            {
                txtPhoneNum.Tbx.Text = mobile.MobileDeviceInfo.PhoneNumber;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string phone = txtPhoneNum.Tbx.Text.Trim();
            if (!ControlUntities.Instance.Determine_Phone(phone))
            {
                lblError.Text = ZenvolixGlobalModel.Instance.Globalization.GetString("PhoneNumber_Invalid");
                lblError.Visible = true;
                return;
            }
            IMobileModel mobile = ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel;
            if (mobile != null)
            {
                mobile.MobileDeviceInfo.PhoneNumber = phone;
            }
            MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer = false;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lblError = new Label();
            this.txtPhoneNum = new TextBoxMask();
            this.btnOk = new Window.ControlBase.ButtonBase();
            this.btnCancel = new Window.ControlBase.ButtonBase();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.FromArgb(68, 68, 68);
            this.label1.Location = new Point(20, 48);
            this.label1.Name = "label1";
            this.label1.Text = "请输入手机号码:";
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = Color.FromArgb(254, 158, 6);
            this.lblError.Location = new Point(20, 108);
            this.lblError.Name = "lblError";
            this.lblError.Text = "请输入正确的手机号码";
            this.lblError.Visible = false;
            // 
            // txtPhoneNum
            // 
            this.txtPhoneNum.Limit = 11;
            this.txtPhoneNum.Location = new Point(20, 68);
            this.txtPhoneNum.MaskText = "手机号码";
            this.txtPhoneNum.Name = "txtPhoneNum";
            this.txtPhoneNum.ShowInputArea = true;
            this.txtPhoneNum.Size = new Size(260, 36);
            this.txtPhoneNum.TbxLocation = new Point(16, 10);
            // 
            // btnOk
            // 
            this.btnOk.Background = Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnOk.BtnText = "确定";
            this.btnOk.ButtonSize = new Size(64, 28);
            this.btnOk.ForeColor = Color.White;
            this.btnOk.IsText = true;
            this.btnOk.Location = new Point(70, 136);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(64, 28);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Background = Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnCancel.BtnText = "取消";
            this.btnCancel.ButtonSize = new Size(64, 28);
            this.btnCancel.IsText = true;
            this.btnCancel.Location = new Point(166, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(64, 28);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // PhoneNumForm
            // 
            this.ClientSize = new Size(300, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.txtPhoneNum);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "PhoneNumForm";
            this.Text = "手机号码";
            this.TextTitle = "手机号码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
