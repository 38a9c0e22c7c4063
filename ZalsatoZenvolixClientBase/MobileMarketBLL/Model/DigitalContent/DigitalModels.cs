/*
 * Gets digital content onto a phone in stages. Execute makes sure a local file exists, downloading
 * it synchronously if it does not, records its size, and queues the install request on the phone's
 * DigitalInstallWSModelManager. When that request completes with Succeeded and was not canceled,
 * the subclass creates a push or APK install model and starts it. The manager keeps one current
 * request per phone and a FIFO list of waiting ones. A request whose answer needs the user stays
 * current until it is sent again through Invoke and finishes, or until it is canceled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent
{
    /// <summary>
    /// 把数字内容装到手机：本机没有时先下载，然后向数字内容服务请求安装（排在手机的请求队列中），
    /// 服务答复可以安装（代码0）时推送或安装到手机
    /// </summary>
    /// <typeparam name="TEntity">内容类型</typeparam>
    public abstract class DigitalModel<TEntity> : ZalsatoExecuteAsynModel<bool> where TEntity : DigitalEntityBase
    {
        /// <summary>
        /// 把内容装到这部手机
        /// </summary>
        protected DigitalModel(MMMobileModel mobileModel, TEntity entity)
        {
            this.MobileModel = mobileModel;
            this.Entity = entity;
            // Created here even though it is used only when no local file is found.
            this.DownloadModel = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModel(entity);
            this.DigitalInstallWSModel = new DigitalInstallWSModel(mobileModel, entity);
            // Subscribed once here; every later run of Execute reuses the same request object, so
            // the handler is never added twice.
            this.DigitalInstallWSModel.ZalsatoExecuteAsynCompleted += this.DigitalInstallWSModel_ZalsatoExecuteAsynCompleted;
        }

        /// <summary>
        /// 手机
        /// </summary>
        public MMMobileModel MobileModel { get; private set; }

        /// <summary>
        /// 内容
        /// </summary>
        public TEntity Entity { get; private set; }

        /// <summary>
        /// 下载
        /// </summary>
        public IDownloadModel DownloadModel { get; private set; }

        /// <summary>
        /// 向服务请求安装
        /// </summary>
        public DigitalInstallWSModel DigitalInstallWSModel { get; private set; }

        /// <summary>
        /// 最近一次装到手机的任务，服务答复可以安装后创建
        /// </summary>
        public LocalFilePushModel InstallModel { get; private set; }

        /// <summary>
        /// 装到手机的任务
        /// </summary>
        protected abstract LocalFilePushModel CreateInstallModel();

        protected override bool Execute()
        {
            // A null or empty path, or a path whose file is gone, triggers a download.
            if (string.IsNullOrEmpty(this.Entity.LocalFullPath) || !File.Exists(this.Entity.LocalFullPath))
            {
                // Cast to the concrete DownloadModel for ExecuteAndWait; an InvalidCastException
                // follows if the factory returns another IDownloadModel.
                DownloadModel download = (DownloadModel)this.DownloadModel;
                download.ExecuteAndWait();
                if (download.ModelState != CommonState.Completed)
                {
                    // Any state other than Completed fails the run with the download's exception,
                    // or "Download_Fail" when it has none.
                    throw download.CommonException ?? new CommonException("Download_Fail");
                }
                this.Entity.LocalFullPath = download.DownloadEntity.LocalFullPath;
            }
            // Set from the real file length in bytes, whichever branch was taken.
            this.Entity.Size = new FileInfo(this.Entity.LocalFullPath).Length;
            this.DigitalInstallWSModel.Renew();
            // Add only queues the request, so true means queued, not installed; the install
            // happens later in the completion handler.
            this.MobileModel.DigitalInstallWSModelManager.Add(this.DigitalInstallWSModel);
            return true;
        }

        private void DigitalInstallWSModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<InstallResult> e)
        {
            // Needs no exception, the Succeeded code and no cancel in the meantime. Answers that
            // need the user do nothing here; once a later Invoke succeeds, the event fires again
            // and reaches this line.
            if (e.Exception == null && e.Result.Code == (int)InstallResultCode.Succeeded && !this.DigitalInstallWSModel.IsCanceled)
            {
                // Replaces any earlier install model for this content.
                this.InstallModel = this.CreateInstallModel();
                this.InstallModel.ZalsatoExecuteAsyn();
            }
        }

        /// <summary>
        /// 同一部手机上同一内容的请求相同
        /// </summary>
        public override bool Equals(object obj)
        {
            DigitalModel<TEntity> other = obj as DigitalModel<TEntity>;
            // The phones are compared by reference and the contents by ResourceID string.
            return other != null && other.MobileModel == this.MobileModel && other.Entity.ResourceID == this.Entity.ResourceID;
        }

        public override int GetHashCode()
        {
            // Hashes only ResourceID, which stays consistent with Equals because equal models
            // share it; a null ResourceID hashes like the empty string.
            return (this.Entity.ResourceID ?? string.Empty).GetHashCode();
        }
    }

    /// <summary>
    /// 把音乐装到手机
    /// </summary>
    public class DigitalMusicModel : DigitalModel<MusicEntity>
    {
        public DigitalMusicModel(MMMobileModel mobileModel, MusicEntity entity)
            : base(mobileModel, entity)
        {
        }

        protected override LocalFilePushModel CreateInstallModel()
        {
            return new MusicInstallModel(this.MobileModel, this.Entity);
        }
    }

    /// <summary>
    /// 把阅读装到手机
    /// </summary>
    public class DigitalReadModel : DigitalModel<ReadEntity>
    {
        public DigitalReadModel(MMMobileModel mobileModel, ReadEntity entity)
            : base(mobileModel, entity)
        {
        }

        protected override LocalFilePushModel CreateInstallModel()
        {
            return new ReadInstallModel(this.MobileModel, this.Entity);
        }
    }

    /// <summary>
    /// 把动漫（应用）装到手机
    /// </summary>
    public class DigitalAnimeModel : DigitalModel<AnimeEntity>
    {
        public DigitalAnimeModel(MMMobileModel mobileModel, AnimeEntity entity)
            : base(mobileModel, entity)
        {
        }

        protected override LocalFilePushModel CreateInstallModel()
        {
            return new AnimeInstallModel(this.MobileModel, this.Entity);
        }
    }

    /// <summary>
    /// 把下载的音乐推送到手机的 /sdcard/Music
    /// </summary>
    public class MusicInstallModel : LocalFilePushModel
    {
        public MusicInstallModel(MobileModel mobileModel, MusicEntity musicEntity)
            : base(mobileModel, LocalFileEntity.FromDigital(musicEntity, FileResourceType.音乐))
        {
            this.MusicEntity = musicEntity;
        }

        /// <summary>
        /// 音乐
        /// </summary>
        public MusicEntity MusicEntity { get; private set; }
    }

    /// <summary>
    /// 把下载的阅读推送到手机的 /sdcard/Books
    /// </summary>
    public class ReadInstallModel : LocalFilePushModel
    {
        public ReadInstallModel(MobileModel mobileModel, ReadEntity readEntity)
            : base(mobileModel, LocalFileEntity.FromDigital(readEntity, FileResourceType.图书))
        {
            this.ReadEntity = readEntity;
        }

        /// <summary>
        /// 阅读
        /// </summary>
        public ReadEntity ReadEntity { get; private set; }
    }

    /// <summary>
    /// 把下载的动漫应用安装到手机
    /// </summary>
    public class AnimeInstallModel : APKInstallModel
    {
        public AnimeInstallModel(MobileModel mobileModel, AnimeEntity animeEntity)
            : base(mobileModel, LocalFileEntity.FromDigital(animeEntity, FileResourceType.应用))
        {
            this.AnimeEntity = animeEntity;
        }

        /// <summary>
        /// 动漫
        /// </summary>
        public AnimeEntity AnimeEntity { get; private set; }
    }

    /// <summary>
    /// 一部手机上请求安装数字内容的队列：一次只请求一个；答复要求用户验证或开通会员时，等用户
    /// 重新提交（Invoke）或取消之后才请求下一个
    /// </summary>
    public class DigitalInstallWSModelManager
    {
        /// <summary>
        /// Requests not yet sent, in FIFO order; the list is also the lock guarding _current.
        /// </summary>
        private readonly List<DigitalInstallWSModel> _waiting = new List<DigitalInstallWSModel>();
        /// <summary>
        /// The single request that is running or waiting for the user.
        /// </summary>
        private DigitalInstallWSModel _current;

        /// <summary>
        /// 正在等待答复或用户的请求，没有时为null
        /// </summary>
        public DigitalInstallWSModel Current
        {
            get { return _current; }
        }

        /// <summary>
        /// 请求排队；前面没有请求时立即发出
        /// </summary>
        public void Add(DigitalInstallWSModel model)
        {
            // Removing before adding keeps the handlers from being attached twice when the same
            // model is added again.
            model.ZalsatoExecuteAsynCompleted -= this.Model_ZalsatoExecuteAsynCompleted;
            model.ZalsatoExecuteAsynCompleted += this.Model_ZalsatoExecuteAsynCompleted;
            model.Canceled -= this.Model_Canceled;
            model.Canceled += this.Model_Canceled;
            model.CancelNextAll -= this.Model_CancelNextAll;
            model.CancelNextAll += this.Model_CancelNextAll;
            lock (_waiting)
            {
                if (_current != null)
                {
                    // Adding a model that is already current or waiting does nothing.
                    if (_current != model && !_waiting.Contains(model))
                    {
                        _waiting.Add(model);
                    }
                    return;
                }
                _current = model;
            }
            // Started outside the lock.
            model.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// 以用户输入的验证码重新发出请求
        /// </summary>
        public void Invoke(DigitalInstallWSModel model)
        {
            // Sends the request again without touching the queue or _current; its completion goes
            // through the same handler as before.
            model.ZalsatoExecuteAsyn();
        }

        private void Model_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<InstallResult> e)
        {
            // An exception or any code not needing the user, Succeeded included, ends the request
            // and moves the queue on; codes needing the user keep it current and hold the queue.
            if (e.Exception != null || !NeedsUser(e.Result.Code))
            {
                this.Next((DigitalInstallWSModel)sender);
            }
        }

        private void Model_Canceled(object sender, EventArgs e)
        {
            lock (_waiting)
            {
                // Does nothing when the canceled model was current rather than waiting.
                _waiting.Remove((DigitalInstallWSModel)sender);
            }
            // Next moves the queue on only if the canceled model was current.
            this.Next((DigitalInstallWSModel)sender);
        }

        private void Model_CancelNextAll(object sender, EventArgs e)
        {
            List<DigitalInstallWSModel> waiting;
            lock (_waiting)
            {
                // Copied under the lock so the Cancel calls run outside it, on a list that changes
                // to _waiting cannot disturb. Only waiting requests are canceled, not the current
                // one.
                waiting = new List<DigitalInstallWSModel>(_waiting);
            }
            waiting.ForEach(model => model.Cancel());
        }

        /// <summary>
        /// 结束的请求是当前请求时，发出下一个
        /// </summary>
        private void Next(DigitalInstallWSModel ended)
        {
            DigitalInstallWSModel next;
            lock (_waiting)
            {
                // Ignores requests that are not current, such as a waiting one that was canceled.
                if (_current != ended)
                {
                    return;
                }
                // Takes the head of the queue: waiting [B, C] makes B current and leaves [C].
                _current = _waiting.Count > 0 ? _waiting[0] : null;
                if (_current != null)
                {
                    _waiting.RemoveAt(0);
                }
                next = _current;
            }
            if (next != null)
            {
                // Started outside the lock.
                next.ZalsatoExecuteAsyn();
            }
        }

        /// <summary>
        /// 要用户输入短信验证码或开通会员的答复
        /// </summary>
        private static bool NeedsUser(int code)
        {
            // These six codes keep the request current; every other code counts as finished.
            return code == (int)InstallResultCode.Dredge || code == (int)InstallResultCode.UserDigitalContentNotDredge
                || code == (int)InstallResultCode.DigitalContentAmountOver || code == (int)InstallResultCode.MMImageVerifyError
                || code == (int)InstallResultCode.MemberFeesInterception || code == (int)InstallResultCode.DigitalContentNotDredge;
        }
    }
}
