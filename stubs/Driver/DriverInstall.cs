// Stand-in for the Windows driver installer's reports: the virtual phones' drivers "install"
// at once, or fail when the phone's device.xml says driver="fail".
using System;

namespace Zalsato.Driver
{
    /// <summary>
    /// A driver install's progress.
    /// </summary>
    public enum EnumDriverInstallStatus
    {
        /// <summary>Installing.</summary>
        Installing,
        /// <summary>Installed.</summary>
        Installed,
        /// <summary>Succeeded.</summary>
        Success,
        /// <summary>Failed.</summary>
        Failure
    }

    /// <summary>
    /// A driver install's progress and the device it is for.
    /// </summary>
    public class DriverInstallEventArgs : EventArgs
    {
        /// <summary>
        /// The progress for a device.
        /// </summary>
        public DriverInstallEventArgs(EnumDriverInstallStatus installStatus, object info)
        {
            this.InstallStatus = installStatus;
            this.Info = info;
        }

        /// <summary>
        /// The progress.
        /// </summary>
        public EnumDriverInstallStatus InstallStatus { get; private set; }

        /// <summary>
        /// The device (its serial number).
        /// </summary>
        public object Info { get; private set; }
    }

    /// <summary>
    /// A driver install's progress changed.
    /// </summary>
    public delegate void DriverInstallEventHanlder(object sender, DriverInstallEventArgs e);
}
