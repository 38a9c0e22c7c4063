/*
 * Adds five store-side managers to each phone: task lists for pushing local files and for
 * installing music, read and anime content, plus the queue of digital-content install requests.
 * Every getter first calls CreateStoreModels, which builds all five together the first time any of
 * them is asked for. Each task manager gets a factory that turns an entity into a task model bound
 * to this phone.
 */
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 推送本机文件与安装数字内容的任务
    /// </summary>
    public partial class MMMobileModel
    {
        private TaskManagerModel<LocalFilePushModel, LocalFileEntity> _localFilePushManagerModel;
        private TaskManagerModel<DigitalMusicModel, MusicEntity> _digitalMusicManagerModel;
        private TaskManagerModel<DigitalReadModel, ReadEntity> _digitalReadManagerModel;
        private TaskManagerModel<DigitalAnimeModel, AnimeEntity> _digitalAnimeManagerModel;
        private DigitalInstallWSModelManager _digitalInstallWSModelManager;

        /// <summary>
        /// 推送到这部手机的本机文件
        /// </summary>
        public TaskManagerModel<LocalFilePushModel, LocalFileEntity> LocalFilePushManagerModel
        {
            get { this.CreateStoreModels(); return _localFilePushManagerModel; }
        }

        /// <summary>
        /// 装到这部手机的音乐
        /// </summary>
        public TaskManagerModel<DigitalMusicModel, MusicEntity> DigitalMusicManagerModel
        {
            get { this.CreateStoreModels(); return _digitalMusicManagerModel; }
        }

        /// <summary>
        /// 装到这部手机的阅读
        /// </summary>
        public TaskManagerModel<DigitalReadModel, ReadEntity> DigitalReadManagerModel
        {
            get { this.CreateStoreModels(); return _digitalReadManagerModel; }
        }

        /// <summary>
        /// 装到这部手机的动漫
        /// </summary>
        public TaskManagerModel<DigitalAnimeModel, AnimeEntity> DigitalAnimeManagerModel
        {
            get { this.CreateStoreModels(); return _digitalAnimeManagerModel; }
        }

        /// <summary>
        /// 这部手机请求安装数字内容的队列
        /// </summary>
        public DigitalInstallWSModelManager DigitalInstallWSModelManager
        {
            get { this.CreateStoreModels(); return _digitalInstallWSModelManager; }
        }

        private void CreateStoreModels()
        {
            // Locks on DoingManagerModel from the base class so that only one thread builds the
            // set; later callers return at the check.
            lock (this.DoingManagerModel)
            {
                // The install queue is assigned last, so it serves as the done flag. If any
                // earlier constructor throws, the next access builds all five again.
                if (_digitalInstallWSModelManager != null)
                {
                    return;
                }
                // The lambdas capture this phone, so every task model these managers create is
                // tied to it.
                _localFilePushManagerModel = new TaskManagerModel<LocalFilePushModel, LocalFileEntity>(entity => new LocalFilePushModel(this, entity));
                _digitalMusicManagerModel = new TaskManagerModel<DigitalMusicModel, MusicEntity>(entity => new DigitalMusicModel(this, entity));
                _digitalReadManagerModel = new TaskManagerModel<DigitalReadModel, ReadEntity>(entity => new DigitalReadModel(this, entity));
                _digitalAnimeManagerModel = new TaskManagerModel<DigitalAnimeModel, AnimeEntity>(entity => new DigitalAnimeModel(this, entity));
                _digitalInstallWSModelManager = new DigitalInstallWSModelManager();
            }
        }
    }
}
