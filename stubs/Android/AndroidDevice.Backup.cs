// Stand-in for the phone's personal data as the debug bridge reaches it (a device, not rebuilt
// here): a virtual phone keeps its contacts in contacts.xml, its SMS in sms.xml and its files
// (pictures, music, videos, books) under sdcard/ in its folder. Backup reads them; restore and
// one-key moving write them, so what a run does shows in the phone's folder. The phone has an SD
// card when device.xml gives sdTotal above 0, and a file pushed to the card must fit in sdFree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Zalsato.Android
{
    /// <summary>
    /// A contact of the phone's address book.
    /// </summary>
    public class AndroidContact
    {
        /// <summary>The name.</summary>
        public string Name { get; set; }
        /// <summary>The phone number.</summary>
        public string Phone { get; set; }
        /// <summary>The e-mail address; empty when none.</summary>
        public string Email { get; set; }
    }

    /// <summary>
    /// A text message.
    /// </summary>
    public class AndroidSms
    {
        /// <summary>The other side's number.</summary>
        public string Address { get; set; }
        /// <summary>When it was sent or received (yyyy-MM-dd HH:mm:ss).</summary>
        public string Date { get; set; }
        /// <summary>"inbox" or "sent".</summary>
        public string Type { get; set; }
        /// <summary>The text.</summary>
        public string Body { get; set; }
    }

    /// <summary>
    /// The personal data a phone offers to backup and restore.
    /// </summary>
    public interface IAndroidPhoneData
    {
        /// <summary>
        /// The address book.
        /// </summary>
        List<AndroidContact> GetContacts();

        /// <summary>
        /// Adds the contacts the address book does not hold yet (same name and number); returns
        /// how many were added.
        /// </summary>
        int AddContacts(IEnumerable<AndroidContact> contacts);

        /// <summary>
        /// The text messages.
        /// </summary>
        List<AndroidSms> GetSms();

        /// <summary>
        /// Adds the messages the phone does not hold yet (same number, time and text); returns how
        /// many were added.
        /// </summary>
        int AddSms(IEnumerable<AndroidSms> messages);

        /// <summary>
        /// Installs an app, replacing the installed one of the same package.
        /// </summary>
        void InstallPackage(AndroidPackageInfo package);
    }

    /// <summary>
    /// The virtual phone's personal data: contacts.xml (&lt;contact name= phone= email= /&gt;),
    /// sms.xml (&lt;sms address= date= type=&gt;text&lt;/sms&gt;) and the files under sdcard/.
    /// </summary>
    public partial class VirtualAndroidDevice : IAndroidPhoneData
    {
        private const string SdCard = "sdcard";

        public List<AndroidContact> GetContacts()
        {
            return this.ReadFile("contacts.xml", "contacts").Elements("contact").Select(c => new AndroidContact
            {
                Name = (string)c.Attribute("name"),
                Phone = (string)c.Attribute("phone"),
                Email = (string)c.Attribute("email") ?? string.Empty
            }).ToList();
        }

        public int AddContacts(IEnumerable<AndroidContact> contacts)
        {
            List<AndroidContact> present = this.GetContacts();
            List<AndroidContact> added = contacts.Where(c => !present.Any(p => p.Name == c.Name && p.Phone == c.Phone)).ToList();
            this.Append("contacts.xml", "contacts", added.Select(c => new XElement("contact",
                new XAttribute("name", c.Name ?? string.Empty),
                new XAttribute("phone", c.Phone ?? string.Empty),
                new XAttribute("email", c.Email ?? string.Empty))));
            return added.Count;
        }

        public List<AndroidSms> GetSms()
        {
            return this.ReadFile("sms.xml", "smses").Elements("sms").Select(s => new AndroidSms
            {
                Address = (string)s.Attribute("address"),
                Date = (string)s.Attribute("date"),
                Type = (string)s.Attribute("type"),
                Body = s.Value
            }).ToList();
        }

        public int AddSms(IEnumerable<AndroidSms> messages)
        {
            List<AndroidSms> present = this.GetSms();
            List<AndroidSms> added = messages.Where(m => !present.Any(p => p.Address == m.Address && p.Date == m.Date && p.Body == m.Body)).ToList();
            this.Append("sms.xml", "smses", added.Select(m => new XElement("sms",
                new XAttribute("address", m.Address ?? string.Empty),
                new XAttribute("date", m.Date ?? string.Empty),
                new XAttribute("type", m.Type ?? "inbox"),
                m.Body ?? string.Empty)));
            return added.Count;
        }

        /// <summary>
        /// Copies a file of the phone (any path in its folder) to the PC; IOException when it is
        /// not there.
        /// </summary>
        public void PullFile(string remotePath, string localPath)
        {
            string path = this.LocalPath(remotePath);
            if (path == null || !File.Exists(path))
            {
                throw new FileNotFoundException("remote object '" + remotePath + "' does not exist", remotePath);
            }
            File.Copy(path, localPath, true);
        }

        /// <summary>
        /// Copies a file of the PC to the phone, replacing one of the same path. A file for the SD
        /// card (/sdcard/...) needs a card (sdTotal above 0) with room for it (sdFree).
        /// </summary>
        public void PushFile(string localPath, string remotePath)
        {
            string path = this.LocalPath(remotePath);
            if (path == null)
            {
                throw new IOException("remote path '" + remotePath + "' is not valid");
            }
            if (remotePath.TrimStart('/').StartsWith(SdCard + "/", StringComparison.Ordinal))
            {
                AndroidDeviceInfo info = this.GetDeviceInfo();
                if (info.SDTotal <= 0)
                {
                    throw new IOException("The phone has no SD card.");
                }
                if (new FileInfo(localPath).Length > info.SDFree)
                {
                    throw new IOException("The SD card is full.");
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(localPath, path, true);
        }

        public void InstallPackage(AndroidPackageInfo package)
        {
            lock (ShellLock)
            {
                XElement apps = this.ReadFile("apps.xml", "apps");
                apps.Elements("app").Where(a => (string)a.Attribute("package") == package.PackageName).Remove();
                apps.Add(new XElement("app",
                    new XAttribute("package", package.PackageName),
                    new XAttribute("name", package.AppName ?? string.Empty),
                    new XAttribute("versionName", package.VersionName ?? string.Empty),
                    new XAttribute("versionCode", package.VersionCode),
                    new XAttribute("size", package.Size),
                    new XAttribute("sd", package.InstalledOnSD)));
                apps.Save(Path.Combine(this.Folder, "apps.xml"));
            }
        }

        private void Append(string fileName, string rootName, IEnumerable<XElement> elements)
        {
            lock (ShellLock)
            {
                XElement root = this.ReadFile(fileName, rootName);
                root.Add(elements);
                root.Save(Path.Combine(this.Folder, fileName));
            }
        }
    }
}
