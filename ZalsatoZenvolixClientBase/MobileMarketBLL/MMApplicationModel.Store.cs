/*
 * Sets up the store side of startup. It makes the APKFile folder under the current directory and
 * creates one DownloadManagerModel, which it publishes globally. Each local manager then loads its
 * saved items, and most of them go on to follow that download manager through a filter. Finally it
 * empties the examined-resource list, the digital-content status list and the collection.
 */
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 启动时的下载管理与本地资源
    /// </summary>
    public partial class MMApplicationModel
    {
        /// <summary>
        /// 创建本机应用的目录与下载管理，读取本地资源并让它们跟随下载管理，清空查询过的状态与收藏
        /// </summary>
        private void InitStore()
        {
            Directory.CreateDirectory(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "APKFile"));
            DownloadManagerModel downloads = new DownloadManagerModel();
            ZenvolixGlobalModel.Instance.DownloadManagerModel = downloads;
            LocalResourceManagerModel.Instance.Load();
            // Downloads are split by TypeId: items whose TypeId equals ThemeTypeId go only to
            // LocalThemeManagerModel, and every other item goes to LocalResourceManagerModel.
            LocalResourceManagerModel.Instance.Follow(downloads, item => item.TypeId != ThemeTypeId);
            LocalThemeManagerModel.Instance.Load();
            LocalThemeManagerModel.Instance.Follow(downloads, item => item.TypeId == ThemeTypeId);
            // OffResourceManagerModel and LocalFileManagerModel only load; they are not attached
            // to the download manager.
            OffResourceManagerModel.Instance.Load();
            LocalFileManagerModel.Instance.Load();
            LocalMusicManagerModel.Instance.Load();
            // The music, read and anime managers follow with a filter that accepts every item.
            LocalMusicManagerModel.Instance.Follow(downloads, item => true);
            LocalReadManagerModel.Instance.Load();
            LocalReadManagerModel.Instance.Follow(downloads, item => true);
            LocalAnimeManagerModel.Instance.Load();
            LocalAnimeManagerModel.Instance.Follow(downloads, item => true);
            ExamineResourceManageModel.Instance.Reset(new ResourceEntity[0]);
            DigitalContentStatusManageModel.Instance.Reset(new DigitalContentStatusEntity[0]);
            CollectManagerModel.Instance.Reset();
        }

        /// <summary>
        /// 主题资源的类别
        /// </summary>
        public const string ThemeTypeId = "theme";
    }
}
