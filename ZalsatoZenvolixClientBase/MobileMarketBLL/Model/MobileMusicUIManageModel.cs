/*
 * Holds the songs that the file scan found on one phone, one MobileMusicUIModel per music file,
 * inside a ManagerModel that keeps the list and its count. Reset rebuilds the list from scanned
 * file data. RemoveItem is how a song deleted from the phone leaves the list. Count changes from
 * the inner manager are raised again as ChangeItemCount with this object as sender, so listeners
 * never touch the inner list. The search model is built over this instance in the constructor.
 */
using System;
using System.Collections.Generic;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.SearchModel;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 一部手机上的音乐（来自文件检索），及其搜索
    /// </summary>
    public class MobileMusicUIManageModel
    {
        private readonly MMMobileModel _mobileModel;
        /// <summary>
        /// Inner list; every add, remove or reset of it drives the ChangeItemCount forwarding set
        /// up in the constructor.
        /// </summary>
        private readonly ManagerModel<MobileMusicUIModel> _items = new ManagerModel<MobileMusicUIModel>();

        /// <summary>
        /// 以手机创建
        /// </summary>
        public MobileMusicUIManageModel(MMMobileModel mobileModel)
        {
            _mobileModel = mobileModel;
            this.SearchModel = new MusicSearchModel(this);
            // Subscribed once here with this object as sender, so ChangeItemCount follows every
            // count change of _items for the object's lifetime.
            _items.ChangeItemCount += (sender, e) =>
            {
                if (ChangeItemCount != null)
                    ChangeItemCount(this, e);
            };
        }

        /// <summary>
        /// 搜索
        /// </summary>
        public MusicSearchModel SearchModel { get; private set; }

        /// <summary>
        /// 歌曲数
        /// </summary>
        public int ItemCount
        {
            get { return _items.ItemCount; }
        }

        /// <summary>
        /// 歌曲数改变
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangeItemCount;

        /// <summary>
        /// 所有歌曲
        /// </summary>
        public List<MobileMusicUIModel> GetAllItem()
        {
            return _items.GetAllItem();
        }

        /// <summary>
        /// 以检索到的音乐文件替换歌曲（同一路径的歌曲保留其模型）
        /// </summary>
        public void Reset(List<MobileFileData> files)
        {
            // Snapshot taken before Reset so that existing models can be matched by path.
            List<MobileMusicUIModel> old = _items.GetAllItem();
            // Each scanned file reuses the old model with the same path, which keeps its parsed
            // title, author and operation state; otherwise the file gets a new model. For example,
            // old paths A and B with new files B and C give [old B, new C], and A is dropped.
            // Matching uses the exact path string and searches the old list once per file.
            _items.Reset(files.ConvertAll(f => old.Find(m => m.MobileFileData.path == f.path) ?? new MobileMusicUIModel(_mobileModel, f)));
        }

        /// <summary>
        /// 移除一首歌曲（已从手机删除）
        /// </summary>
        internal void RemoveItem(MobileMusicUIModel model)
        {
            _items.RemoveItem(model);
        }
    }
}
