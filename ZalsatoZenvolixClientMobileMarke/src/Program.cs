using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketNewUI;
using Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUIExe
{
    /// <summary>
    /// The start of the main program.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The program's entry point: sets up the application models, then shows the login window
        /// and, once logged in, the main window; again after a switch of account. After an upgrade
        /// was chosen, the patch-upgrade program copies the upgrade over this folder.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            MMApplicationModel.Instance.Init();
            while (ShowLogin())
            {
                MMApplicationModel.Instance.IsReStart = false;
                using (MM_MainForm mainForm = new MM_MainForm())
                {
                    // Started from the message loop, after the window is shown and has subscribed
                    // to the phone events: under Mono, Load runs before the form knows its thread,
                    // and device events raised then would run its handlers on the monitoring thread.
                    mainForm.Load += (sender, args) => mainForm.BeginInvoke(new MethodInvoker(MMMainModel.Instance.Init));
                    Application.Run(mainForm);
                }
                if (MMApplicationModel.Instance.IsUpgrade)
                {
                    StartPatchUpgrade();
                    return;
                }
                if (!MMApplicationModel.Instance.IsReStart)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Starts PatchUpgrade.exe beside this program: the upgrade folder, this folder, and this
        /// program's process name to close.
        /// </summary>
        static void StartPatchUpgrade()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            string arguments = string.Format("\"{0}\" \"{1}\" \"{2}\"", MMApplicationModel.Instance.UpgradeExe, folder,
                Path.GetFileNameWithoutExtension(Application.ExecutablePath));
            Process.Start(new ProcessStartInfo(Path.Combine(folder, "PatchUpgrade.exe"), arguments) { UseShellExecute = false });
        }

        /// <summary>
        /// Shows the login window with its presenter; true when the user logged in.
        /// </summary>
        static bool ShowLogin()
        {
            using (MM_LoginForm loginForm = new MM_LoginForm())
            using (LoginViewPresenter presenter = new LoginViewPresenter(loginForm))
            {
                loginForm.Shown += (sender, args) => presenter.PresenterInit();
                Application.Run(loginForm);
                return loginForm.DialogResult == DialogResult.OK;
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(new ZalsatoException("Program", "System_Error", ZalsatoExceptionLevel.Error, e.Exception));
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog((Exception)e.ExceptionObject);
        }
    }
}
