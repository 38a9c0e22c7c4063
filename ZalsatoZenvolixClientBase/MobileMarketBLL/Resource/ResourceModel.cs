/*
 * Installs a resource on a phone in two stages: a download through the shared download manager
 * when no local file exists, then an APK install through MMResourceInstallModel. ResourceModel
 * owns both stage models. Starting it queues the install model at once, and Execute runs the
 * download and then the install, waiting on each. A failed download cancels the queued install,
 * and a successful install is recorded with the phone's IMEI and the file size.
 */
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 把一个资源安装到手机：不在本机时先下载，然后安装
    /// </summary>
    public interface IResourceModel : IZalsatoExtensionsAsynModel<CommonState, bool>
    {
        /// <summary>
        /// 资源
        /// </summary>
        ResourceEntity ResourceEntity { get; }

        /// <summary>
        /// 下载
        /// </summary>
        IDownloadModel DownloadModel { get; }

        /// <summary>
        /// 安装
        /// </summary>
        IResourceInstallModel ResourceInstallModel { get; }
    }
}

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 把资源安装到手机的任务
    /// </summary>
    public interface IResourceInstallModel : IZalsatoExtensionsAsynModel<CommonState, bool>
    {
        /// <summary>
        /// 安装的资源
        /// </summary>
        ResourceEntity ResourceEntity { get; }
    }

    /// <summary>
    /// 把已在本机的资源（APK）安装到手机
    /// </summary>
    public class MMResourceInstallModel : MobileTaskModel, IResourceInstallModel
    {
        /// <summary>
        /// 把资源安装到这部手机
        /// </summary>
        public MMResourceInstallModel(MobileModel mobileModel, ResourceEntity resourceEntity)
            : base(mobileModel)
        {
            this.ResourceEntity = resourceEntity;
        }

        public ResourceEntity ResourceEntity { get; private set; }

        /// <summary>
        /// Fails with Install_FileMissing when the local path is empty or the file is gone, before
        /// any progress is set.
        /// </summary>
        protected override bool Execute()
        {
            if (string.IsNullOrEmpty(this.ResourceEntity.LocalFullPath) || !File.Exists(this.ResourceEntity.LocalFullPath))
            {
                throw new CommonException("Install_FileMissing");
            }
            // Progress is set to 10 before the install call; the method reports no other progress
            // and succeeds whenever InstallApk returns without throwing.
            this.SetProgress(10);
            this.MobileModel.InstallApk(this.ResourceEntity.LocalFullPath);
            return true;
        }
    }

    /// <summary>
    /// 资源的安装：本机没有资源的文件时先下载（下载管理中的任务），再安装。安装任务在开始时
    /// 就进入手机的进行中任务（等待安装）。
    /// </summary>
    public class ResourceModel : ZalsatoExtensionsAsynModel, IResourceModel
    {
        /// <summary>
        /// Install stage, created with this model and kept for its whole life; other code reaches
        /// it through the ResourceInstallModel property.
        /// </summary>
        private readonly MMResourceInstallModel _installModel;

        /// <summary>
        /// 把资源安装到这部手机
        /// </summary>
        public ResourceModel(MobileModel mobileModel, ResourceEntity resourceEntity)
        {
            this.MobileModel = mobileModel;
            this.ResourceEntity = resourceEntity;
            _installModel = new MMResourceInstallModel(mobileModel, resourceEntity);
            // Created up front with priority Fash; Execute runs it only when no local file is
            // found.
            this.DownloadModel = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModelByPriorityType(resourceEntity, PriorityType.Fash);
        }

        /// <summary>
        /// 安装到的手机
        /// </summary>
        public MobileModel MobileModel { get; private set; }

        public ResourceEntity ResourceEntity { get; private set; }

        public IDownloadModel DownloadModel { get; private set; }

        public IResourceInstallModel ResourceInstallModel
        {
            get { return _installModel; }
        }

        protected override void OnStarting()
        {
            // Queued in OnStarting rather than in Execute, so the install is already listed while
            // the download runs.
            _installModel.Queue();
        }

        protected override bool Execute()
        {
            if (string.IsNullOrEmpty(this.ResourceEntity.LocalFullPath) || !File.Exists(this.ResourceEntity.LocalFullPath))
            {
                // The cast requires the download manager to have returned a DownloadModel;
                // ExecuteAndWait runs the download and waits for it to end.
                DownloadModel download = (DownloadModel)this.DownloadModel;
                download.ExecuteAndWait();
                if (download.ModelState != CommonState.Completed)
                {
                    // Cancels the queued install so it does not stay waiting; the download's own
                    // exception is rethrown when there is one, otherwise Download_Fail.
                    _installModel.Cancel();
                    throw download.CommonException ?? new CommonException("Download_Fail");
                }
                // Points the resource at the downloaded file so that the install stage and the
                // statistics below use it.
                this.ResourceEntity.LocalFullPath = download.DownloadEntity.LocalFullPath;
            }
            // The install may have been cancelled while it waited in the queue; in that case
            // nothing is installed.
            if (_installModel.ModelState == CommonState.Canceled)
            {
                throw new CommonException("Install_Canceled");
            }
            _installModel.ExecuteAndWait();
            if (_installModel.ModelState != CommonState.Completed)
            {
                // Any state other than Completed rethrows the install's exception, or
                // Install_Canceled when there is none.
                throw _installModel.CommonException ?? new CommonException("Install_Canceled");
            }
            // Counts the install for this IMEI with the file's size in bytes; FileInfo.Length is
            // read after the install, so the file must still exist at this point.
            MMMainModel.Instance.ClientInstallInfoModel.AddInstall(this.MobileModel.MobileDeviceInfo.IMEI, new FileInfo(this.ResourceEntity.LocalFullPath).Length);
            return true;
        }

        /// <summary>
        /// 同一部手机上同一资源的安装相同
        /// </summary>
        public override bool Equals(object obj)
        {
            // Two models are equal when both target the same MobileModel object and the resource
            // Ids match; any object that is not a ResourceModel is unequal.
            ResourceModel other = obj as ResourceModel;
            return other != null && other.MobileModel == this.MobileModel && other.ResourceEntity.Id == this.ResourceEntity.Id;
        }

        public override int GetHashCode()
        {
            // Hashes only the Id, which agrees with Equals because equal models have equal Ids; a
            // null Id hashes like the empty string.
            return (this.ResourceEntity.Id ?? string.Empty).GetHashCode();
        }
    }

    /// <summary>
    /// 创建任务的工厂
    /// </summary>
    public class GlobalFactory
    {
        /// <summary>
        /// Private, so the static Instance is the only instance.
        /// </summary>
        private GlobalFactory()
        {
            this.ResourceModelFactory = new ResourceModelFactory();
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static GlobalFactory Instance { get; } = new GlobalFactory();

        /// <summary>
        /// 资源安装的工厂
        /// </summary>
        public ResourceModelFactory ResourceModelFactory { get; private set; }
    }

    /// <summary>
    /// 创建资源的安装
    /// </summary>
    public class ResourceModelFactory
    {
        /// <summary>
        /// 把资源安装到手机的新任务（不加入手机的任务）
        /// </summary>
        public IResourceModel CreateInstance(MobileModel mobileModel, ResourceEntity resourceEntity)
        {
            // Each call creates a new model; none is cached or reused.
            return new ResourceModel(mobileModel, resourceEntity);
        }
    }
}
