/*
 * Downloads a resource's file from its address into a folder under the program's data directory,
 * then records where the file is. DownloadModel reports its start and end to the
 * DownloadManagerModel it was given. It streams the body into a ".part" file and moves that file
 * to TargetPath only after the whole body has arrived, so a file already at TargetPath is taken as
 * downloaded and skipped. Two tasks are equal when their entities share DownloadKey, whatever
 * their priority. MMDownloadModelFactory builds each task at Low priority.
 */
using System;
using System.IO;
using System.Net;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 把一个资源下载到本机的任务
    /// </summary>
    public interface IDownloadModel : IZalsatoExtensionsAsynModel<CommonState, bool>
    {
        /// <summary>
        /// 下载的资源（ResourceEntity、MusicEntity、ReadEntity 或 AnimeEntity）
        /// </summary>
        IDownloadEntity DownloadEntity { get; }

        /// <summary>
        /// 优先级
        /// </summary>
        PriorityType DownloadPriorityType { get; }

        /// <summary>
        /// 最近一次执行时文件已在本机，没有下载
        /// </summary>
        bool IsLocalExists { get; }

        /// <summary>
        /// 得知文件大小（字节）
        /// </summary>
        event EventHandler<CommonEventArgs<long>> ChangeDownloadSize;
    }

    /// <summary>
    /// 下载任务：把资源的下载地址（http: 或 file:）下载到程序数据目录下资源的目录中；
    /// 可暂停（继续时重新下载）与取消。开始时进入下载管理的进行中列表，完成后移到已完成列表。
    /// </summary>
    public class DownloadModel : ZalsatoExtensionsAsynModel, IDownloadModel
    {
        /// <summary>
        /// Receives the OnDownloadStarting and OnDownloadEnded calls; which list the task sits in
        /// is left to it.
        /// </summary>
        private readonly DownloadManagerModel _manager;

        /// <summary>
        /// 以资源、下载管理与优先级创建
        /// </summary>
        public DownloadModel(IDownloadEntity downloadEntity, DownloadManagerModel manager, PriorityType priorityType)
        {
            this.DownloadEntity = downloadEntity;
            this.DownloadPriorityType = priorityType;
            _manager = manager;
        }

        public IDownloadEntity DownloadEntity { get; private set; }

        public PriorityType DownloadPriorityType { get; set; }

        public bool IsLocalExists { get; private set; }

        /// <summary>
        /// 下载到的文件
        /// </summary>
        public string TargetPath
        {
            // Joins the data directory, the entity's folder and its file name; e.g. folder "Apps"
            // and name "a.apk" give <data dir>\Apps\a.apk. It is computed on each read.
            get { return Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, this.DownloadEntity.DownloadFolder), this.DownloadEntity.DownloadFileName); }
        }

        protected override bool SupportsPause
        {
            get { return true; }
        }

        public event EventHandler<CommonEventArgs<long>> ChangeDownloadSize;

        protected override void OnStarting()
        {
            _manager.OnDownloadStarting(this);
        }

        protected override void OnEnded(CommonState state)
        {
            if (state == CommonState.Canceled)
            {
                // Only a cancel removes the partial file. After a pause or failure the file stays,
                // and the next run overwrites it because File.Create truncates.
                File.Delete(this.TargetPath + ".part");
            }
            _manager.OnDownloadEnded(this, state);
        }

        protected override bool Execute()
        {
            string target = this.TargetPath;
            // A file at the target is used as is, with no size check. Any file this code writes
            // reaches this name only through the final move.
            this.IsLocalExists = File.Exists(target);
            if (!this.IsLocalExists)
            {
                this.Download(target);
            }
            // Set in both cases, so a resource found locally is recorded the same way as one just
            // fetched.
            this.DownloadEntity.LocalFullPath = target;
            ResourceEntity resource = this.DownloadEntity as ResourceEntity;
            if (resource != null)
            {
                resource.ImportTime = DateTime.Now;
            }
            return true;
        }

        private void Download(string target)
        {
            if (string.IsNullOrEmpty(this.DownloadEntity.DownloadUrl))
            {
                throw new CommonException("Download_NoUrl");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            string part = target + ".part";
            try
            {
                WebRequest request = WebRequest.Create(this.DownloadEntity.DownloadUrl);
                // A null proxy leaves the request's default proxy in place.
                IWebProxy proxy = MMApplicationModel.Instance.WebProxyModel.CreateInstance();
                if (proxy != null)
                {
                    request.Proxy = proxy;
                }
                using (WebResponse response = request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = File.Create(part))
                {
                    // ContentLength is -1 when the server sends no length; then no size event is
                    // raised and progress stays at 0.
                    long total = response.ContentLength;
                    if (total > 0 && this.ChangeDownloadSize != null)
                    {
                        this.ChangeDownloadSize(this, new CommonEventArgs<long>(total));
                    }
                    byte[] buffer = new byte[8192];
                    long done = 0;
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Checked once per chunk, before that chunk is written.
                        this.CheckStop();
                        output.Write(buffer, 0, read);
                        done += read;
                        // Long arithmetic keeps the product from overflowing. E.g. 409600 of
                        // 819200 bytes gives 49, and the full length gives 99.
                        this.SetProgress(total > 0 ? (int)(done * 99 / total) : 0);
                    }
                }
            }
            catch (WebException ex)
            {
                // Network and disk errors from the transfer both come out as Download_Fail with
                // the cause attached; other exception types pass through unwrapped.
                throw new CommonException("Download_Fail", ex);
            }
            catch (IOException ex)
            {
                throw new CommonException("Download_Fail", ex);
            }
            // These steps are outside the try, so errors here are not wrapped. File.Move fails
            // when the destination exists, hence the delete first; deleting a missing file does
            // nothing.
            File.Delete(target);
            File.Move(part, target);
        }

        /// <summary>
        /// 同一资源的下载相同
        /// </summary>
        public override bool Equals(object obj)
        {
            DownloadModel other = obj as DownloadModel;
            // Only the key decides, so tasks for one resource with different priority or manager
            // are equal; GetHashCode hashes the same key.
            return other != null && other.DownloadEntity.DownloadKey == this.DownloadEntity.DownloadKey;
        }

        public override int GetHashCode()
        {
            return this.DownloadEntity.DownloadKey.GetHashCode();
        }
    }

    /// <summary>
    /// 创建下载任务
    /// </summary>
    public class MMDownloadModelFactory
    {
        private static readonly MMDownloadModelFactory _instance = new MMDownloadModelFactory();

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static MMDownloadModelFactory Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 资源的下载任务（新建，不加入下载管理；与同一资源已有的任务相同）
        /// </summary>
        public IDownloadModel CreateInstance(IDownloadEntity downloadEntity, DownloadManagerModel manager)
        {
            // Always Low priority and a new object on each call; it equals any existing task for
            // the same entity.
            return new DownloadModel(downloadEntity, manager, PriorityType.Low);
        }
    }
}
