/*
 * Keeps one stored list per kind of downloaded content (music, reading, anime), each a singleton
 * built on StoredManagerModel and paired with a search model over the same list. DigitalStoreModel
 * tells the stored manager how to tell entries apart and where each entry's file lives, and
 * DigitalSearchModel tells the search which text to match. Each singleton creates its search model
 * in its own constructor and passes itself, so the search works on that same manager.
 */
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent
{
    /// <summary>
    /// 下载到本机的一类数字内容（以内容编号区分），可按文件名搜索；移除时删除下载的文件
    /// </summary>
    public class DigitalStoreModel<TEntity> : StoredManagerModel<TEntity> where TEntity : DigitalEntityBase
    {
        /// <summary>
        /// 保存在 Config 下的 fileName 中
        /// </summary>
        protected DigitalStoreModel(string fileName)
            : base(fileName, item => item.ResourceID, item => item.LocalFullPath)
        {
        }
    }

    /// <summary>
    /// 在下载的内容中按文件名搜索
    /// </summary>
    public class DigitalSearchModel<TEntity> : LocalSearchModel<TEntity> where TEntity : DigitalEntityBase
    {
        /// <summary>
        /// Matches on FileName only.
        /// </summary>
        public DigitalSearchModel(ManagerModel<TEntity> manager)
            : base(manager, item => item.FileName)
        {
        }
    }

    /// <summary>
    /// 搜索下载的音乐
    /// </summary>
    public class LocalMusicSearchModel : DigitalSearchModel<MusicEntity>
    {
        public LocalMusicSearchModel(ManagerModel<MusicEntity> manager)
            : base(manager)
        {
        }
    }

    /// <summary>
    /// 搜索下载的动漫
    /// </summary>
    public class LocalAnimeSearchModel : DigitalSearchModel<AnimeEntity>
    {
        public LocalAnimeSearchModel(ManagerModel<AnimeEntity> manager)
            : base(manager)
        {
        }
    }

    /// <summary>
    /// 下载到本机的音乐（Config\LocalMusic.xml）
    /// </summary>
    public class LocalMusicManagerModel : DigitalStoreModel<MusicEntity>
    {
        /// <summary>
        /// The file name given here picks the stored list; the three managers use different names,
        /// so their lists stay apart.
        /// </summary>
        private LocalMusicManagerModel()
            : base("LocalMusic.xml")
        {
            // Built here from this, so the search model exists as soon as Instance does.
            this.SearchModel = new LocalMusicSearchModel(this);
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static LocalMusicManagerModel Instance { get; } = new LocalMusicManagerModel();

        /// <summary>
        /// 按文件名搜索
        /// </summary>
        public LocalMusicSearchModel SearchModel { get; private set; }
    }

    /// <summary>
    /// 下载到本机的阅读（Config\LocalRead.xml）
    /// </summary>
    public class LocalReadManagerModel : DigitalStoreModel<ReadEntity>
    {
        private LocalReadManagerModel()
            : base("LocalRead.xml")
        {
            // Reading has no search subclass of its own and uses the generic model directly, which
            // is why its SearchModel type differs from the music and anime managers.
            this.SearchModel = new DigitalSearchModel<ReadEntity>(this);
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static LocalReadManagerModel Instance { get; } = new LocalReadManagerModel();

        /// <summary>
        /// 按文件名搜索
        /// </summary>
        public DigitalSearchModel<ReadEntity> SearchModel { get; private set; }
    }

    /// <summary>
    /// 下载到本机的动漫（Config\LocalAnime.xml）
    /// </summary>
    public class LocalAnimeManagerModel : DigitalStoreModel<AnimeEntity>
    {
        private LocalAnimeManagerModel()
            : base("LocalAnime.xml")
        {
            // The anime search subclass is used here, matching by FileName just like the generic
            // model.
            this.SearchModel = new LocalAnimeSearchModel(this);
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static LocalAnimeManagerModel Instance { get; } = new LocalAnimeManagerModel();

        /// <summary>
        /// 按文件名搜索
        /// </summary>
        public LocalAnimeSearchModel SearchModel { get; private set; }
    }
}
