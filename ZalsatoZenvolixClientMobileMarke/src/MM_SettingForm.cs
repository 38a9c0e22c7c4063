/*
 * Edits five application options. The constructor copies them from
 * MMApplicationModel.Instance.ConfigData into check boxes. OK writes them back, saves them, and
 * then adds or removes the current user's Run registry entry to match the start-with-Windows
 * choice. Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.FormBase;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    /// <summary>
    /// 设置：关闭主窗口时最小化到托盘、开机启动、退出确认、卸载确认、安装前输入手机号码
    /// </summary>
    public class MM_SettingForm : DialogFormBase
    {
        /// <summary>
        /// 开机启动的注册表位置（当前用户）
        /// </summary>
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        private readonly CheckBoxEx _chkMinClose = new CheckBoxEx { CheckText = "关闭主面板时最小化到托盘", Location = new Point(30, 50) };
        private readonly CheckBoxEx _chkRunStart = new CheckBoxEx { CheckText = "开机时自动启动", Location = new Point(30, 80) };
        private readonly CheckBoxEx _chkExitPrompt = new CheckBoxEx { CheckText = "退出时提示确认", Location = new Point(30, 110) };
        private readonly CheckBoxEx _chkUninstallPrompt = new CheckBoxEx { CheckText = "卸载应用前提示确认", Location = new Point(30, 140) };
        private readonly CheckBoxEx _chkInputPhone = new CheckBoxEx { CheckText = "安装前输入手机号码", Location = new Point(30, 170) };
        private readonly Button _btnOK = new Button { Text = "确定", Location = new Point(210, 210), Size = new Size(70, 26) };
        private readonly Button _btnCancel = new Button { Text = "取消", Location = new Point(290, 210), Size = new Size(70, 26) };

        /// <summary>
        /// Initializes a new instance of the <see cref="MM_SettingForm"/> class.
        /// </summary>
        public MM_SettingForm()
        {
            TextTitle = "设置";
            Text = "设置";
            ClientSize = new Size(380, 250);
            // The config is read once, so the boxes show the values stored when the form is built.
            MMConfigData config = MMApplicationModel.Instance.ConfigData;
            _chkMinClose.Checked = config.IsMinClose;
            _chkRunStart.Checked = config.RunComputerStart;
            _chkExitPrompt.Checked = config.ExitPrompt;
            _chkUninstallPrompt.Checked = config.UninstallPrompt;
            _chkInputPhone.Checked = config.IsInputPhoneNumber;
            Controls.AddRange(new Control[] { _chkMinClose, _chkRunStart, _chkExitPrompt, _chkUninstallPrompt, _chkInputPhone, _btnOK, _btnCancel });
            _btnOK.Click += btnOK_Click;
            _btnCancel.Click += (sender, args) => Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MMConfigData config = MMApplicationModel.Instance.ConfigData;
            config.IsMinClose = _chkMinClose.Checked;
            config.RunComputerStart = _chkRunStart.Checked;
            config.ExitPrompt = _chkExitPrompt.Checked;
            config.UninstallPrompt = _chkUninstallPrompt.Checked;
            config.IsInputPhoneNumber = _chkInputPhone.Checked;
            // Settings are saved before the registry is touched, so if a registry call throws, the
            // new values are already stored and the form neither sets OK nor closes.
            config.SaveSettings();
            if (config.RunComputerStart)
            {
                // The else branch removes this same entry name, so unchecking undoes checking only
                // while the two names match.
                SetSelfStarting("MobileMarketStart");
            }
            else
            {
                // CreateSubKey opens the key or creates it, and DeleteValue with false does not
                // throw when the entry is missing, so unchecking with no entry changes nothing.
                using (RegistryKey run = Registry.CurrentUser.CreateSubKey(RunKey))
                {
                    run.DeleteValue("MobileMarketStart", false);
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 开机时启动本程序：在当前用户的启动项中写入本程序
        /// </summary>
        /// <param name="name">启动项的名称</param>
        public static void SetSelfStarting(string name)
        {
            // Writes under HKEY_CURRENT_USER, so only the current Windows user is affected, and an
            // existing value with this name is replaced.
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                // The path is quoted so a path containing spaces is read as one program when the
                // entry runs.
                run.SetValue(name, "\"" + Application.ExecutablePath + "\"");
            }
        }
    }
}
