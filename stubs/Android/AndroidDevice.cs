// Stand-in for the Android phone reached through the debug bridge (a device, not rebuilt here):
// a plain virtual phone kept in a folder. Its files are read and changed in place, so what the
// program does to the phone shows in the folder. device.xml describes the phone, apps.xml lists
// its apps; other files (music, contacts, SMS, pictures) can be added beside them.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Zalsato.Android
{
    /// <summary>
    /// A phone on the debug bridge.
    /// </summary>
    public partial interface IAndroidDevice
    {
        /// <summary>
        /// The phone's serial number.
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// The installed apps.
        /// </summary>
        List<AndroidPackageInfo> GetPackages();

        /// <summary>
        /// What the phone tells about itself: model, brand, IMEI, battery, storage.
        /// </summary>
        AndroidDeviceInfo GetDeviceInfo();
    }

    /// <summary>
    /// An installed app as the phone reports it.
    /// </summary>
    public class AndroidPackageInfo
    {
        public string PackageName { get; set; }
        public string AppName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        /// <summary>Size in bytes.</summary>
        public long Size { get; set; }
        public bool InstalledOnSD { get; set; }

        /// <summary>
        /// Reads an &lt;apps&gt; element (&lt;app package= name= versionName= versionCode= size= sd= /&gt;).
        /// </summary>
        public static List<AndroidPackageInfo> FromXml(XElement apps)
        {
            List<AndroidPackageInfo> packages = new List<AndroidPackageInfo>();
            foreach (XElement app in apps.Elements("app"))
            {
                packages.Add(new AndroidPackageInfo
                {
                    PackageName = (string)app.Attribute("package"),
                    AppName = (string)app.Attribute("name"),
                    VersionName = (string)app.Attribute("versionName"),
                    VersionCode = (int?)app.Attribute("versionCode") ?? 0,
                    Size = (long?)app.Attribute("size") ?? 0,
                    InstalledOnSD = (bool?)app.Attribute("sd") ?? false
                });
            }
            return packages;
        }
    }

    /// <summary>
    /// What a phone tells about itself.
    /// </summary>
    public class AndroidDeviceInfo
    {
        /// <summary>The model name.</summary>
        public string Model { get; set; }
        /// <summary>The brand.</summary>
        public string Brand { get; set; }
        /// <summary>The IMEI; empty when the phone does not tell it.</summary>
        public string IMEI { get; set; }
        /// <summary>Battery level in percent.</summary>
        public int Battery { get; set; }
        /// <summary>Phone memory in bytes.</summary>
        public long MemoryTotal { get; set; }
        /// <summary>Free phone memory in bytes.</summary>
        public long MemoryFree { get; set; }
        /// <summary>SD card in bytes (0 without a card).</summary>
        public long SDTotal { get; set; }
        /// <summary>Free SD card space in bytes.</summary>
        public long SDFree { get; set; }

        /// <summary>
        /// Reads a &lt;device model= brand= imei= battery= memoryTotal= memoryFree= sdTotal= sdFree= /&gt; element.
        /// </summary>
        public static AndroidDeviceInfo FromXml(XElement device)
        {
            return new AndroidDeviceInfo
            {
                Model = (string)device.Attribute("model"),
                Brand = (string)device.Attribute("brand"),
                IMEI = (string)device.Attribute("imei"),
                Battery = (int?)device.Attribute("battery") ?? 0,
                MemoryTotal = (long?)device.Attribute("memoryTotal") ?? 0,
                MemoryFree = (long?)device.Attribute("memoryFree") ?? 0,
                SDTotal = (long?)device.Attribute("sdTotal") ?? 0,
                SDFree = (long?)device.Attribute("sdFree") ?? 0
            };
        }
    }

    /// <summary>
    /// A virtual phone: the folder's name is the serial number; device.xml describes the phone
    /// (see <see cref="AndroidDeviceInfo.FromXml"/>; authorize="refuse" makes it refuse the PC's
    /// debugging authorisation, driver="fail" makes its driver install fail); apps.xml lists the
    /// installed apps.
    /// </summary>
    public partial class VirtualAndroidDevice : IAndroidDevice
    {
        public VirtualAndroidDevice(string folder)
        {
            this.Folder = folder;
        }

        /// <summary>
        /// The phone's folder.
        /// </summary>
        public string Folder { get; private set; }

        public string SerialNumber
        {
            get { return Path.GetFileName(this.Folder); }
        }

        /// <summary>
        /// The phone refuses the PC's debugging authorisation.
        /// </summary>
        public bool RefusesAuthorisation
        {
            get { return (string)this.ReadFile("device.xml", "device").Attribute("authorize") == "refuse"; }
        }

        /// <summary>
        /// The phone's driver fails to install.
        /// </summary>
        public bool DriverInstallFails
        {
            get { return (string)this.ReadFile("device.xml", "device").Attribute("driver") == "fail"; }
        }

        public List<AndroidPackageInfo> GetPackages()
        {
            return AndroidPackageInfo.FromXml(this.ReadFile("apps.xml", "apps"));
        }

        /// <summary>
        /// Reads device.xml.
        /// </summary>
        public AndroidDeviceInfo GetDeviceInfo()
        {
            return AndroidDeviceInfo.FromXml(this.ReadFile("device.xml", "device"));
        }

        /// <summary>
        /// The root element of one of the phone's files, an empty element when the file is missing.
        /// </summary>
        public XElement ReadFile(string fileName, string rootName)
        {
            string path = Path.Combine(this.Folder, fileName);
            lock (ShellLock)
            {
                return File.Exists(path) ? XDocument.Load(path).Root : new XElement(rootName);
            }
        }
    }
}
