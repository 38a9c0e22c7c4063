/*
 * Drives the login window's jobs end to end: each test builds a RecordingLoginView, attaches a
 * LoginViewPresenter to it, and acts through view.Login and view.Raise, then checks the returned
 * LoginResultType, the view's message and the global login model. Saved state is tested by
 * disposing the presenter, calling _data.Restart() and attaching a fresh presenter to a fresh
 * view, which must show what the first run stored. The proxy, password retrieval and password
 * change tests show the real forms instead, fill their private fields through UiTestHelper.Field
 * and click their buttons. A WhenOpen handler is registered before any click that opens a message
 * box. ExceptionReportTests works the same way on the report window reached from MM_ConnectForm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.MobileMarketNewUI;
using Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace ZenvolixTests
{
    /// <summary>
    /// The login window's jobs through LoginViewPresenter, the real models and the market
    /// service stand-in.
    /// </summary>
    public class LoginTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own
        /// ProgramDataFolder, disposed in Dispose afterwards; saved users, settings and proxy files
        /// do not carry over between tests.
        /// </summary>
        private readonly ProgramDataFolder _data = new ProgramDataFolder();

        public void Dispose()
        {
            _data.Dispose();
        }

        [Fact]
        public void LogInChecksTheUserAndThePassword()
        {
            RecordingLoginView view = new RecordingLoginView();
            // Only the presenter is disposed by the using block; the view stays readable, and
            // ZenvolixGlobalModel keeps the logged-in user after the block ends, as checked below.
            using (new LoginViewPresenter(view))
            {
                // The presenter fills view.Provinces while it is being built, before any login;
                // the test pins the entry at index 1.
                Assert.Equal("北京", view.Provinces[1].Name);
                // Empty fields are refused before any password check: an empty user name gives
                // UserIsEmpty even with the right password, and an empty password gives
                // PwdIsEmpty.
                Assert.Equal(LoginResultType.UserIsEmpty, view.Login("", "abc123"));
                Assert.Equal(LoginResultType.PwdIsEmpty, view.Login("zhangsan", ""));
                // A wrong password is reported as the general OtherFail, so the reason reaches the
                // user only through view.ResultMessage, asserted next.
                Assert.Equal(LoginResultType.OtherFail, view.Login("zhangsan", "wrong123"));
                Assert.Equal("用户名或密码错误", view.ResultMessage);
                // A password the presenter judges too simple gives PwdIsSimple instead of Success,
                // so a caller must handle that value as an outcome of its own.
                Assert.Equal(LoginResultType.PwdIsSimple, view.Login("wangwu", "123456"));
                Assert.Equal(LoginResultType.Success, view.Login("zhangsan", "abc123"));
            }
            // Read after the presenter is disposed: the last successful login stays in the
            // ZenvolixGlobalModel singleton, with the user's Id and channel role name.
            Assert.Equal("10001", ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id);
            Assert.Equal("渠道经理", ZenvolixGlobalModel.Instance.LoginModel.UserInfoChannelEntity.RoleName);
        }

        [Fact]
        public void RememberedPasswordAndAutoLoginComeBackOnTheNextStart()
        {
            RecordingLoginView view = new RecordingLoginView();
            using (new LoginViewPresenter(view))
            {
                // Both switches are raised before the login, so the login that follows stores the
                // password and the auto-login choice together with this user.
                view.Raise(LoginUICommandType.ChangeSavePassWord, true);
                view.Raise(LoginUICommandType.ChangeAutoLogin, true);
                Assert.Equal(LoginResultType.Success, view.Login("zhangsan", "abc123"));
            }

            // The second presenter starts on the same data folder after Restart, so anything it
            // shows can only come from what the first run saved.
            _data.Restart();
            RecordingLoginView next = new RecordingLoginView();
            using (LoginViewPresenter presenter = new LoginViewPresenter(next))
            {
                // The constructor alone fills CurrentUser and Config from the saved data; no login
                // has happened at this point.
                Assert.Equal("zhangsan", next.CurrentUser.UserName);
                Assert.Equal("abc123", next.CurrentUser.Password);
                Assert.True(next.Config.IsSavePwd && next.Config.IsAutoLogin);
                // PresenterInit is what starts the automatic login, and its result arrives later,
                // so the test pumps messages until view.Result is set instead of checking at once.
                presenter.PresenterInit();
                Assert.True(UiTestHelper.PumpUntil(() => next.Result != null));
                Assert.Equal(LoginResultType.Success, next.Result);
            }
        }

        [Fact]
        public void OfflineLoginNeedsAUserWhoLoggedInHere()
        {
            RecordingLoginView first = new RecordingLoginView();
            using (new LoginViewPresenter(first))
            {
                // One online login here stores this user in the local cache, which is what an
                // offline login is later checked against.
                Assert.Equal(LoginResultType.Success, first.Login("lisi", "lisi2024"));
            }

            _data.Restart();
            RecordingLoginView view = new RecordingLoginView();
            using (new LoginViewPresenter(view))
            {
                // Raising ChangeLoginMode with true switches to offline mode; the view then shows
                // the user who last logged in on this machine.
                view.Raise(LoginUICommandType.ChangeLoginMode, true);
                Assert.Equal("lisi", view.CurrentUser.UserName);
                // Offline, a user who is absent from the local cache is refused with OtherFail and
                // an explanatory message, whatever password is given.
                Assert.Equal(LoginResultType.OtherFail, view.Login("zhangsan", ""));
                Assert.Equal("该用户没有在本机登录过，不能离线登录", view.ResultMessage);
                // A cached user logs in offline with an empty password, so the PwdIsEmpty refusal
                // of the online path does not apply here.
                Assert.Equal(LoginResultType.Success, view.Login("lisi", ""));
            }
            // The offline login marks the global model offline and loads the cached user's Id.
            Assert.True(ZenvolixGlobalModel.Instance.IsOffline);
            Assert.Equal("10002", ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id);
        }

        [Fact]
        public void DeletedUserLeavesTheHistory()
        {
            RecordingLoginView first = new RecordingLoginView();
            using (new LoginViewPresenter(first))
            {
                // Results are not checked; the two logins only build a history in which the second
                // user is the newest.
                first.Login("zhangsan", "abc123");
                first.Login("lisi", "lisi2024");
            }

            _data.Restart();
            RecordingLoginView view = new RecordingLoginView();
            using (new LoginViewPresenter(view))
            {
                // The history is listed newest first, so the later login is at index 0.
                Assert.Equal(new[] { "lisi", "zhangsan" }, view.Users.ConvertAll(u => u.UserName).ToArray());
                // Deleting the first entry removes it from view.Users and moves CurrentUser to the
                // one that remains.
                view.Raise(LoginUICommandType.DeleteUser, view.Users[0]);
                Assert.Equal(new[] { "zhangsan" }, view.Users.ConvertAll(u => u.UserName).ToArray());
                Assert.Equal("zhangsan", view.CurrentUser.UserName);
            }
            _data.Restart();
            // After another Restart the cache holds a single entry, so the deletion was written to
            // disk and not only removed from the list on screen.
            Assert.Single(UserCacheModel.Instance.UserCacheEntities);
        }

        [Fact]
        public void ProxyIsSavedAndABadPortRefused()
        {
            RecordingLoginView view = new RecordingLoginView();
            // The proxy form is built straight from the view; no presenter is attached in these
            // proxy tests.
            using (MM_ProxyForm form = new MM_ProxyForm(view))
            {
                form.Show();
                // Index 1 is the choice that is saved as WebProxyType.Manual, as the final assert
                // shows.
                UiTestHelper.Field<ComboBox>(form, "cbxProxy").SelectedIndex = 1;
                UiTestHelper.Field<TextBoxMask>(form, "tbxServerAdd").SetText("myproxy.com");
                // 70000 is above 65535, the largest TCP port number, so OK must be refused and the
                // error label shown.
                UiTestHelper.Field<TextBoxMask>(form, "tbxPort").SetText("70000");
                UiTestHelper.Field<TextBoxMask>(form, "tbxAccount").SetText("user1");
                UiTestHelper.Field<TextBoxMask>(form, "tbxPassword").SetText("secret");
                UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK"));
                Assert.Equal("请输入有效端口号", UiTestHelper.Field<Label>(form, "_lblError").Text);
                // Nothing was written: Load still reports None, the value for a proxy never saved,
                // which differs from the NoProxy that an explicit save records.
                Assert.Equal(WebProxyType.None, WebProxyModel.Load().WebProxyType);

                UiTestHelper.Field<TextBoxMask>(form, "tbxPort").SetText("8080");
                // A successful save is confirmed with an MMMsgBox; its handler is registered
                // before the click so it is in place when the box opens.
                UiTestHelper.WhenOpen<MMMsgBox>(box => UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")));
                UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK"));
            }
            WebProxyModel saved = WebProxyModel.Load();
            Assert.Equal(WebProxyType.Manual, saved.WebProxyType);
            // The corrected port is what got saved, and the account and password typed before the
            // refused attempt were kept.
            Assert.Equal("myproxy.com:8080:user1:secret", saved.Server + ":" + saved.Port + ":" + saved.UserName + ":" + saved.Password);
        }

        [Fact]
        public void ProxyHostNameWithSeveralLabelsIsSaved()
        {
            RecordingLoginView view = new RecordingLoginView();
            using (MM_ProxyForm form = new MM_ProxyForm(view))
            {
                form.Show();
                UiTestHelper.Field<ComboBox>(form, "cbxProxy").SelectedIndex = 1;
                // A host name with four dot-separated labels must pass validation just as the
                // two-label name above does.
                UiTestHelper.Field<TextBoxMask>(form, "tbxServerAdd").SetText("proxy.corp.example.com");
                UiTestHelper.Field<TextBoxMask>(form, "tbxPort").SetText("8080");
                UiTestHelper.WhenOpen<MMMsgBox>(box => UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")));
                UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK"));
                // The error label field is still null here, so the form only creates it when
                // validation fails; null means no error was ever shown.
                Assert.Null(UiTestHelper.Field<Label>(form, "_lblError"));
            }
            WebProxyModel saved = WebProxyModel.Load();
            Assert.Equal(WebProxyType.Manual, saved.WebProxyType);
            Assert.Equal("proxy.corp.example.com:8080", saved.Server + ":" + saved.Port);
        }

        [Fact]
        public void NeverSetProxyOpensOnNoProxyAndOkSavesIt()
        {
            RecordingLoginView view = new RecordingLoginView();
            using (MM_ProxyForm form = new MM_ProxyForm(view))
            {
                form.Show();
                // With no WebProxy.xml in the fresh data folder, the combo box opens on index 0.
                Assert.Equal(0, UiTestHelper.Field<ComboBox>(form, "cbxProxy").SelectedIndex);
                UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK"));
            }
            // Pressing OK without any change still writes WebProxy.xml, so Load then returns
            // NoProxy rather than the None of an unsaved proxy.
            Assert.True(File.Exists(XmlFileStore.ConfigPath("WebProxy.xml")));
            Assert.Equal(WebProxyType.NoProxy, WebProxyModel.Load().WebProxyType);
        }

        [Fact]
        public void RetrievedPasswordIsSetWithTheSmsCode()
        {
            RecordingLoginView view = new RecordingLoginView();
            // The presenter is created first so that view.Provinces is filled before the form
            // takes it.
            using (new LoginViewPresenter(view))
            using (ReGetPassword form = new ReGetPassword(view.Provinces, new List<ProvinceCityCodeEntity>(), 0, -1, "zhangsan"))
            {
                form.Show();
                // The picture captcha's text is read from the form's private _bmpVerifyEntity and
                // typed upper-cased, so the form must accept it regardless of case.
                string captcha = UiTestHelper.Field<Zalsato.FrameworkBase.Utility.BmpVerifyEntity>(form, "_bmpVerifyEntity").VerifyNum;
                UiTestHelper.Field<TextBoxMask>(form, "tbxBmpVerify").SetText(captcha.ToUpper());
                Control getSms = UiTestHelper.Field<Control>(form, "btnGetSMS");
                // Sending the SMS is asynchronous: ErrorLabel exists only once the answer is back,
                // so the test pumps until the field is non-null.
                UiTestHelper.Click(getSms);
                Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Label>(form, "ErrorLabel") != null));
                Assert.Equal("验证码已发送到您的手机", UiTestHelper.Field<Label>(form, "ErrorLabel").Text);
                // The send button stays disabled after a send, so a second code cannot be
                // requested at once.
                Assert.False(getSms.Enabled);

                // Picks a code that is sure to differ from the one sent: if the last code is
                // 000000 the test types 111111, otherwise 000000.
                UiTestHelper.Field<TextBoxMask>(form, "tmSMSVerify").SetText("000000" == _data.LastSmsCode() ? "111111" : "000000");
                UiTestHelper.Field<TextBoxMask>(form, "tmSetPwd").SetText("newpass9");
                UiTestHelper.Field<TextBoxMask>(form, "tmSetPwd2").SetText("newpass9");
                // The captcha is read again rather than reused, so this step holds whether or not
                // the form renewed the picture after the SMS request.
                captcha = UiTestHelper.Field<Zalsato.FrameworkBase.Utility.BmpVerifyEntity>(form, "_bmpVerifyEntity").VerifyNum;
                UiTestHelper.Field<TextBoxMask>(form, "tbxBmpVerify").SetText(captcha);
                // The current label is kept because the form answers with a new label object;
                // waiting for the reference to change, not the text, detects the reply.
                Label sent = UiTestHelper.Field<Label>(form, "ErrorLabel");
                UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK"));
                Assert.True(UiTestHelper.PumpUntil(() => UiTestHelper.Field<Label>(form, "ErrorLabel") != sent));
                // A wrong SMS code is refused even though the captcha and both new passwords are
                // right, and the password stays unchanged, as the later logins show.
                Assert.Equal("验证码错误，请重新输入", UiTestHelper.Field<Label>(form, "ErrorLabel").Text);

                // _data.LastSmsCode() returns the code that was actually sent, so this attempt has
                // every part right.
                UiTestHelper.Field<TextBoxMask>(form, "tmSMSVerify").SetText(_data.LastSmsCode());
                captcha = UiTestHelper.Field<Zalsato.FrameworkBase.Utility.BmpVerifyEntity>(form, "_bmpVerifyEntity").VerifyNum;
                UiTestHelper.Field<TextBoxMask>(form, "tbxBmpVerify").SetText(captcha);
                UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnOK"));
                // On success the form closes itself; being either disposed or hidden counts.
                Assert.True(UiTestHelper.PumpUntil(() => form.IsDisposed || !form.Visible));

                // The old password now fails and the new one works, showing that the change
                // reached the account store.
                Assert.Equal(LoginResultType.OtherFail, view.Login("zhangsan", "abc123"));
                Assert.Equal(LoginResultType.Success, view.Login("zhangsan", "newpass9"));
            }
        }

        [Fact]
        public void ChangedPasswordNeedsTheOldOne()
        {
            RecordingLoginView view = new RecordingLoginView();
            using (new LoginViewPresenter(view))
            using (UpdatePassword form = new UpdatePassword(view.Provinces, null, 0, 0, "lisi"))
            {
                form.Show();
                UiTestHelper.Field<TextBoxMask>(form, "tmOldPassword").SetText("wrong123");
                // 123456 is rejected by the form itself at once: lblState shows the message
                // without any pumping, before the wrong old password has any effect.
                UiTestHelper.Field<TextBoxMask>(form, "tmNewPassword").SetText("123456");
                UiTestHelper.Field<TextBoxMask>(form, "tmNewPassword2").SetText("123456");
                Control ok = UiTestHelper.Field<Control>(form, "btnOK");
                Label state = UiTestHelper.Field<Label>(form, "lblState");
                UiTestHelper.Click(ok);
                Assert.Equal("密码须同时包含字母和数字", state.Text);

                UiTestHelper.Field<TextBoxMask>(form, "tmNewPassword").SetText("changed7");
                UiTestHelper.Field<TextBoxMask>(form, "tmNewPassword2").SetText("changed7");
                UiTestHelper.Click(ok);
                // With an acceptable new password the request goes out and the failure for the
                // wrong old password comes back later, so the test pumps before reading lblState.
                Assert.True(UiTestHelper.PumpUntil(() => state.Text != ""));
                Assert.Equal("修改失败", state.Text);

                UiTestHelper.Field<TextBoxMask>(form, "tmOldPassword").SetText("lisi2024");
                // The success message box is answered by a handler set up before the click that
                // leads to it.
                UiTestHelper.WhenOpen<MMMsgBox>(box => UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")));
                UiTestHelper.Click(ok);
                Assert.True(UiTestHelper.PumpUntil(() => form.IsDisposed || !form.Visible));

                // The new password logs the user in through the presenter, which is still open.
                Assert.Equal(LoginResultType.Success, view.Login("lisi", "changed7"));
            }
        }

        [Fact]
        public void UserPickedFromTheHistoryLogsInWithTheRememberChoiceTheBoxShows()
        {
            RecordingLoginView first = new RecordingLoginView();
            using (new LoginViewPresenter(first))
            {
                // Save-password is on for the first account's login and off for the second, so the
                // checkbox's last state differs from what the first account chose.
                first.Raise(LoginUICommandType.ChangeSavePassWord, true);
                first.Login("zhangsan", "abc123");
                first.Raise(LoginUICommandType.ChangeSavePassWord, false);
                first.Login("lisi", "lisi2024");
            }

            _data.Restart();
            // Here the real MM_LoginForm is the view, so the history list and the checkboxes are
            // the form's own controls.
            using (MM_LoginForm form = new MM_LoginForm())
            using (new LoginViewPresenter(form))
            {
                form.Show();
                UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnUserHistory"));
                // Newest first: lisi, then zhangsan.
                Control zhangsan = UiTestHelper.Field<Control>(UiTestHelper.Field<Control>(form, "userNameHistory"), "panelUserName").Controls[1];
                // Clicking the entry's name label selects that user in the login form.
                UiTestHelper.Click(UiTestHelper.Field<Control>(zhangsan, "_lblName"));
                // The box shows the picked user's saved choice, on, rather than the off state left
                // by the newest login.
                Assert.True(UiTestHelper.Field<CheckBoxEx>(form, "chkSavePwd").Checked);
                // The login runs asynchronously and ends the dialog with DialogResult.OK once it
                // succeeds.
                UiTestHelper.Click(UiTestHelper.Field<Control>(form, "btnLogin"));
                Assert.True(UiTestHelper.PumpUntil(() => form.DialogResult == DialogResult.OK));
            }
            _data.Restart();
            // After a restart the save-password choice is still stored for this account, so
            // logging in from the history kept it.
            Assert.True(UserCacheModel.Instance.UserCacheEntities.Find(u => u.UserName == "zhangsan").IsSavePwd);
        }
    }
}

namespace ZenvolixTests
{
    /// <summary>
    /// The exception report opened from the connect window.
    /// </summary>
    public class ExceptionReportTests : IDisposable
    {
        /// <summary>
        /// A fresh data folder for each test, removed in Dispose.
        /// </summary>
        private readonly ProgramDataFolder _data = new ProgramDataFolder();

        public void Dispose()
        {
            _data.Dispose();
        }

        [Fact]
        public void ReportGoesToTheServiceWithTheLog()
        {
            // A debug line logged before the window opens; finding it in the stored report shows
            // that the report carries the log.
            Zalsato.FrameworkBase.ZalsatoGlobalModel.Instance.Logger.WriteDebugLog("before the report");
            using (MM_ConnectForm connectForm = new MM_ConnectForm())
            {
                UiTestHelper.Click(UiTestHelper.Field<Control>(connectForm, "btnExceptionUpload"));
                // The report window is the one the connect form keeps in its private field form,
                // opened by the click above.
                MM_ExceptionForm report = UiTestHelper.Field<MM_ExceptionForm>(connectForm, "form");
                Assert.True(report.Visible);
                UiTestHelper.Field<TextBox>(report, "tbxDescription").Text = "连接后闪退";
                UiTestHelper.WhenOpen<MMMsgBox>(box => UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK")));
                // PerformClick runs the send handler as a user click would; the confirmation box
                // handler was registered just before.
                UiTestHelper.Field<Button>(report, "btnSend").PerformClick();
                // Sending is asynchronous and hides the report window once done.
                Assert.True(UiTestHelper.PumpUntil(() => !report.Visible));
            }
            // Received reports are stored as files under Exceptions in MMZebraWS.DataFolder; the
            // first file must hold both the typed description and the logged line.
            string[] reports = System.IO.Directory.GetFiles(System.IO.Path.Combine(MMZebraWS.DataFolder, "Exceptions"));
            string text = System.IO.File.ReadAllText(reports[0]);
            Assert.Contains("连接后闪退", text);
            Assert.Contains("before the report", text);
        }
    }
}
