/*
 * A password-change dialog: the constructor binds a province list and preselects the province, the
 * city and the user name, and picking a province rebuilds the city list from the area cache.
 * Leaving the new-password boxes gives early feedback in lblState, while btnOK_Click re-reads and
 * validates every field before handing off to Update. Update builds a SOAP header, encrypts both
 * passwords, picks a province or city entity, calls the web service, and then either closes the
 * dialog or restores the buttons. The four string fields are shared between the click handler and
 * Update, and they hold encrypted values once Update has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window
{
    public partial class UpdatePassword : UpdatePasswordFormBase
    {
        /// <summary>
        /// Trimmed field values captured by btnOK_Click; Update overwrites oldPassword and
        /// newPassword with their encrypted forms.
        /// </summary>
        private string userName;
        private string oldPassword;
        private string newPassword;
        private string newPasswordCheck;

        /// <summary>
        /// priIndex and cityIndex are applied only when the matching box already has items;
        /// cityData is not read here.
        /// </summary>
        public UpdatePassword(object priData, object cityData, int priIndex, int cityIndex,string userName)
        {
            InitializeComponent();

            if (MMApplicationModel.Instance != null)
            {
                cbxCity.ValueMember = "Id";

                cbxProvince.DataSource = priData;
                // The handler is attached after DataSource is assigned, so binding the list does
                // not fill the city box; the city box gets items when a later selection change
                // raises this handler.
                cbxProvince.SelectedIndexChanged += new EventHandler(cbxProvince_SelectedIndexChanged);
            }
            // Any exception while setting the user name or the indices, such as an index out of
            // range, is swallowed, and the form opens with whatever was set before it.
            try
            {
                tmUserName.SetText(userName);

                //省级和市级
                if (cbxProvince.Items.Count > 0)
                {
                    cbxProvince.SelectedIndex = priIndex;
                }

                //判断省市数量
                if (cbxCity.Items.Count > 0)
                {
                    cbxCity.SelectedIndex = cityIndex;
                }


            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Rebuilds cbxCity so that its first item is always a new entity whose Id is never set,
        /// which Update reads as "send the province". Example: for a province with Code "11" and
        /// two cached areas whose SuperiorCode is "11", the list becomes [placeholder, area1,
        /// area2] with the placeholder selected.
        /// </summary>
        void cbxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<ProvinceCityCodeEntity> cityCodeList = new List<ProvinceCityCodeEntity>();

            var pro = cbxProvince.SelectedItem as ProvinceCityCodeEntity;
            // The "0000" code gets a single blank entry, and no child areas are looked up.
            if (pro != null && pro.Code == "0000")
            {
                ProvinceCityCodeEntity entity = new ProvinceCityCodeEntity();
                entity.Name = "";
                cityCodeList.Add(entity);
                cbxCity.DataSource = cityCodeList;
                cbxCity.SelectedItem = entity;
                return;//如果选择全国，则直接返回
            }
            else
            {
                ProvinceCityCodeEntity entity = new ProvinceCityCodeEntity();
                entity.Name = "省级用户";
                cityCodeList.Add(entity);

                //取得省级数据
                List<ProvinceCityCodeEntity> provinceData =
                    AreaCacheModel.Instance.AllArea.FindAll(item => item.SuperiorCode == pro.Code);
                foreach (var prov in provinceData)
                {
                    cityCodeList.Add(prov);
                }
                cbxCity.DataSource = cityCodeList;
                cbxCity.SelectedItem = entity;
                return;
            }
        }

        /// <summary>
        /// Compares with the newPassword field as last set by tmNewPassword_Leave or btnOK_Click;
        /// an empty confirmation leaves lblState unchanged.
        /// </summary>
        private void tmNewPassword2_Leave(object sender, EventArgs e)
        {
            newPasswordCheck = tmNewPassword2.Tbx.Text.Trim();
            if (newPasswordCheck == "")
            {
                return;
            }

            if (newPasswordCheck != newPassword)
            {
                lblState.Text = ZenvolixGlobalModel.Instance.Globalization.GetString("Password_Equals");
                return;
            }
            lblState.Text = "";
        }

        private void tmNewPassword_Leave(object sender, EventArgs e)
        {
            newPassword = tmNewPassword.Tbx.Text.Trim();
            if (newPassword == "")
            {
                return;
            }


            string msg = string.Empty;
            // On failure VerifiedCompare fills msg with a resource key, which is then looked up
            // for display.
            if (!PasswordVerification.VerifiedCompare(newPassword,ref msg))
            {
                lblState.Text = ZenvolixGlobalModel.Instance.Globalization.GetString(msg);
                return;
            }
            lblState.Text = "";
            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so lblState shows one
        /// message: user name, old password, new password, confirmation, password rules, match, and
        /// finally that the new password differs from the old.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            userName = tmUserName.Tbx.Text.Trim();
            oldPassword = tmOldPassword.Tbx.Text.Trim();
            newPassword = tmNewPassword.Tbx.Text.Trim();
            newPasswordCheck = tmNewPassword2.Tbx.Text.Trim();
            lblState.Text = "";

            if (string.IsNullOrEmpty(userName))
            {
                lblState.Text = ZenvolixGlobalModel.Instance.Globalization.GetString("Login_User_Null");
                return;
            }

            if (string.IsNullOrEmpty(oldPassword))
            {
                lblState.Text = ZenvolixGlobalModel.Instance.Globalization.GetString("Login_Pass_Null");
                return;
            }

            if (string.IsNullOrEmpty(newPassword))
            {
                lblState.Text = ZenvolixGlobalModel.Instance.Globalization.GetString("Password_New_IsNull");
                return;
            }
            if (string.IsNullOrEmpty(newPasswordCheck))
            {
                lblState.Text = ZenvolixGlobalModel.Instance.Globalization.GetString("Password_Re_IsNull");
                return;
            }
            
             string msg = string.Empty;
            if (!PasswordVerification.VerifiedCompare(newPassword, ref msg))
            {
                lblState.Text = ZenvolixGlobalModel.Instance.Globalization.GetString(msg);
                return;
            }

            if (newPasswordCheck != newPassword)
            {
                lblState.Text = ZenvolixGlobalModel.Instance.Globalization.GetString("Password_Equals");
                return;
            }

            if (oldPassword == newPassword)
            {
                lblState.Text = ZenvolixGlobalModel.Instance.Globalization.GetString("Password_NewEqOld");
                return;
            }

            // Hiding both buttons blocks a second submit while the call runs; Update shows them
            // again on failure or exception.
            btnCancel.Visible = false;
            btnOK.Visible = false;

            // The values are re-read from the text boxes on every click, so a retry after a failed
            // Update does not reuse the encrypted fields.
            var thread = new System.Threading.Thread(Update);
            thread.Start();
        }

        /// <summary>
        /// The whole body is marshalled onto the UI thread through UIThread, so it can read the
        /// combo boxes and set lblState directly.
        /// </summary>
        private void Update()
        {
            this.UIThread(new MethodInvoker(() =>
            {
                MMZebraWS ws = new MMZebraWS();
                ws.Url = ZenvolixGlobalModel.Instance.ConfigData.ServiceBaseUrl + ZenvolixGlobalModel.Instance.ConfigData.WsUrl;
                ZalsatoSoapHeader jsh = new ZalsatoSoapHeader();
                //随机生成一个GUID来做为加密密码
                string guid = Guid.NewGuid().ToString();
                // Example: a GUID string starting "3f2a9c1d-7b4e" gives key "3f2a9c" for UserID,
                // and Substring(6, 6) gives "1d-7b4", so the PassWord plaintext is
                // "1d-7b4$3f2a9c$" followed by the current tick count.
                string key = guid.Substring(0, 6);
                jsh.UserID = Zalsato.Crypto.RijndaelProvider.Instance.Encrypto2Str(key, Zalsato.FrameworkBase.CommonUtility.DataCryptoKey, System.Text.Encoding.UTF8, System.Text.Encoding.ASCII);
                jsh.PassWord = Zalsato.Crypto.RijndaelProvider.Instance.Encrypto2Str((guid.Substring(6, 6) + "$" + key + "$" + DateTime.Now.Ticks), Zalsato.FrameworkBase.CommonUtility.DataCryptoKey, System.Text.Encoding.UTF8, System.Text.Encoding.ASCII);
                ws.ZalsatoSoapHeaderValue = jsh;
                try
                {
                    // Overwrites the shared fields with encrypted text made with the same key as
                    // the header.
                    oldPassword = Zalsato.Crypto.RijndaelProvider.Instance.Encrypto2Str(oldPassword, Zalsato.FrameworkBase.CommonUtility.DataCryptoKey, System.Text.Encoding.UTF8, System.Text.Encoding.ASCII);
                    newPassword = Zalsato.Crypto.RijndaelProvider.Instance.Encrypto2Str(newPassword, Zalsato.FrameworkBase.CommonUtility.DataCryptoKey, System.Text.Encoding.UTF8, System.Text.Encoding.ASCII);


                    ProvinceCityCodeEntity cityCode = null;
                    var pro = cbxCity.SelectedItem as ProvinceCityCodeEntity;
                    // If the city selection is the placeholder (null Id), the province entity is
                    // sent; with nothing selected, cityCode stays null.
                    if (pro != null)
                        if (pro.Id == null)
                        {
                            cityCode = cbxProvince.SelectedItem as ProvinceCityCodeEntity;
                        }
                        else
                        {
                            cityCode = cbxCity.SelectedItem as ProvinceCityCodeEntity;
                        }

                    

                    // On true the dialog shows a success message and closes; on false or any
                    // exception the status text is set and both buttons reappear for another
                    // attempt.
                    bool result = ws.MMUpdateUserPass(userName, oldPassword, newPassword, cityCode, MMApplicationModel.Instance.GetAuthInfo());
                    if (result)
                    {
                        MMMsg.Show("恭喜您,密码修改成功！");
                        this.Close();
                    }
                    else
                    {
                        lblState.Text = "修改失败";
                        btnCancel.Visible = true;
                        btnOK.Visible = true;
                    }
                }
                catch
                {
                    lblState.Text = "网络异常";
                    btnCancel.Visible = true;
                    btnOK.Visible = true;
                }

            }
                ));
        }

        private void UpdatePassword_Load(object sender, EventArgs e)
        {

        }
    }
}
