/*
 * Shows the login window as a passive view: the presenter fills it through the ILoginView methods,
 * and the form turns user actions into LoginUICommandEvent commands through Raise. Most
 * presenter-driven updates run inside Setting, which sets _isSetting so the change events they
 * fire are dropped rather than sent back as commands. The form keeps the user list and current
 * user it was last given, and the history dropdown, the shown user and OnShown all read from them.
 * A Success result closes the form with DialogResult.OK, and any other result re-enables the login
 * button and shows the message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMForms;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    /// <summary>
    /// 登录窗口：把用户的操作作为命令交给 LoginViewPresenter，显示它的结果；登录成功时以 OK 关闭
    /// </summary>
    public class MM_LoginForm : Zalsato.Zenvolix.Client.Window.FormBase.LoginFormBase, ILoginView
    {
        private ComboxEx cbxProvince;
        private ComboxEx cbxCity;
        private TextBoxMask tbxUserName;
        private ButtonBase btnUserHistory;
        /// <summary>
        /// Dropdown of cached users under the user name box; btnUserHistory fills it from _users on
        /// each open, and its item clicks and deletes become SelectUser and DeleteUser commands.
        /// </summary>
        private UserNameHistory userNameHistory;
        private PasswordControl tbxPassword;
        private CheckBoxEx chkSavePwd;
        private CheckBoxEx chkAutoLogin;
        private CheckBoxEx chkDownSpeedUp;
        private CheckBoxEx chkOffline;
        private ButtonBase btnLogin;
        private LinkLabel lnkProxy;
        private LinkLabel lnkReGetPassword;
        private Label lblError;
        private Label lblVersion;

        /// <summary>
        /// 正在按处理者的数据设置控件，此时不发出命令
        /// </summary>
        private bool _isSetting;

        /// <summary>
        /// 缓存的用户
        /// </summary>
        private List<UserCacheEntity> _users = new List<UserCacheEntity>();

        /// <summary>
        /// 当前用户
        /// </summary>
        private UserCacheEntity _currentUser;

        /// <summary>
        /// Initializes a new instance of the <see cref="MM_LoginForm"/> class.
        /// </summary>
        public MM_LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 登录界面的命令
        /// </summary>
        public event EventHandler<LoginUICommandArgs> LoginUICommandEvent;

        /// <summary>
        /// Sends one command with its arguments in the caller's order; nothing is sent while
        /// _isSetting is true or when no handler is attached.
        /// </summary>
        private void Raise(LoginUICommandType type, params object[] args)
        {
            if (_isSetting || LoginUICommandEvent == null)
            {
                return;
            }
            LoginUICommandEvent(this, new LoginUICommandArgs(type, args));
        }

        #region ILoginView

        /// <summary>
        /// 绑定界面配置信息
        /// </summary>
        public void SetInifConfig(LoginUIConfigEntity configitem)
        {
            // Runs inside Setting so the ChangeChecked handlers of the four check boxes do not
            // send these stored values back as Change commands.
            this.UIThread(() => Setting(() =>
            {
                chkSavePwd.Checked = configitem.IsSavePwd;
                chkAutoLogin.Checked = configitem.IsAutoLogin;
                chkDownSpeedUp.Checked = configitem.IsDownSpeedUp;
                chkOffline.Checked = configitem.IsOffline;
                lblVersion.Text = configitem.VersionInfo;
            }));
        }

        /// <summary>
        /// 绑定用户列表和当前用户；当前用户如同从历史中选中
        /// </summary>
        public void SetUserInfo(List<UserCacheEntity> UserList, UserCacheEntity currentUser)
        {
            this.UIThread(() =>
            {
                // A null list becomes an empty one, so btnUserHistory_Click can read Count without
                // a null check and an empty list keeps the dropdown closed.
                _users = UserList ?? new List<UserCacheEntity>();
                _currentUser = currentUser;
                userNameHistory.Visible = false;
                // ShowUser sends nothing because it runs inside Setting, so SelectUser is raised
                // explicitly for a non-null user, just as a click in the history list does.
                ShowUser(currentUser);
                if (currentUser != null)
                {
                    Raise(LoginUICommandType.SelectUser, currentUser);
                }
            });
        }

        /// <summary>
        /// 绑定省列表
        /// </summary>
        public void SetProvinceData(IList<ProvinceCityCodeEntity> ProvinceCodeList, int index)
        {
            this.UIThread(() => SetComboData(cbxProvince, ProvinceCodeList, index));
        }

        /// <summary>
        /// 绑定市列表
        /// </summary>
        public void SetCityData(IList<ProvinceCityCodeEntity> CityCodeList, int index)
        {
            this.UIThread(() => SetComboData(cbxCity, CityCodeList, index));
        }

        /// <summary>
        /// 离线登录时不选地区
        /// </summary>
        public void SetLoginType(bool isOffLine)
        {
            this.UIThread(() => Setting(() =>
            {
                chkOffline.Checked = isOffLine;
                cbxProvince.Enabled = !isOffLine;
                cbxCity.Enabled = !isOffLine;
                lnkProxy.Enabled = !isOffLine;
            }));
        }

        /// <summary>
        /// 设置记住密码；如同用户勾选，报告给处理者，登录就用框里显示的选择
        /// </summary>
        public void SetSavePwdType(bool isChecked)
        {
            // Unlike the other setters this is not wrapped in Setting, so _isSetting is false and
            // any ChangeChecked the box raises for this change reaches Raise as
            // ChangeSavePassWord.
            this.UIThread(() => chkSavePwd.Checked = isChecked);
        }

        /// <summary>
        /// 登录中
        /// </summary>
        public void BeginLogin()
        {
            this.UIThread(() =>
            {
                // The button stays disabled during the attempt until LoginResult re-enables it for
                // a result other than Success.
                btnLogin.Enabled = false;
                btnLogin.BtnText = "正在登录...";
                lblError.Text = "";
            });
        }

        /// <summary>
        /// 登录结果：成功时以 OK 关闭，否则显示提示并回到出错的输入框
        /// </summary>
        public void LoginResult(LoginResultType resultType, string message)
        {
            this.UIThread(() =>
            {
                if (resultType == LoginResultType.Success)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                btnLogin.Enabled = true;
                btnLogin.BtnText = "登  录";
                lblError.Text = message;
                // An empty user name moves focus to the user name box, a proxy error leaves focus
                // where it is, and every other failure moves it to the password box.
                if (resultType == LoginResultType.UserIsEmpty)
                {
                    tbxUserName.SetFoucs();
                }
                else if (resultType != LoginResultType.WebProxyError)
                {
                    tbxPassword.SetFoucs();
                }
            });
        }

        /// <summary>
        /// 显示错误
        /// </summary>
        public void ShowErrorMessage(string errorMessage, Exception ex)
        {
            // With an exception the two texts are joined by a full-width colon, e.g. "Login
            // failed" and "timeout" give "Login failed：timeout".
            this.UIThread(() => lblError.Text = ex == null ? errorMessage : errorMessage + "：" + ex.Message);
        }

        /// <summary>
        /// 代理设置的显示
        /// </summary>
        public void SetProxyShown(WebProxyType webProxyType)
        {
            this.UIThread(() => lnkProxy.Text = webProxyType == WebProxyType.Manual ? "代理设置（已启用）" : "代理设置");
        }

        #endregion

        /// <summary>
        /// 密码框只在窗口显示后才能显示密码，所以显示时再填一次当前用户
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Refills from _currentUser before base.OnShown, so the saved password is written
            // again once the window is visible.
            ShowUser(_currentUser);
            base.OnShown(e);
        }

        private void Setting(MethodInvoker method)
        {
            // finally clears the flag even if the action throws, so later user actions are still
            // sent.
            _isSetting = true;
            try
            {
                method();
            }
            finally
            {
                _isSetting = false;
            }
        }

        /// <summary>
        /// Items are filled silently, but the selection is set after Setting returns, so for
        /// cbxProvince its SelectedIndexChanged reaches Raise. An index at or past the count
        /// becomes -1, e.g. 5 with 3 items selects nothing, and a null SelectedItem sends no
        /// SelectProvinceCode.
        /// </summary>
        private void SetComboData(ComboxEx combo, IList<ProvinceCityCodeEntity> list, int index)
        {
            Setting(() =>
            {
                combo.Items.Clear();
                if (list != null)
                {
                    foreach (ProvinceCityCodeEntity item in list)
                    {
                        combo.Items.Add(item);
                    }
                }
            });
            // 选中省时命令处理者改列出该省的市
            combo.SelectedIndex = index < combo.Items.Count ? index : -1;
        }

        private void ShowUser(UserCacheEntity user)
        {
            Setting(() =>
            {
                tbxUserName.SetText(user == null ? "" : user.UserName);
                // The password is shown only for a cached user with IsSavePwd set, and a null user
                // clears both boxes.
                tbxPassword.Password = user != null && user.IsSavePwd ? user.Password : "";
            });
        }

        private void cbxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxProvince.SelectedItem != null)
            {
                Raise(LoginUICommandType.SelectProvinceCode, cbxProvince.SelectedItem);
            }
        }

        private void btnUserHistory_Click(object sender, EventArgs e)
        {
            // A second click closes the open dropdown, and with no cached users it never opens.
            if (userNameHistory.Visible || _users.Count == 0)
            {
                userNameHistory.Visible = false;
                return;
            }
            userNameHistory.DictUserName = _users;
            userNameHistory.Visible = true;
            userNameHistory.BringToFront();
        }

        private void userNameHistory_ItemClicked(UserCacheEntity user)
        {
            _currentUser = user;
            ShowUser(user);
            Raise(LoginUICommandType.SelectUser, user);
        }

        private void userNameHistory_ItemDelete(UserCacheEntity user)
        {
            // Only the command is sent; _users is unchanged until SetUserInfo is called again.
            Raise(LoginUICommandType.DeleteUser, user);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Arguments in order: the trimmed user name, the password, the selected province and
            // the selected city; either item is null when its box has nothing selected.
            Raise(LoginUICommandType.Login, tbxUserName.Tbx.Text.Trim(), tbxPassword.Password, cbxProvince.SelectedItem, cbxCity.SelectedItem);
        }

        private void lnkProxy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (MM_ProxyForm proxyForm = new MM_ProxyForm(this))
            {
                proxyForm.ShowDialog(this);
            }
        }

        private void lnkReGetPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copies the current province and city items and passes them with both selected
            // indexes (-1 when none) and the trimmed user name, so the recovery dialog opens with
            // the same region choices.
            List<ProvinceCityCodeEntity> provinces = new List<ProvinceCityCodeEntity>();
            foreach (ProvinceCityCodeEntity item in cbxProvince.Items)
            {
                provinces.Add(item);
            }
            List<ProvinceCityCodeEntity> cities = new List<ProvinceCityCodeEntity>();
            foreach (ProvinceCityCodeEntity item in cbxCity.Items)
            {
                cities.Add(item);
            }
            using (ReGetPassword reGetPassword = new ReGetPassword(provinces, cities, cbxProvince.SelectedIndex, cbxCity.SelectedIndex, tbxUserName.Tbx.Text.Trim()))
            {
                reGetPassword.ShowDialog(this);
            }
        }

        /// <summary>
        /// The four check boxes report args.Result through Raise, and only cbxProvince gets a
        /// SelectedIndexChanged handler, so choosing a city sends no command.
        /// </summary>
        private void InitializeComponent()
        {
            cbxProvince = new ComboxEx();
            cbxCity = new ComboxEx();
            tbxUserName = new TextBoxMask();
            btnUserHistory = new ButtonBase();
            userNameHistory = new UserNameHistory();
            tbxPassword = new PasswordControl();
            chkSavePwd = new CheckBoxEx();
            chkAutoLogin = new CheckBoxEx();
            chkDownSpeedUp = new CheckBoxEx();
            chkOffline = new CheckBoxEx();
            btnLogin = new ButtonBase();
            lnkProxy = new LinkLabel();
            lnkReGetPassword = new LinkLabel();
            lblError = new Label();
            lblVersion = new Label();
            SuspendLayout();
            // 
            // cbxProvince
            // 
            cbxProvince.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxProvince.Location = new Point(40, 140);
            cbxProvince.Name = "cbxProvince";
            cbxProvince.Size = new Size(170, 30);
            cbxProvince.SelectedIndexChanged += cbxProvince_SelectedIndexChanged;
            // 
            // cbxCity
            // 
            cbxCity.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxCity.Location = new Point(220, 140);
            cbxCity.Name = "cbxCity";
            cbxCity.Size = new Size(170, 30);
            // 
            // tbxUserName
            // 
            tbxUserName.BackColor = Color.White;
            tbxUserName.Location = new Point(40, 185);
            tbxUserName.MaskText = "请输入用户名";
            tbxUserName.Name = "tbxUserName";
            tbxUserName.Size = new Size(350, 40);
            // 
            // btnUserHistory
            // 
            btnUserHistory.Background = Window.Properties.Resources.ComboboxArrow;
            btnUserHistory.ButtonSize = new Size(20, 20);
            btnUserHistory.Location = new Point(362, 195);
            btnUserHistory.Name = "btnUserHistory";
            btnUserHistory.Size = new Size(20, 20);
            btnUserHistory.Click += btnUserHistory_Click;
            // 
            // userNameHistory
            // 
            userNameHistory.Location = new Point(40, 225);
            userNameHistory.Name = "userNameHistory";
            userNameHistory.Size = new Size(350, 0);
            userNameHistory.Visible = false;
            userNameHistory.ItemClicked += userNameHistory_ItemClicked;
            userNameHistory.ItemDelete += userNameHistory_ItemDelete;
            // 
            // tbxPassword
            // 
            tbxPassword.Location = new Point(40, 235);
            tbxPassword.MaskText = "请输入密码";
            tbxPassword.Name = "tbxPassword";
            tbxPassword.Size = new Size(350, 40);
            // 
            // chkSavePwd
            // 
            chkSavePwd.CheckText = "记住密码";
            chkSavePwd.Location = new Point(40, 290);
            chkSavePwd.Name = "chkSavePwd";
            chkSavePwd.ChangeChecked += (sender, args) => Raise(LoginUICommandType.ChangeSavePassWord, args.Result);
            // 
            // chkAutoLogin
            // 
            chkAutoLogin.CheckText = "自动登录";
            chkAutoLogin.Location = new Point(130, 290);
            chkAutoLogin.Name = "chkAutoLogin";
            chkAutoLogin.ChangeChecked += (sender, args) => Raise(LoginUICommandType.ChangeAutoLogin, args.Result);
            // 
            // chkDownSpeedUp
            // 
            chkDownSpeedUp.CheckText = "下载加速";
            chkDownSpeedUp.Location = new Point(220, 290);
            chkDownSpeedUp.Name = "chkDownSpeedUp";
            chkDownSpeedUp.ChangeChecked += (sender, args) => Raise(LoginUICommandType.ChangeDownSpeedUp, args.Result);
            // 
            // chkOffline
            // 
            chkOffline.CheckText = "离线登录";
            chkOffline.Location = new Point(310, 290);
            chkOffline.Name = "chkOffline";
            chkOffline.ChangeChecked += (sender, args) => Raise(LoginUICommandType.ChangeLoginMode, args.Result);
            // 
            // btnLogin
            // 
            btnLogin.Background = Window.Properties.Resources.Png_UpdatePassword_Btn_154_35;
            btnLogin.BtnText = "登  录";
            btnLogin.ButtonSize = new Size(350, 40);
            btnLogin.IsText = true;
            btnLogin.Location = new Point(40, 330);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(350, 40);
            btnLogin.Click += btnLogin_Click;
            // 
            // lblError
            // 
            lblError.ForeColor = Color.FromArgb(254, 158, 6);
            lblError.Location = new Point(40, 378);
            lblError.Name = "lblError";
            lblError.Size = new Size(350, 30);
            // 
            // lnkProxy
            // 
            lnkProxy.AutoSize = true;
            lnkProxy.Location = new Point(40, 420);
            lnkProxy.Name = "lnkProxy";
            lnkProxy.Text = "代理设置";
            lnkProxy.LinkClicked += lnkProxy_LinkClicked;
            // 
            // lnkReGetPassword
            // 
            lnkReGetPassword.AutoSize = true;
            lnkReGetPassword.Location = new Point(320, 420);
            lnkReGetPassword.Name = "lnkReGetPassword";
            lnkReGetPassword.Text = "找回密码";
            lnkReGetPassword.LinkClicked += lnkReGetPassword_LinkClicked;
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.ForeColor = Color.FromArgb(131, 131, 131);
            lblVersion.Location = new Point(40, 448);
            lblVersion.Name = "lblVersion";
            // 
            // MM_LoginForm
            // 
            AcceptButton = null;
            Controls.Add(userNameHistory);
            Controls.Add(btnUserHistory);
            Controls.Add(cbxProvince);
            Controls.Add(cbxCity);
            Controls.Add(tbxUserName);
            Controls.Add(tbxPassword);
            Controls.Add(chkSavePwd);
            Controls.Add(chkAutoLogin);
            Controls.Add(chkDownSpeedUp);
            Controls.Add(chkOffline);
            Controls.Add(btnLogin);
            Controls.Add(lblError);
            Controls.Add(lnkProxy);
            Controls.Add(lnkReGetPassword);
            Controls.Add(lblVersion);
            Name = "MM_LoginForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "登录";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
