// Stand-in for the debug bridge (adb) and the USB and driver layer under it (WM_DEVICECHANGE,
// the Windows driver installer). The phones are the folders under WorkFolder, which is copied
// from PhonesFolder on first use so that runs never change the tracked phones; a folder added
// there plugs a phone in, a folder removed plugs it out. A plugged phone arrives on USB, gets its
// driver, then joins the bridge. While a program named ConflictProcessName runs, it holds the
// bridge: the phones leave it and wait until that program is gone.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Zalsato.Android.Adb;
using Zalsato.Driver;
using Zalsato.FrameworkBase;
using Zalsato.Hardware;

namespace Zalsato.Android.Adb
{
    /// <summary>
    /// Who listens on the debug bridge's port.
    /// </summary>
    public enum AdbPortListenStatus
    {
        /// <summary>Not looked at yet.</summary>
        Unknown,
        /// <summary>Our bridge listens.</summary>
        Listening,
        /// <summary>Another program holds the port.</summary>
        Conflict
    }
}

namespace Zalsato.Android
{
    /// <summary>
    /// Watches the phones: USB arrival and removal, driver install, the debug bridge. Events are
    /// raised on the watching thread.
    /// </summary>
    public class AndroidManager
    {
        private const int PollMilliseconds = 200;
        private static readonly AndroidManager _instance = new AndroidManager();
        private Watch _watch;

        static AndroidManager()
        {
            PhonesFolder = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs"), "phones");
            WorkFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Phones");
        }

        /// <summary>
        /// The only instance.
        /// </summary>
        public static AndroidManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The phones to start from, one folder each (default: stubs/phones beside the program).
        /// </summary>
        public static string PhonesFolder { get; set; }

        /// <summary>
        /// The folder whose phones are plugged in (default: Phones beside the program); when it
        /// does not exist, monitoring copies PhonesFolder there first.
        /// </summary>
        public static string WorkFolder { get; set; }

        /// <summary>
        /// The process name of a program that holds the debug bridge while it runs; null for none.
        /// </summary>
        public static string ConflictProcessName { get; set; }

        /// <summary>
        /// Who listens on the bridge's port.
        /// </summary>
        public AdbPortListenStatus AdbPortListenStatus
        {
            get { Watch watch = _watch; return watch == null ? AdbPortListenStatus.Unknown : watch.Status; }
        }

        /// <summary>
        /// The process name of the program holding the bridge; null while it is free.
        /// </summary>
        public string ConflictProcess
        {
            get { Watch watch = _watch; return watch == null ? null : watch.Holder; }
        }

        /// <summary>
        /// A USB device arrived or left.
        /// </summary>
        public event ListElementChangedEventHandler<IUsbDevice> UsbDeviceChanged;

        /// <summary>
        /// A phone's driver install progressed.
        /// </summary>
        public event DriverInstallEventHanlder DriverInstallStatusChanged;

        /// <summary>
        /// A USB phone with its driver installed arrived or left.
        /// </summary>
        public event ListElementChangedEventHandler<IUsbDevice> AndroidUsbDeviceChanged;

        /// <summary>
        /// The bridge's port changed hands.
        /// </summary>
        public event ValueChangedEventHandler<AdbPortListenStatus> AdbPortListenStatusChanged;

        /// <summary>
        /// A phone joined or left the bridge.
        /// </summary>
        public event ListElementChangedEventHandler<IAndroidDevice> AndroidDeviceChanged;

        /// <summary>
        /// A phone that refuses the PC's debugging authorisation joined or left the bridge.
        /// </summary>
        public event ListElementChangedEventHandler<IAndroidDevice> UnauthorizedDeviceChanged;

        /// <summary>
        /// The phones on the bridge.
        /// </summary>
        public List<IAndroidDevice> GetDevices()
        {
            List<IAndroidDevice> devices = new List<IAndroidDevice>();
            foreach (Phone phone in Phones(_watch))
            {
                if (phone.State == PhoneState.Online)
                {
                    devices.Add(phone.Device);
                }
            }
            return devices;
        }

        /// <summary>
        /// The phones on USB.
        /// </summary>
        public List<IUsbDevice> GetUsbDevices()
        {
            return Phones(_watch).ConvertAll<IUsbDevice>(phone => phone.Usb);
        }

        /// <summary>
        /// Starts watching; the phones present are plugged in. The window handle is the one the
        /// device notifications would go to.
        /// </summary>
        public void StartMonitor(IntPtr handle)
        {
            lock (this)
            {
                if (_watch != null)
                {
                    return;
                }
                if (!Directory.Exists(WorkFolder))
                {
                    CopyFolder(PhonesFolder, WorkFolder);
                }
                _watch = new Watch();
                Thread thread = new Thread(this.Run) { IsBackground = true, Name = "AndroidManager" };
                thread.Start(_watch);
            }
        }

        /// <summary>
        /// Stops watching and forgets the phones; does not wait for the watching thread.
        /// </summary>
        public void StopMonitor(IntPtr handle)
        {
            lock (this)
            {
                if (_watch == null)
                {
                    return;
                }
                _watch.Stopped = true;
                _watch.Wake.Set();
                _watch = null;
            }
        }

        /// <summary>
        /// Looks at the phones now instead of at the next poll.
        /// </summary>
        public void Rescan()
        {
            Watch watch = _watch;
            if (watch != null)
            {
                watch.Wake.Set();
            }
        }

