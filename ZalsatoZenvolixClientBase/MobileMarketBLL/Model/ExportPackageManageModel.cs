/*
 * Exports offline packages. ExportPackageModel downloads each app listed in a package, adds each
 * to the offline resources, zips a manifest plus the app files, and only then records the package
 * in OffPackage.xml through ExportPackageManageModel. When an app fails, Execute raises
 * DownResource and blocks on an AutoResetEvent until IgnoreExport, ContinueExport, Cancel or
 * Dispose is called. Progress goes out through events as integer percentages. The manager reloads
 * the XML file on each read, so the file, not memory, holds the list of exported packages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 离线包：导出与本机已导出的包（Config\OffPackage.xml）
    /// </summary>
    public class ExportPackageManageModel
    {
        private static readonly ExportPackageManageModel _instance = new ExportPackageManageModel();

        private ExportPackageManageModel()
        {
            // The export model gets the manager so it can record a finished package.
            this.ExportPackageModel = new ExportPackageModel(this);
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static ExportPackageManageModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 导出离线包
        /// </summary>
        public ExportPackageModel ExportPackageModel { get; private set; }

        /// <summary>
        /// 本机已导出的包
        /// </summary>
        public List<ExportEntity> Packages
        {
            // Reads and deserializes the file on every access and returns a new list, or an empty
            // one when Load gives null; changing the returned list does not touch the disk until
            // Save writes it.
            get { return XmlFileStore.Load<List<ExportEntity>>(XmlFileStore.ConfigPath("OffPackage.xml")) ?? new List<ExportEntity>(); }
        }

        /// <summary>
        /// 本机是否有该离线功能（OffFuncEnum）的包
        /// </summary>
        public bool GetFuncExist(int func)
        {
            // Package ids are strings, so the number is compared as its decimal text: 3 matches
            // PackageID "3".
            return this.Packages.Exists(item => item.PackageID == func.ToString());
        }

        /// <summary>
        /// 记下导出的包，替换同一标识的旧包
        /// </summary>
        internal void Save(ExportEntity entity)
        {
            // Loads, drops every entry with the same PackageID, appends, and writes the whole list
            // back, so the saved list holds exactly one entry for this id.
            List<ExportEntity> packages = this.Packages;
            packages.RemoveAll(item => item.PackageID == entity.PackageID);
            packages.Add(entity);
            XmlFileStore.Save(XmlFileStore.ConfigPath("OffPackage.xml"), packages);
        }
    }

    /// <summary>
    /// 导出离线包：下载包中的应用并加入本机的离线资源，然后把包压缩到 FilePath\包名.zip；
    /// 结果 "0" 为成功，否则为出错的提示。某个应用下载失败时引发 DownResource，等用户忽略或重试。
    /// </summary>
    public class ExportPackageModel : ZalsatoExecuteAsynModel<string>
    {
        private readonly ExportPackageManageModel _manager;
        /// <summary>
        /// Handshake between the blocked export and its caller: each decision method sets the flags
        /// first and then signals, so the woken Download reads the new values.
        /// </summary>
        private readonly AutoResetEvent _decided = new AutoResetEvent(false);
        /// <summary>
        /// Volatile because these are written by the decision methods while the export waits on
        /// another thread.
        /// </summary>
        private volatile bool _retry;
        private volatile bool _canceled;

        internal ExportPackageModel(ExportPackageManageModel manager)
        {
            _manager = manager;
        }

        /// <summary>导出的包</summary>
        public ExportEntity ExportEntity { get; set; }
        /// <summary>导出到的目录</summary>
        public string FilePath { get; set; }
        /// <summary>总步数：每个应用一步，另加压缩与保存</summary>
        public int TotalProgress { get; private set; }
        /// <summary>已到的步数</summary>
        public int CurrentProgress { get; private set; }

        /// <summary>应用下载失败（提示）</summary>
        public event EventHandler<CommonEventArgs<string>> DownResource;
        /// <summary>下载的进度（百分比）</summary>
        public event EventHandler<CommonEventArgs<int>> ExportProgressBar;
        /// <summary>压缩的进度（百分比）</summary>
        public event EventHandler<CommonEventArgs<int>> ChangeExportZipProgress;

        /// <summary>忽略下载失败的应用，继续导出</summary>
        public void IgnoreExport()
        {
            _retry = false;
            _decided.Set();
        }

        /// <summary>重新下载失败的应用</summary>
        public void ContinueExport()
        {
            _retry = true;
            _decided.Set();
        }

        /// <summary>取消导出</summary>
        public void Cancel()
        {
            _canceled = true;
            _decided.Set();
        }

        /// <summary>结束等待并清理</summary>
        public void Dispose()
        {
            // Signals so a Download waiting for a decision wakes up; after this, ExportEntity must
            // be assigned again before the next Execute.
            _decided.Set();
            this.ExportEntity = null;
        }

        protected override string Execute()
        {
            // Clears a cancel and any unused signal left from a previous run, so the first failure
            // of this run waits for a new decision.
            _canceled = false;
            _decided.Reset();
            ExportEntity entity = this.ExportEntity;
            // Counts one step per app, plus zip and save: with three apps TotalProgress is 5 and
            // the bar events carry 20, 40 and 60, one before each download, while the two later
            // steps only advance CurrentProgress.
            this.TotalProgress = entity.ResourceIDs.Count + 2;
            this.CurrentProgress = 0;
            List<ResourceEntity> resources = new List<ResourceEntity>();
            foreach (string id in entity.ResourceIDs)
            {
                this.CurrentProgress++;
                Raise(this.ExportProgressBar, this.CurrentProgress * 100 / this.TotalProgress);
                ResourceEntity resource = this.Download(id);
                // Checked after every download, so a cancel takes effect once the current app
                // returns; apps already added to the offline resources stay there, and nothing is
                // zipped or saved.
                if (_canceled)
                {
                    return "导出已取消";
                }
                // An ignored app comes back as null and is left out of the zip.
                if (resource != null)
                {
                    resources.Add(resource);
                }
            }
            // With no ids, or every app ignored, nothing is zipped and the package is not
            // recorded.
            if (resources.Count == 0)
            {
                return "没有可导出的应用";
            }
            this.CurrentProgress++;
            try
            {
                this.Zip(entity, resources);
            }
            catch (Exception ex)
            {
                // A zip failure is logged and returned as a message, and the package is not
                // recorded.
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                return "应用包导出失败：" + ex.Message;
            }
            this.CurrentProgress++;
            // Recorded only after the zip succeeds.
            _manager.Save(entity);
            return "0";
        }

        /// <summary>
        /// 下载一个应用并加入离线资源；失败时等用户决定，忽略时返回 null
        /// </summary>
        private ResourceEntity Download(string id)
        {
            // Each pass is one attempt; only a retry decision loops back.
            while (true)
            {
                string error;
                try
                {
                    MMLoginModel login = ZenvolixGlobalModel.Instance.LoginModel;
                    ResourceEntity resource = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetSingleResourceSpeed(
                        login.UserInfoChannelEntity.ProvinceCode, login.UserInfoChannelEntity.CityCode, id, login.UserEntity.Id, login.SpeedFlag, MMApplicationModel.Instance.GetAuthInfo());
                    if (resource == null)
                    {
                        // A null answer goes through the same failure and decision path as a
                        // failed download.
                        throw new CommonException("Export_NoResource");
                    }
                    DownloadModel download = new DownloadModel(resource, ZenvolixGlobalModel.Instance.DownloadManagerModel, PriorityType.Low);
                    // Blocks this thread until the low-priority download finishes.
                    download.ExecuteAndWait();
                    if (download.ModelState != CommonState.Completed)
                    {
                        // Uses the download's own exception when it has one, otherwise the code
                        // Download_Fail.
                        throw download.CommonException ?? new CommonException("Download_Fail");
                    }
                    // Points FilePathUrl at the downloaded file before the resource joins the
                    // offline list.
                    resource.FilePathUrl = resource.LocalFullPath;
                    OffResourceManagerModel.Instance.AddOrReplace(resource);
                    return resource;
                }
                catch (CommonException ex)
                {
                    // CommonException codes become text through the globalization strings; other
                    // exceptions are logged and show their raw message.
                    error = ZenvolixGlobalModel.Instance.Globalization.GetString(ex.ExceptionCode);
                }
                catch (Exception ex)
                {
                    ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                    error = ex.Message;
                }
                Raise(this.DownResource, "应用（" + id + "）下载失败：" + error);
                // Waits for a decision; the AutoResetEvent releases one waiter and resets itself.
                _decided.WaitOne();
                // Cancel returns null even if retry was chosen; a retry makes another attempt for
                // the same id.
                if (_canceled || !_retry)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 把包的说明和应用文件压缩到 FilePath\包名.zip
        /// </summary>
        private void Zip(ExportEntity entity, List<ResourceEntity> resources)
        {
            // Creating an existing directory does nothing; File.Create overwrites a zip with the
            // same name.
            Directory.CreateDirectory(this.FilePath);
            string zipPath = Path.Combine(this.FilePath, entity.PackageName + ".zip");
            using (FileStream stream = File.Create(zipPath))
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                // The manifest is written and closed before any file is added, since ZipArchive in
                // Create mode allows only one open entry at a time.
                using (Stream manifest = zip.CreateEntry("package.xml").Open())
                {
                    new System.Xml.Serialization.XmlSerializer(typeof(ExportEntity)).Serialize(manifest, entity);
                }
                for (int i = 0; i < resources.Count; i++)
                {
                    // Each file is stored under the resource id plus its original extension, for
                    // example id 42 and a.apk give 42.apk.
                    zip.CreateEntryFromFile(resources[i].LocalFullPath, resources[i].Id + Path.GetExtension(resources[i].LocalFullPath));
                    // With four files the zip events carry 25, 50, 75 and 100.
                    Raise(this.ChangeExportZipProgress, (i + 1) * 100 / resources.Count);
                }
            }
        }

        /// <summary>
        /// Shared raise helper; does nothing when there are no subscribers.
        /// </summary>
        private void Raise<T>(EventHandler<CommonEventArgs<T>> handler, T value)
        {
            if (handler != null)
            {
                handler(this, new CommonEventArgs<T>(value));
            }
        }
    }
}
