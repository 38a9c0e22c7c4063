/*
 * Shows a dialog for editing the proxy settings held in MMApplicationModel.Instance.WebProxyModel,
 * which is read when the form loads and again whenever the proxy type combo changes, but is
 * written only when OK is pressed. The combo enables or clears the text boxes, and key handlers
 * limit what can be typed and move focus with Enter. OK checks the server address and the port,
 * stores every field, calls Save, tells either the ISetProxyShown callback or the login form about
 * the new type, and closes. At most one error label, created at run time, is shown under the box
 * that failed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketNewUI;
using Zalsato.Zenvolix.Client.Window.Controls;
using ControlBase = Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using System.Text.RegularExpressions;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI {
    /// <summary>
    /// Which constructor is used decides where the saved proxy type is reported: the login form or
    /// an ISetProxyShown callback.
    /// </summary>
    public class MM_ProxyForm : Zalsato.Zenvolix.Client.Window.FormBase.ProxyFormBase {
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCancel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;
        private TextBoxMask tbxAccount;
        private TextBoxMask tbxPassword;
        private TextBoxMask tbxDomainName;
        private TextBoxMask tbxPort;
        private TextBoxMask tbxServerAdd;
        private ControlBase.ComboxEx cbxProxy;

        /// <summary>
        /// Set only by the login-form constructor. OK falls back to this field whenever
        /// _setproxyshown is null.
        /// </summary>
        private readonly MM_LoginForm _mmLoginForm;
        private System.Windows.Forms.Label labelMeg;
        private Window.ControlBase.ButtonBase btnClose;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Set by the callback constructor and set back to null in FormClosing.
        /// </summary>
        private MMLoginFormNew.ISetProxyShown _setproxyshown;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Tab order runs combo (1), server (2), port (3), account (4), password
        /// (5), domain (6), OK (7), Cancel (8), and the port box takes at most 6 characters. Only
        /// Click and Load are wired here; the key, leave and selection handlers are attached in
        /// ProxyForm_Load.
        /// </summary>
        private void InitializeComponent() {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MM_ProxyForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxAccount = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.tbxPassword = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.tbxDomainName = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.tbxPort = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.tbxServerAdd = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.cbxProxy = new Zalsato.Zenvolix.Client.Window.ControlBase.ComboxEx();
            this.labelMeg = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnCancel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.SuspendLayout();
            //
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(28, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "类型";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(28, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "地址";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(28, 189);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "端口";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.label4.Location = new System.Drawing.Point(28, 253);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(335, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "以下信息非必须填写,请根据您所使用的代码服务器要求填写。";
            // 
            // tbxAccount
            // 
            this.tbxAccount.BackColor = System.Drawing.Color.White;
            this.tbxAccount.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxAccount.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tbxAccount.IsFocus = false;
            this.tbxAccount.IsPassword = false;
            this.tbxAccount.Limit = 32767;
            this.tbxAccount.Location = new System.Drawing.Point(72, 284);
            this.tbxAccount.Margin = new System.Windows.Forms.Padding(0);
            this.tbxAccount.MaskText = "";
            this.tbxAccount.Name = "tbxAccount";
            this.tbxAccount.NextTextBox = null;
            this.tbxAccount.Size = new System.Drawing.Size(293, 37);
            this.tbxAccount.TabIndex = 4;
            this.tbxAccount.TbxLocation = new System.Drawing.Point(16, 13);
            // 
            // tbxPassword
            // 
            this.tbxPassword.BackColor = System.Drawing.Color.White;
            this.tbxPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxPassword.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tbxPassword.IsFocus = false;
            this.tbxPassword.IsPassword = true;
            this.tbxPassword.Limit = 32767;
            this.tbxPassword.Location = new System.Drawing.Point(72, 342);
            this.tbxPassword.Margin = new System.Windows.Forms.Padding(0);
            this.tbxPassword.MaskText = "";
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.NextTextBox = null;
            this.tbxPassword.Size = new System.Drawing.Size(293, 37);
            this.tbxPassword.TabIndex = 5;
            this.tbxPassword.TbxLocation = new System.Drawing.Point(16, 13);
            // 
            // tbxDomainName
            // 
            this.tbxDomainName.BackColor = System.Drawing.Color.White;
            this.tbxDomainName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxDomainName.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tbxDomainName.IsFocus = false;
            this.tbxDomainName.IsPassword = false;
            this.tbxDomainName.Limit = 32767;
            this.tbxDomainName.Location = new System.Drawing.Point(72, 400);
            this.tbxDomainName.Margin = new System.Windows.Forms.Padding(0);
            this.tbxDomainName.MaskText = "";
            this.tbxDomainName.Name = "tbxDomainName";
            this.tbxDomainName.NextTextBox = null;
            this.tbxDomainName.Size = new System.Drawing.Size(293, 37);
            this.tbxDomainName.TabIndex = 6;
            this.tbxDomainName.TbxLocation = new System.Drawing.Point(16, 13);
            // 
            // tbxPort
            // 
            this.tbxPort.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tbxPort.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxPort.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tbxPort.IsFocus = false;
            this.tbxPort.IsPassword = false;
            this.tbxPort.Limit = 6;
            this.tbxPort.Location = new System.Drawing.Point(72, 176);
            this.tbxPort.Margin = new System.Windows.Forms.Padding(0);
            this.tbxPort.MaskText = "代理端口";
            this.tbxPort.Name = "tbxPort";
            this.tbxPort.NextTextBox = null;
            this.tbxPort.Size = new System.Drawing.Size(293, 37);
            this.tbxPort.TabIndex = 3;
            this.tbxPort.TbxLocation = new System.Drawing.Point(16, 13);
            // 
            // tbxServerAdd
            // 
            this.tbxServerAdd.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tbxServerAdd.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxServerAdd.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tbxServerAdd.IsFocus = false;
            this.tbxServerAdd.IsPassword = false;
            this.tbxServerAdd.Limit = 32767;
            this.tbxServerAdd.Location = new System.Drawing.Point(72, 119);
            this.tbxServerAdd.Margin = new System.Windows.Forms.Padding(0);
            this.tbxServerAdd.MaskText = "请填写代理服务器地址";
            this.tbxServerAdd.Name = "tbxServerAdd";
            this.tbxServerAdd.NextTextBox = null;
            this.tbxServerAdd.Size = new System.Drawing.Size(293, 37);
            this.tbxServerAdd.TabIndex = 2;
            this.tbxServerAdd.TbxLocation = new System.Drawing.Point(16, 13);
            // 
            // cbxProxy
            // 
            this.cbxProxy.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.cbxProxy.BackGroundColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.cbxProxy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxProxy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxProxy.Font = new System.Drawing.Font("宋体", 9F);
            this.cbxProxy.FormattingEnabled = true;
            this.cbxProxy.ICO = null;
            this.cbxProxy.ItemHeight = 29;
            this.cbxProxy.Items.AddRange(new object[] {
            "不使用代理",
            "HTTP代理"});
            this.cbxProxy.Location = new System.Drawing.Point(72, 62);
            this.cbxProxy.Name = "cbxProxy";
            this.cbxProxy.RemoveBorder = false;
            this.cbxProxy.RemoveTextShow = false;
            this.cbxProxy.Size = new System.Drawing.Size(293, 35);
            this.cbxProxy.TabIndex = 1;
            // 
            // labelMeg
            // 
            this.labelMeg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMeg.AutoSize = true;
            this.labelMeg.ForeColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.labelMeg.Location = new System.Drawing.Point(28, 507);
            this.labelMeg.Name = "labelMeg";
            this.labelMeg.Size = new System.Drawing.Size(0, 12);
            this.labelMeg.TabIndex = 14;
            this.labelMeg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 295);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 16;
            this.label5.Text = "用户名";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 356);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 17;
            this.label6.Text = "密码";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(30, 410);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 18;
            this.label7.Text = "域";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Background = ((System.Drawing.Bitmap)(resources.GetObject("btnClose.Background")));
            this.btnClose.BtnText = null;
            this.btnClose.ButtonSize = new System.Drawing.Size(13, 13);
            this.btnClose.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.EButton_Norma;
            this.btnClose.IsMutex = false;
            this.btnClose.IsOpenSelected = false;
            this.btnClose.IsRadioButton = false;
            this.btnClose.IsText = false;
            this.btnClose.Location = new System.Drawing.Point(369, 14);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(13, 13);
            this.btnClose.TabIndex = 15;
            this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Background = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.Background")));
            this.btnCancel.BtnText = null;
            this.btnCancel.ButtonSize = new System.Drawing.Size(154, 35);
            this.btnCancel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.EButton_Norma;
            this.btnCancel.IsMutex = false;
            this.btnCancel.IsOpenSelected = false;
            this.btnCancel.IsRadioButton = false;
            this.btnCancel.IsText = false;
            this.btnCancel.Location = new System.Drawing.Point(215, 459);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffSetX = 1;
            this.btnCancel.OffSetY = 0;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(154, 35);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnCancel.TextMaxWidth = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Background = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.Background")));
            this.btnOK.BtnText = null;
            this.btnOK.ButtonSize = new System.Drawing.Size(154, 35);
            this.btnOK.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.EButton_Norma;
            this.btnOK.IsMutex = false;
            this.btnOK.IsOpenSelected = false;
            this.btnOK.IsRadioButton = false;
            this.btnOK.IsText = false;
            this.btnOK.Location = new System.Drawing.Point(28, 459);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffSetX = 1;
            this.btnOK.OffSetY = 0;
            this.btnOK.Selected = false;
            this.btnOK.Size = new System.Drawing.Size(154, 35);
            this.btnOK.TabIndex = 7;
            this.btnOK.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOK.TextMaxWidth = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // MM_ProxyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 528);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labelMeg);
            this.Controls.Add(this.cbxProxy);
            this.Controls.Add(this.tbxServerAdd);
            this.Controls.Add(this.tbxDomainName);
            this.Controls.Add(this.tbxPassword);
            this.Controls.Add(this.tbxPort);
            this.Controls.Add(this.tbxAccount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Name = "MM_ProxyForm";
            this.Text = "代理上网设置";
            this.Load += new System.EventHandler(this.ProxyForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private readonly Regex _ipRegex =
   new Regex(
       "^(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])$");


        private readonly Regex _httpRegex = new Regex("^(http(s)?:\\/\\/)?(www\\.)?[\\w-]+(\\.[\\w-]+)*(\\/)?$");

        private readonly Regex _wordRegex = new Regex("[aA-zZ]");

        /// <summary>
        /// Does not attach the FormClosing handler, so _setproxyshown stays null for the form's
        /// whole life.
        /// </summary>
        public MM_ProxyForm(MM_LoginForm mmLoginForm) {
            InitializeComponent();
            _mmLoginForm = mmLoginForm;
        }

        void MM_ProxyForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Drops the callback reference when the form closes.
            this._setproxyshown = null;
        }
        /// <summary>
        /// Leaves _mmLoginForm null, so OK relies on _setproxyshown still being set when it runs.
        /// </summary>
        public MM_ProxyForm(MMLoginFormNew.ISetProxyShown setProxyShown)
        {
            InitializeComponent();
            this._setproxyshown = setProxyShown;
            this.FormClosing += new FormClosingEventHandler(MM_ProxyForm_FormClosing);
        }

        /// <summary>
        /// Closes without writing anything, so the model keeps its earlier values.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }


        /// <summary>
        /// Enter moves focus from server to port and along account, password, domain. Typing the
        /// port and pressing Enter does not go on to the account box.
        /// </summary>
        private void ProxyForm_Load(object sender, EventArgs e) {
            tbxPort.Tbx.KeyPress += tbxPort_KeyPress;
            tbxDomainName.Tbx.KeyPress += tbxDomainName_KeyPress;
            tbxServerAdd.Tbx.KeyPress += tbxServerAdd_KeyPress;
            tbxServerAdd.Leave += tbxServerAdd_Leave;
            // This is attached before SelectedIndex is set below, so that assignment may already
            // run the handler for the loaded type.
            cbxProxy.SelectedIndexChanged += cbxProxy_SelectedIndexChanged;
            tbxServerAdd.Tbx.KeyDown += (o, args) => {
                if (args.KeyCode == Keys.Enter) {
                    tbxPort.SetFoucs();
                }
            };
            tbxAccount.Tbx.KeyDown += (o, args) => {
                if (args.KeyCode == Keys.Enter) {
                    tbxPassword.SetFoucs();
                }
            };
            tbxPassword.Tbx.KeyDown += (o, args) => {
                if (args.KeyCode == Keys.Enter) {
                    tbxDomainName.SetFoucs();
                }
            };
            // WebProxyInt maps the saved type to the combo index, so index 1 means HTTP proxy.
            this.cbxProxy.SelectedIndex =
                WebProxyInt(MMApplicationModel.Instance.WebProxyModel.WebProxyType);
            // Load itself sets Enabled only on the port and server boxes; the other three boxes
            // follow the selection handler.
            if (this.cbxProxy.SelectedIndex == 1) {
                tbxServerAdd.SetText(MMApplicationModel.Instance.WebProxyModel.Server);
                tbxPort.SetText(MMApplicationModel.Instance.WebProxyModel.Port);
                tbxDomainName.SetText(MMApplicationModel.Instance.WebProxyModel.Domain);
                tbxAccount.SetText(MMApplicationModel.Instance.WebProxyModel.UserName);
                tbxPassword.SetText(MMApplicationModel.Instance.WebProxyModel.Password);
                tbxPort.Enabled = true;
                tbxServerAdd.Enabled = true;
            } else {
                tbxPort.Enabled = false;
                tbxServerAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Choosing HTTP reloads every box from the model, so switching to "不使用代理" and back throws
        /// away edits that were not saved.
        /// </summary>
        void cbxProxy_SelectedIndexChanged(object sender, EventArgs e) {
            // Clearing the boxes changes only what is shown. The model keeps its values until OK
            // is pressed.
            if (this.cbxProxy.SelectedIndex == 0) {
                tbxPort.SetText("");
                tbxServerAdd.SetText("");
                tbxDomainName.SetText("");
                tbxAccount.SetText("");
                tbxPassword.SetText("");
                tbxPort.Enabled = false;
                tbxServerAdd.Enabled = false;
                tbxAccount.Enabled = false;
                tbxPassword.Enabled = false;
                tbxDomainName.Enabled = false;
                LblErrorInit();
            } else {
                tbxServerAdd.SetText(MMApplicationModel.Instance.WebProxyModel.Server);
                tbxPort.SetText(MMApplicationModel.Instance.WebProxyModel.Port);
                tbxDomainName.SetText(MMApplicationModel.Instance.WebProxyModel.Domain);
                tbxAccount.SetText(MMApplicationModel.Instance.WebProxyModel.UserName);
                tbxPassword.SetText(MMApplicationModel.Instance.WebProxyModel.Password);
                tbxPort.Enabled = true;
                tbxServerAdd.Enabled = true;
                tbxAccount.Enabled = true;
                tbxPassword.Enabled = true;
                tbxDomainName.Enabled = true;
            }
        }

        /// <summary>
        /// Checks the address when focus leaves the box. It applies the same IPv4/host-name rule as
        /// OK and removes the error label when the address passes.
        /// </summary>
        void tbxServerAdd_Leave(object sender, EventArgs e) {
            // Runs when the server box loses focus. It uses the localized strings for the empty
            // and bad-IPv4 cases, while OK shows fixed text for the same cases.
            if (this.cbxProxy.SelectedItem != null) {
                string proxyServerAddress = tbxServerAdd.Tbx.Text.Trim();
                if (tbxServerAdd.Tbx.Text.Trim() == "") {
                    SetErrorMsg(ZenvolixGlobalModel.Instance.Globalization.GetString("ProxyIp_Null"), tbxServerAdd);
                } else if (!_wordRegex.IsMatch(proxyServerAddress)) {
                    if (!_ipRegex.IsMatch(proxyServerAddress)) {
                        SetErrorMsg(ZenvolixGlobalModel.Instance.Globalization.GetString("ProxyIp_Erro"), tbxServerAdd);
                        return;
                    }
                } else if (!_httpRegex.IsMatch(proxyServerAddress)) {
                    SetErrorMsg("请输入有效的代理服务器地址", tbxServerAdd);
                    return;
                }
                // Reached only when the address is valid in whichever branch applied. It clears
                // both the run-time error label and labelMeg.
                LblErrorInit();
                this.labelMeg.Text = "";
            }
        }

        /// <summary>
        /// Marking a space as handled stops it from being typed into the server box; OK also trims
        /// the text.
        /// </summary>
        private void tbxServerAdd_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == ' ') {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The domain box gets the same space filter as the server box. The domain is never checked
        /// beyond this.
        /// </summary>
        private void tbxDomainName_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == ' ') {
                e.Handled = true;
            }
        }

        private void tbxPort_KeyPress(object sender, KeyPressEventArgs e) {
            // Only digits, Enter ('\r') and Backspace (8) get through. The 6-character Limit still
            // lets out-of-range values reach the range check.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\r' && e.KeyChar != 8) {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Plain cast from enum value to combo index, the reverse of the cast in btnOK_Click.
        /// </summary>
        private int WebProxyInt(WebProxyType type) {
            return (int)type;
        }

        /// <summary>
        /// Only one error label exists at a time. Any previous one is disposed first, and the new
        /// one sits 3 px under the given text box.
        /// </summary>
        private void SetErrorMsg(string msg, TextBoxMask textBox) {
            LblErrorInit();
            // Example: tbxServerAdd sits at (72, 119) and is 37 high, so its error label goes at
            // (72, 159).
            _lblError = new Label() {
                AutoSize = true,
                BackColor = Color.Transparent,
                Font = new System.Drawing.Font("宋体", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                ForeColor = Color.FromArgb(254, 158, 6),
                Text = msg,
                Location = new Point(textBox.Left, textBox.Top + textBox.Height + 3)
            };

            // The label is added straight to the form's Controls. LblErrorInit is the only place
            // that removes it.
            this.Controls.Add(_lblError);
        }

        private void LblErrorInit() {
            if (_lblError != null) {
                // Disposing the label also takes it off the form's Controls.
                _lblError.Dispose();

            }
            this._lblError = null;
        }
        /// <summary>
        /// Null whenever no error is shown. SetErrorMsg and LblErrorInit keep at most one such
        /// label alive.
        /// </summary>
        Label _lblError;

        /// <summary>
        /// Checks run in order: address, then port. The first failure shows one message under its
        /// box and returns before the model is changed, so nothing is saved unless every check
        /// passes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            LblErrorInit();
            // Combo index casts straight to WebProxyType, so the item order ("不使用代理" at 0,
            // "HTTP代理" at 1) must match the enum values.
            WebProxyType type = (WebProxyType)cbxProxy.SelectedIndex;
            // No proxy saves only the type. Server, port and credentials stay stored, so picking
            // HTTP again reloads them from the model.
            if (type == WebProxyType.NoProxy) {
                MMApplicationModel.Instance.WebProxyModel.WebProxyType = type;
                MMApplicationModel.Instance.WebProxyModel.Save();
                if (this._setproxyshown != null) {
                    this._setproxyshown.SetProxyShown(MMApplicationModel.Instance.WebProxyModel.WebProxyType);
                } else {
                    this._mmLoginForm.SetProxyShown(MMApplicationModel.Instance.WebProxyModel.WebProxyType);
                }
                this.Close();
                return;
            }

            string proxyServerAddress = tbxServerAdd.Tbx.Text.Trim();
            if (proxyServerAddress.Length <= 0) {
                SetErrorMsg("请输入服务器地址", tbxServerAdd);
                return;
            }
            // Addresses that _wordRegex does not match must be dotted IPv4; the rest must pass
            // _httpRegex as a host name.
            if (!_wordRegex.IsMatch(proxyServerAddress)) {
                if (!_ipRegex.IsMatch(proxyServerAddress)) {
                    SetErrorMsg("请输入有效的IP地址", tbxServerAdd);
                    return;
                }
            } else if (!_httpRegex.IsMatch(proxyServerAddress)) {
                SetErrorMsg("请输入有效的代理服务器地址", tbxServerAdd);
                return;
            }

            // The domain may be empty and is saved as typed, after trimming.
            string proxyDomain = tbxDomainName.Tbx.Text.Trim();

            // An empty port gets its own message before parsing is tried.
            if (tbxPort.Tbx.Text.Length <= 0) {
                SetErrorMsg("请输入端口号", tbxPort);
                return;
            }

            int proxyPort;
            // The TryParse result is ignored on purpose: text that does not parse leaves proxyPort
            // at 0, which the range check below rejects. "70000" parses but fails the upper bound
            // of 65535.
            Int32.TryParse(tbxPort.Tbx.Text.Trim(), out proxyPort);
            if (proxyPort <= 0 || proxyPort > 65535) {
                SetErrorMsg("请输入有效端口号", tbxPort);
                return;
            }

            string proxyUserName = tbxAccount.Tbx.Text.Trim();
            // The password is not trimmed, so leading and trailing spaces are kept, unlike user
            // name, domain and server.
            string proxyPassword = tbxPassword.Tbx.Text;

            // The model fields are all set before Save, so Save writes one consistent set. The
            // port is stored as the parsed number, so "08080" is saved as "8080".
            MMApplicationModel.Instance.WebProxyModel.Server = proxyServerAddress;
            MMApplicationModel.Instance.WebProxyModel.Domain = proxyDomain;
            MMApplicationModel.Instance.WebProxyModel.Port = proxyPort.ToString();
            MMApplicationModel.Instance.WebProxyModel.UserName = proxyUserName;
            MMApplicationModel.Instance.WebProxyModel.Password = proxyPassword;
            MMApplicationModel.Instance.WebProxyModel.WebProxyType = type;
            MMApplicationModel.Instance.WebProxyModel.Save();
            // Each constructor sets only one of _setproxyshown and _mmLoginForm, so the callback
            // set by the constructor in use gets the notice.
            if (this._setproxyshown != null) {
                this._setproxyshown.SetProxyShown(MMApplicationModel.Instance.WebProxyModel.WebProxyType);
            } else {
                this._mmLoginForm.SetProxyShown(MMApplicationModel.Instance.WebProxyModel.WebProxyType);
            }
            // The success message comes after the caller has been notified and before the dialog
            // closes.
            Window.MMMsg.Show(ZenvolixGlobalModel.Instance.Globalization.GetString("Proxy_Setting_Ok"));
            this.Close();
        }

        /// <summary>
        /// Behaves like Cancel: the form closes and nothing is saved.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
