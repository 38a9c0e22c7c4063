// Stand-in for the market web service's calls that the phone pages make (a server, not rebuilt
// here): the newer versions of installed apps (stubs/data/resources.xml), their package files,
// the toxic-app check (stubs/data/toxic.xml) and the page-view log (StandIn\Zebra\pv.txt).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Zalsato.Android;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    public partial class MMZebraWS
    {
        /// <summary>
        /// The market's newer versions of the given installed packages (with their version codes).
        /// </summary>
        public UpgradeEntity[] MMGetAppUpgrade(string[] packageNames, int[] versionCodes, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                List<UpgradeEntity> upgrades = new List<UpgradeEntity>();
                List<XElement> resources = XDocument.Load(DataFile("resources.xml")).Root.Elements("resource").ToList();
                for (int i = 0; i < packageNames.Length; i++)
                {
                    XElement newest = resources.Where(r => (string)r.Attribute("package") == packageNames[i] && (int)r.Attribute("versionCode") > versionCodes[i])
                        .OrderByDescending(r => (int)r.Attribute("versionCode")).FirstOrDefault();
                    if (newest != null)
                    {
                        upgrades.Add(new UpgradeEntity
                        {
                            PackageName = packageNames[i],
                            ResourceId = (string)newest.Attribute("id"),
                            Version = (string)newest.Attribute("versionName"),
                            VersionCode = (int)newest.Attribute("versionCode"),
                            Size = (long)newest.Attribute("size")
                        });
                    }
                }
                return upgrades.ToArray();
            }
        }

        /// <summary>
        /// The package file of a resource (the stand-in APK: a zip holding its manifest); null when
        /// there is no such resource.
        /// </summary>
        public byte[] MMGetResourceApk(string resourceId, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                XElement resource = XDocument.Load(DataFile("resources.xml")).Root.Elements("resource").FirstOrDefault(r => (string)r.Attribute("id") == resourceId);
                if (resource == null)
                {
                    return null;
                }
                return ApkFile.Create((string)resource.Attribute("package"), (string)resource.Attribute("name"), (string)resource.Attribute("versionName"), (int)resource.Attribute("versionCode"));
            }
        }

        /// <summary>
        /// Whether an app is toxic: its package file's MD5 is listed, or its package is listed
        /// without an MD5.
        /// </summary>
        public bool MMCheckToxicApp(string packageName, string md5, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                return XDocument.Load(DataFile("toxic.xml")).Root.Elements("app").Any(a => a.Attribute("md5") == null
                    ? (string)a.Attribute("package") == packageName
                    : string.Equals((string)a.Attribute("md5"), md5, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Records a page view of a user in StandIn\Zebra\pv.txt.
        /// </summary>
        public bool MMAddPV(string userName, string pvType, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                Directory.CreateDirectory(DataFolder);
                File.AppendAllText(Path.Combine(DataFolder, "pv.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + userName + " " + pvType + Environment.NewLine);
                return true;
            }
        }
    }
}
