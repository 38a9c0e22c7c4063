/*
 * Stores downloaded resources in three separate lists, each with its own XML file: apps, themes
 * and offline-package apps. All three share ResourceStoreModel. It keys items by Id, searches by
 * ResourceName, and deletes an item's LocalFullPath file when the item is removed.
 */
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 本机的一组资源（应用或主题），可按名称搜索；移除时删除资源的文件
    /// </summary>
    public class ResourceStoreModel : StoredManagerModel<ResourceEntity>
    {
        /// <summary>
        /// 保存在 Config 下的 fileName 中
        /// </summary>
        protected ResourceStoreModel(string fileName)
            : base(fileName, item => item.Id, item => item.LocalFullPath)
        {
            // Each search reads the list as it is then, so results follow items added or removed
            // after creation.
            this.SearchModel = new LocalSearchModel<ResourceEntity>(this, item => item.ResourceName);
        }

        /// <summary>
        /// 按名称搜索
        /// </summary>
        public LocalSearchModel<ResourceEntity> SearchModel { get; private set; }
    }

    /// <summary>
    /// 下载到本机的应用（Config\LocalResource.xml）
    /// </summary>
    public class LocalResourceManagerModel : ResourceStoreModel
    {
        /// <summary>
        /// Private, so Instance is the only object over LocalResource.xml; the theme and offline
        /// lists do the same with their own files.
        /// </summary>
        private LocalResourceManagerModel()
            : base("LocalResource.xml")
        {
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static LocalResourceManagerModel Instance { get; } = new LocalResourceManagerModel();
    }
}

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 下载到本机的主题（Config\LocalTheme.xml）
    /// </summary>
    public class LocalThemeManagerModel : ResourceStoreModel
    {
        private LocalThemeManagerModel()
            : base("LocalTheme.xml")
        {
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static LocalThemeManagerModel Instance { get; } = new LocalThemeManagerModel();
    }

    /// <summary>
    /// 离线包中的应用（Config\OffResource.xml）
    /// </summary>
    public class OffResourceManagerModel : ResourceStoreModel
    {
        private OffResourceManagerModel()
            : base("OffResource.xml")
        {
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static OffResourceManagerModel Instance { get; } = new OffResourceManagerModel();
    }
}
