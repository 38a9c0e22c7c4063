// Stand-in for the Android phone reached through the debug bridge (a device, not rebuilt here):
// a plain virtual phone kept in a folder. Its files are read and changed in place, so what the
// program does to the phone shows in the folder.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Zalsato.Android
{
    /// <summary>
    /// A phone on the debug bridge.
    /// </summary>
    public interface IAndroidDevice
    {
        /// <summary>
        /// The phone's serial number.
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// The installed apps.
        /// </summary>
        List<AndroidPackageInfo> GetPackages();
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
    }

    /// <summary>
    /// A virtual phone: the folder's name is the serial number; apps.xml lists the installed
    /// apps (&lt;app package= name= versionName= versionCode= size= sd= /&gt;).
    /// </summary>
    public class VirtualAndroidDevice : IAndroidDevice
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

        public List<AndroidPackageInfo> GetPackages()
        {
            List<AndroidPackageInfo> packages = new List<AndroidPackageInfo>();
            string path = Path.Combine(this.Folder, "apps.xml");
            if (!File.Exists(path))
            {
                return packages;
            }
            foreach (XElement app in XDocument.Load(path).Root.Elements("app"))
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
}
