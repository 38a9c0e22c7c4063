// Stand-in for installing apps on the phone and copying files onto it through the debug bridge
// (adb install, adb push), and for reading an APK's package (aapt). A virtual phone's install
// adds the app to its apps.xml (replacing an older version of the same package) and keeps the APK
// as data/app/<package>.apk; a push copies the file under the phone's folder ("/sdcard/Music/a.mp3"
// becomes <folder>/sdcard/Music/a.mp3).
// The stand-in's APK is a zip holding a plain AndroidManifest.xml:
// <manifest package="..." versionCode="..." versionName="..." label="..." />.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Zalsato.Android
{
    /// <summary>
    /// Installing and copying onto a phone.
    /// </summary>
    public partial interface IAndroidDevice
    {
        /// <summary>
        /// Installs the APK (replacing the same package) and returns what was installed.
        /// </summary>
        AndroidPackageInfo InstallPackage(string apkPath);

        /// <summary>
        /// Copies a file onto the phone at remotePath ("/sdcard/...").
        /// </summary>
        void PushFile(string localPath, string remotePath);
    }

    /// <summary>
    /// The package an APK holds.
    /// </summary>
    public static class ApkFile
    {
        /// <summary>
        /// Reads the APK's manifest; fails with InvalidDataException when the file is no APK.
        /// </summary>
        public static AndroidPackageInfo Read(string apkPath)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(apkPath))
                {
                    ZipArchiveEntry entry = zip.GetEntry("AndroidManifest.xml");
                    if (entry == null)
                    {
                        throw new InvalidDataException("No AndroidManifest.xml in " + apkPath);
                    }
                    using (Stream stream = entry.Open())
                    {
                        XElement manifest = XDocument.Load(stream).Root;
                        return new AndroidPackageInfo
                        {
                            PackageName = (string)manifest.Attribute("package"),
                            AppName = (string)manifest.Attribute("label"),
                            VersionName = (string)manifest.Attribute("versionName"),
                            VersionCode = (int?)manifest.Attribute("versionCode") ?? 0,
                            Size = new FileInfo(apkPath).Length
                        };
                    }
                }
            }
            catch (Exception ex) when (!(ex is InvalidDataException) && !(ex is FileNotFoundException))
            {
                throw new InvalidDataException(apkPath + " is no APK: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// An APK of the package: a zip holding its AndroidManifest.xml.
        /// </summary>
        public static byte[] Create(string packageName, string label, string versionName, int versionCode)
        {
            using (MemoryStream apk = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(apk, ZipArchiveMode.Create, true))
                using (Stream manifest = zip.CreateEntry("AndroidManifest.xml").Open())
                {
                    new XDocument(new XElement("manifest",
                        new XAttribute("package", packageName ?? string.Empty),
                        new XAttribute("versionCode", versionCode),
                        new XAttribute("versionName", versionName ?? string.Empty),
                        new XAttribute("label", label ?? string.Empty))).Save(manifest);
                }
                return apk.ToArray();
            }
        }

        /// <summary>
        /// The package as an apps.xml &lt;app&gt; element.
        /// </summary>
        public static XElement ToXml(AndroidPackageInfo package)
        {
            return new XElement("app",
                new XAttribute("package", package.PackageName ?? string.Empty),
                new XAttribute("name", package.AppName ?? string.Empty),
                new XAttribute("versionName", package.VersionName ?? string.Empty),
                new XAttribute("versionCode", package.VersionCode),
                new XAttribute("size", package.Size),
                new XAttribute("sd", package.InstalledOnSD));
        }
    }

    public partial class VirtualAndroidDevice
    {
        /// <summary>
        /// Adds the APK's package to apps.xml, in place of an installed version of it, and keeps
        /// the APK as data/app/&lt;package&gt;.apk.
        /// </summary>
        public AndroidPackageInfo InstallPackage(string apkPath)
        {
            AndroidPackageInfo package = ApkFile.Read(apkPath);
            this.InstallPackage(package, apkPath);
            return package;
        }

        private void InstallPackage(AndroidPackageInfo package, string apkPath)
        {
            this.InstallPackage(package);
            string installed = Path.Combine(Path.Combine(Path.Combine(this.Folder, "data"), "app"), package.PackageName + ".apk");
            Directory.CreateDirectory(Path.GetDirectoryName(installed));
            File.Copy(apkPath, installed, true);
        }
    }
}
