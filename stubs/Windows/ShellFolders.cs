// Stand-in for a part of the Windows user profile that the code reads and that Mono's emulated
// registry lacks: the shell folders key (HKCU\Software\Microsoft\Windows\CurrentVersion\Explorer\
// Shell Folders) with the Desktop path. Where the key or value is missing, it is written with the
// desktop folder of this machine; an existing value is left as it is.
using System;
using Microsoft.Win32;

namespace Zalsato.Windows
{
    /// <summary>
    /// The user's shell folders in the registry.
    /// </summary>
    public static class ShellFolders
    {
        /// <summary>
        /// Makes sure the Desktop value exists.
        /// </summary>
        public static void EnsureDesktop()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
            {
                if (key.GetValue("Desktop") == null)
                {
                    key.SetValue("Desktop", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                }
            }
        }
    }
}