        private void Run(object state)
        {
            Watch watch = (Watch)state;
            while (!watch.Stopped)
            {
                try
                {
                    this.Scan(watch);
                }
                catch (Exception ex)
                {
                    ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                }
                watch.Wake.WaitOne(PollMilliseconds);
            }
        }

        private void Scan(Watch watch)
        {
            string holder = FindHolder();
            AdbPortListenStatus status = holder == null ? AdbPortListenStatus.Listening : AdbPortListenStatus.Conflict;
            if (status != watch.Status)
            {
                AdbPortListenStatus old = watch.Status;
                watch.Status = status;
                watch.Holder = holder;
                if (status == AdbPortListenStatus.Conflict)
                {
                    Phones(watch).ForEach(this.Leave);
                }
                if (AdbPortListenStatusChanged != null)
                    AdbPortListenStatusChanged(this, new ValueChangedEventArgs<AdbPortListenStatus>(old, status));
            }
            string[] folders = Directory.Exists(WorkFolder) ? Directory.GetDirectories(WorkFolder) : new string[0];
            foreach (Phone phone in Phones(watch))
            {
                if (Array.IndexOf(folders, phone.Device.Folder) < 0)
                {
                    this.Unplug(watch, phone);
                }
            }
            foreach (string folder in folders)
            {
                if (!watch.Stopped && !watch.Phones.ContainsKey(folder))
                {
                    this.Plug(watch, folder);
                }
            }
            foreach (Phone phone in Phones(watch))
            {
                if (watch.Status == AdbPortListenStatus.Listening && phone.State == PhoneState.Waiting)
                {
                    this.Join(phone);
                }
            }
        }

        private void Plug(Watch watch, string folder)
        {
            Phone phone = new Phone { Device = new VirtualAndroidDevice(folder), Usb = new VirtualUsbDevice(Path.GetFileName(folder)) };
            lock (watch.Phones)
            {
                watch.Phones[folder] = phone;
            }
            Raise(UsbDeviceChanged, EnumChangeType.Add, phone.Usb);
            this.RaiseDriver(EnumDriverInstallStatus.Installing, phone);
            if (phone.Device.DriverInstallFails)
            {
                this.RaiseDriver(EnumDriverInstallStatus.Failure, phone);
                return;
            }
            this.RaiseDriver(EnumDriverInstallStatus.Installed, phone);
            phone.State = PhoneState.Waiting;
            Raise(AndroidUsbDeviceChanged, EnumChangeType.Add, phone.Usb);
        }

        private void Join(Phone phone)
        {
            if (phone.Device.RefusesAuthorisation)
            {
                phone.State = PhoneState.Unauthorized;
                Raise(UnauthorizedDeviceChanged, EnumChangeType.Add, phone.Device);
                return;
            }
            phone.State = PhoneState.Online;
            Raise(AndroidDeviceChanged, EnumChangeType.Add, phone.Device);
        }

        private void Leave(Phone phone)
        {
            PhoneState state = phone.State;
            if (state == PhoneState.Online || state == PhoneState.Unauthorized)
            {
                phone.State = PhoneState.Waiting;
                Raise(state == PhoneState.Online ? AndroidDeviceChanged : UnauthorizedDeviceChanged, EnumChangeType.Remove, phone.Device);
            }
        }

        private void Unplug(Watch watch, Phone phone)
        {
            this.Leave(phone);
            if (phone.State == PhoneState.Waiting)
            {
                Raise(AndroidUsbDeviceChanged, EnumChangeType.Remove, phone.Usb);
            }
            lock (watch.Phones)
            {
                watch.Phones.Remove(phone.Device.Folder);
            }
            Raise(UsbDeviceChanged, EnumChangeType.Remove, phone.Usb);
        }

        private void RaiseDriver(EnumDriverInstallStatus status, Phone phone)
        {
            if (DriverInstallStatusChanged != null)
                DriverInstallStatusChanged(this, new DriverInstallEventArgs(status, phone.Device.SerialNumber));
        }

        private void Raise<T>(ListElementChangedEventHandler<T> handler, EnumChangeType changeType, T element)
        {
            if (handler != null)
                handler(this, new ListElementChangedEventArgs<T>(changeType, element));
        }

        /// <summary>
        /// The name of the conflicting program when one runs.
        /// </summary>
        private static string FindHolder()
        {
            string name = ConflictProcessName;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            foreach (Process process in Process.GetProcessesByName(name))
            {
                if (!process.HasExited)
                {
                    return name;
                }
            }
            return null;
        }

        private static List<Phone> Phones(Watch watch)
        {
            if (watch == null)
            {
                return new List<Phone>();
            }
            lock (watch.Phones)
            {
                return new List<Phone>(watch.Phones.Values);
            }
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            if (!Directory.Exists(from))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string folder in Directory.GetDirectories(from))
            {
                CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
            }
        }

        private enum PhoneState
        {
            Plugged,
            Waiting,
            Online,
            Unauthorized
        }

        private class Phone
        {
            public VirtualAndroidDevice Device;
            public VirtualUsbDevice Usb;
            public PhoneState State;
        }

        /// <summary>
        /// One run of the watching thread and the phones it knows.
        /// </summary>
        private class Watch
        {
            public volatile bool Stopped;
            public readonly AutoResetEvent Wake = new AutoResetEvent(false);
            public readonly Dictionary<string, Phone> Phones = new Dictionary<string, Phone>();
            public AdbPortListenStatus Status;
            public string Holder;
        }
    }
}
