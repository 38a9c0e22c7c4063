using System;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUIExe
{
    /// <summary>
    /// The start of the main program.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The program's entry point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
