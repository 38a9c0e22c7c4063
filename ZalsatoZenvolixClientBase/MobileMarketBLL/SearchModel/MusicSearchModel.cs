/*
 * Searches one phone's music, ten per page by default, keeping tracks whose file name, title or
 * author contains the key, ignoring case.
 */
using System.Collections.Generic;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.SearchModel
{
    /// <summary>
    /// 搜索一部手机的音乐（按文件名、歌名或歌手），默认每页10首
    /// </summary>
    public class MusicSearchModel : SearchPageModel<MobileMusicUIModel>
    {
        private readonly MobileMusicUIManageModel _manageModel;

        /// <summary>
        /// 以手机的音乐创建
        /// </summary>
        public MusicSearchModel(MobileMusicUIManageModel manageModel)
            : base(10)
        {
            _manageModel = manageModel;
        }

        protected override List<MobileMusicUIModel> Search(string key)
        {
            // Only the file name part of the path is matched: for "/sdcard/Music/a.mp3" the key
            // "music" does not match through the folder name. An empty key returns all tracks.
            return _manageModel.GetAllItem().FindAll(m => Matches(System.IO.Path.GetFileName(m.MobileFileData.path), key)
                || Matches(m.MobileMusicEntity.Title, key) || Matches(m.MobileMusicEntity.Author, key));
        }
    }
}
