// Stand-in for the USB device list that Windows reports (WM_DEVICECHANGE, SetupAPI): a virtual
// phone folder is one USB device.
namespace Zalsato.Hardware
{
    /// <summary>
    /// A device on the USB bus.
    /// </summary>
    public interface IUsbDevice
    {
        /// <summary>
        /// The device's instance id.
        /// </summary>
        string DeviceId { get; }

        /// <summary>
        /// The serial number the device reports.
        /// </summary>
        string SerialNumber { get; }
    }

    /// <summary>
    /// The USB side of a virtual phone.
    /// </summary>
    public class VirtualUsbDevice : IUsbDevice
    {
        /// <summary>
        /// The USB device of the phone with this serial number.
        /// </summary>
        public VirtualUsbDevice(string serialNumber)
        {
            this.SerialNumber = serialNumber;
            this.DeviceId = @"USB\VID_18D1&PID_4EE2\" + serialNumber;
        }

        /// <summary>
        /// The device's instance id.
        /// </summary>
        public string DeviceId { get; private set; }

        /// <summary>
        /// The phone's serial number.
        /// </summary>
        public string SerialNumber { get; private set; }
    }
}
