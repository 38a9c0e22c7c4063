// Stand-in for the Caiyun cloud drive's service (a server, not rebuilt here): an in-process
// replacement for the accounts of stubs/data/caiyun.xml. A one-time password it "sends" by SMS is
// written to StandIn\Caiyun\sms.txt; logging in with it gives a token. Each account's drive is
// kept under StandIn\Caiyun\<number> in the program's data folder: disk.xml holds its catalogues
// and files, and every uploaded file is stored there under its content ID, so an upload, a listing
// and a download work on real files. It refuses an address that is not on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun
{
    /// <summary>
    /// The Caiyun cloud drive's service.
    /// </summary>
    public class CaiyunWS
    {
        private const string RootID = "root";
        private static readonly object DataLock = new object();
        private static readonly Dictionary<string, string> SentCodes = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();

        /// <summary>The service address; it must be on this machine.</summary>
        public string Url { get; set; }

        /// <summary>
        /// The folder of the service's data.
        /// </summary>
        public static string DataFolder
        {
            get { return Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "StandIn"), "Caiyun"); }
        }

        /// <summary>
        /// Sends a six-digit one-time password to the number: "0" sent, "1" no cloud drive for it.
        /// </summary>
        public GetDyncPasswdResEntity GetDyncPasswd(string msisdn)
        {
            lock (DataLock)
            {
                this.CheckUrl();
                if (!Accounts().Contains(msisdn))
                {
                    return new GetDyncPasswdResEntity { resultCode = "1", desc = "该号码未开通彩云", msisdn = msisdn };
                }
                string code = new Random().Next(100000, 1000000).ToString();
                SentCodes[msisdn] = code;
                Directory.CreateDirectory(DataFolder);
                File.AppendAllText(Path.Combine(DataFolder, "sms.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msisdn + " " + code + Environment.NewLine);
                return new GetDyncPasswdResEntity { resultCode = "0", desc = "动态密码已发送", msisdn = msisdn };
            }
        }

        /// <summary>
        /// Logs in with the last one-time password sent to the number: "0" with a token, "2" for a
        /// wrong or used password.
        /// </summary>
        public GetThirdResEntity GetThird(string msisdn, string dycpwd)
        {
            lock (DataLock)
            {
                this.CheckUrl();
                string sent;
                if (msisdn == null || !SentCodes.TryGetValue(msisdn, out sent) || sent != dycpwd)
                {
                    return new GetThirdResEntity { resultCode = "2", desc = "动态密码错误", msisdn = msisdn };
                }
                SentCodes.Remove(msisdn);
                string token = Guid.NewGuid().ToString("N");
                Tokens[token] = msisdn;
                return new GetThirdResEntity { resultCode = "0", desc = "登录成功", msisdn = msisdn, token = token };
            }
        }

        /// <summary>
        /// Lists a catalogue (the root when catalogID is empty): its catalogues, then its files,
        /// oldest first. startNumber and endNumber (1-based, inclusive) pick a page; a startNumber
        /// below 1 lists from the first, an endNumber below startNumber to the last. "3" when the
        /// catalogue does not exist.
        /// </summary>
        public GetDiskResEntity GetDisk(string token, string catalogID, int startNumber, int endNumber)
        {
            lock (DataLock)
            {
                XElement disk = this.Disk(token);
                string id = string.IsNullOrEmpty(catalogID) ? RootID : catalogID;
                if (id != RootID && Catalog(disk, id) == null)
                {
                    return new GetDiskResEntity { resultCode = "3", desc = "目录不存在" };
                }
                List<XElement> nodes = disk.Elements("catalog").Where(c => (string)c.Attribute("parent") == id)
                    .Concat(disk.Elements("content").Where(c => (string)c.Attribute("catalog") == id)).ToList();
                int first = Math.Max(startNumber, 1);
                int last = endNumber < first ? nodes.Count : Math.Min(endNumber, nodes.Count);
                List<XElement> page = nodes.Skip(first - 1).Take(Math.Max(last - first + 1, 0)).ToList();
                return new GetDiskResEntity
                {
                    resultCode = "0",
                    nodeCount = nodes.Count,
                    catalogList = page.Where(n => n.Name == "catalog").Select(ToCatalog).ToArray(),
                    contentList = page.Where(n => n.Name == "content").Select(ToContent).ToArray()
                };
            }
        }

        /// <summary>
        /// Creates a catalogue in a catalogue (the root when parentCatalogID is empty).
        /// </summary>
        public CatalogInfoEntity CreateCatalog(string token, string parentCatalogID, string catalogName)
        {
            lock (DataLock)
            {
                XElement disk = this.Disk(token);
                string parent = this.ExistingCatalog(disk, parentCatalogID);
                XElement catalog = new XElement("catalog",
                    new XAttribute("id", Guid.NewGuid().ToString("N")),
                    new XAttribute("name", catalogName),
                    new XAttribute("parent", parent));
                disk.Add(catalog);
                this.SaveDisk(token, disk);
                return ToCatalog(catalog);
            }
        }

        /// <summary>
        /// Uploads a file into a catalogue, replacing the catalogue's file of the same name.
        /// </summary>
        public ContentInfoEntity Upload(string token, string catalogID, string contentName, string localPath)
        {
            lock (DataLock)
            {
                XElement disk = this.Disk(token);
                string catalog = this.ExistingCatalog(disk, catalogID);
                foreach (XElement old in disk.Elements("content").Where(c => (string)c.Attribute("catalog") == catalog && (string)c.Attribute("name") == contentName).ToList())
                {
                    File.Delete(this.ContentFile(token, (string)old.Attribute("id")));
                    old.Remove();
                }
                string id = Guid.NewGuid().ToString("N");
                File.Copy(localPath, this.ContentFile(token, id));
                XElement content = new XElement("content",
                    new XAttribute("id", id),
                    new XAttribute("name", contentName),
                    new XAttribute("catalog", catalog));
                disk.Add(content);
                this.SaveDisk(token, disk);
                return ToContent(content);
            }
        }

        /// <summary>
        /// Downloads a file of the drive to the PC.
        /// </summary>
        public void Download(string token, string contentID, string localPath)
        {
            lock (DataLock)
            {
                XElement disk = this.Disk(token);
                if (!disk.Elements("content").Any(c => (string)c.Attribute("id") == contentID))
                {
                    throw new InvalidOperationException("文件不存在");
                }
                File.Copy(this.ContentFile(token, contentID), localPath, true);
            }
        }

        private static CatalogInfoEntity ToCatalog(XElement catalog)
        {
            return new CatalogInfoEntity
            {
                catalogID = (string)catalog.Attribute("id"),
                catalogName = (string)catalog.Attribute("name"),
                parentCatalogId = (string)catalog.Attribute("parent")
            };
        }

        private static ContentInfoEntity ToContent(XElement content)
        {
            return new ContentInfoEntity
            {
                contentID = (string)content.Attribute("id"),
                contentName = (string)content.Attribute("name"),
                parentCatalogId = (string)content.Attribute("catalog")
            };
        }

        private static XElement Catalog(XElement disk, string id)
        {
            return disk.Elements("catalog").FirstOrDefault(c => (string)c.Attribute("id") == id);
        }

        private string ExistingCatalog(XElement disk, string catalogID)
        {
            string id = string.IsNullOrEmpty(catalogID) ? RootID : catalogID;
            if (id != RootID && Catalog(disk, id) == null)
            {
                throw new InvalidOperationException("目录不存在");
            }
            return id;
        }

        /// <summary>
        /// The account's drive (disk.xml), after checking the address and the token.
        /// </summary>
        private XElement Disk(string token)
        {
            this.CheckUrl();
            if (token == null || !Tokens.ContainsKey(token))
            {
                throw new InvalidOperationException("彩云登录已失效，请重新登录");
            }
            string path = Path.Combine(this.AccountFolder(token), "disk.xml");
            return File.Exists(path) ? XDocument.Load(path).Root : new XElement("disk");
        }

        private void SaveDisk(string token, XElement disk)
        {
            disk.Save(Path.Combine(this.AccountFolder(token), "disk.xml"));
        }

        private string ContentFile(string token, string contentID)
        {
            return Path.Combine(this.AccountFolder(token), contentID);
        }

        private string AccountFolder(string token)
        {
            string folder = Path.Combine(DataFolder, Tokens[token]);
            Directory.CreateDirectory(folder);
            return folder;
        }

        private void CheckUrl()
        {
            Uri uri;
            if (!Uri.TryCreate(this.Url, UriKind.Absolute, out uri) || !uri.IsLoopback)
            {
                throw new WebException("无法连接到彩云 " + this.Url, WebExceptionStatus.ConnectFailure);
            }
        }

        /// <summary>
        /// The numbers with a cloud drive, from the work copy of caiyun.xml (copied from the
        /// shipped stubs\data on first use).
        /// </summary>
        private static List<string> Accounts()
        {
            string path = Path.Combine(DataFolder, "caiyun.xml");
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(DataFolder);
                File.Copy(Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs"), "data"), "caiyun.xml"), path);
            }
            return XDocument.Load(path).Root.Elements("account").Select(a => (string)a.Attribute("msisdn")).ToList();
        }
    }
}
