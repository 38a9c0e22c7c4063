/*
 * Stores each statistic as its own XML file and lists the files for upload. AddItem serializes the
 * object and wraps it with its type name, offline flag and local time. It writes the result under
 * a file name that starts with the tick count. Records returns the files sorted by name, and
 * PackageCount counts them. SyncServer passes an OfflineDataUploadModel to the application's
 * upload task list, and that model uploads and deletes these files.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload
{
    /// <summary>
    /// 待同步数据库：每条统计存为数据目录下 ClientDB\Sync 中的一个 XML 文件
    /// （&lt;SyncItem type= offline= time=&gt;统计&lt;/SyncItem&gt;），上传成功后删除
    /// </summary>
    public class ClientSyncDB : IClientSyncDB
    {
        /// <summary>
        /// 存放统计的目录
        /// </summary>
        public static string Folder
        {
            get { return Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "ClientDB"), "Sync"); }
        }

        /// <summary>
        /// 待上传的统计数
        /// </summary>
        public int PackageCount
        {
            // The files are counted on every read, so the count reflects files added or deleted
            // elsewhere, at the cost of a disk listing each time.
            get { return this.Records().Length; }
        }

        /// <summary>
        /// 上传开始与结束
        /// </summary>
        public event EventHandler<SyncServerStatusEventArgs> SyncServerStatusEvent;
        internal void OnSyncServerStatus(SyncServerStatusEventArgs e)
        {
            if (SyncServerStatusEvent != null)
                SyncServerStatusEvent(this, e);
        }

        /// <summary>
        /// 以任务列表中的一个任务上传
        /// </summary>
        public void SyncServer()
        {
            // The task is only handed over here. The upload runs asynchronously and reports
            // through SyncServerStatusEvent.
            MMApplicationModel.Instance.OfflineDataUploadModel.Start(new OfflineDataUploadModel(this));
        }

        /// <summary>
        /// 待上传的统计文件，按记录的先后
        /// </summary>
        internal string[] Records()
        {
            // A missing folder means nothing has been recorded yet. Returning an empty array
            // avoids the exception GetFiles throws for a missing directory.
            if (!Directory.Exists(Folder))
            {
                return new string[0];
            }
            string[] records = Directory.GetFiles(Folder, "*.xml");
            // Names begin with DateTime.Now.Ticks, so ordinal order matches write order as long as
            // tick counts have the same number of digits.
            Array.Sort(records, StringComparer.Ordinal);
            return records;
        }

        public void AddItem(object item, bool isOffline)
        {
            XDocument entity = new XDocument();
            using (System.Xml.XmlWriter writer = entity.CreateWriter())
            {
                // Serializing into an XDocument makes entity.Root an element that can be nested
                // inside SyncItem, rather than escaped text.
                new XmlSerializer(item.GetType()).Serialize(writer, item);
            }
            XElement record = new XElement("SyncItem",
                new XAttribute("type", item.GetType().Name),
                new XAttribute("offline", isOffline),
                new XAttribute("time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                entity.Root);
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Folder);
            lock (this)
            {
                // The tick prefix gives the order. The eight hex characters from a new Guid keep
                // apart two records written within the same tick.
                record.Save(Path.Combine(Folder, DateTime.Now.Ticks + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".xml"));
            }
        }
    }
}
