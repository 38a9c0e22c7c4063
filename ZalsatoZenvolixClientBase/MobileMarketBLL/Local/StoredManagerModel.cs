/*
 * Gives a list of objects a file in the Config folder. Load fills the list from the file, and
 * Replace or any change in item count writes the whole list back. Items are told apart by a key
 * function, and an optional path function names a local file that is deleted when its item is
 * removed. Follow hooks the list to a download manager's completed list, so finished downloads of
 * the right type are added. LocalSearchModel filters any such list by name on a thread-pool thread
 * and pages the matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 保存在程序数据目录 Config 下一个 XML 文件中的列表，以键区分对象；每次改变后保存。
    /// 可跟随下载管理：下载完成的同类资源自动加入。
    /// </summary>
    /// <typeparam name="T">对象类型</typeparam>
    public class StoredManagerModel<T> : ManagerModel<T> where T : class
    {
        private readonly string _fileName;
        private readonly Func<T, string> _key;
        private readonly Func<T, string> _localFile;
        /// <summary>
        /// True only while Load runs, so filling the list from the file does not save it straight
        /// back.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// 以文件名、取键的方法和取本机文件的方法（移除时删除该文件；null 为不删除）创建
        /// </summary>
        public StoredManagerModel(string fileName, Func<T, string> key, Func<T, string> localFile)
        {
            _fileName = fileName;
            _key = key;
            _localFile = localFile;
        }

        /// <summary>
        /// 读取保存的列表
        /// </summary>
        public void Load()
        {
            _loading = true;
            try
            {
                // A null result becomes an empty list. The finally clears the flag even if reading
                // throws.
                this.Reset(XmlFileStore.Load<List<T>>(XmlFileStore.ConfigPath(_fileName)) ?? new List<T>());
            }
            finally
            {
                _loading = false;
            }
        }

        /// <summary>
        /// 加入对象，替换键相同的对象
        /// </summary>
        public void AddOrReplace(T item)
        {
            if (!this.Replace(item))
            {
                this.AddItem(item);
            }
        }

        /// <summary>
        /// 以对象替换键相同的对象并保存；没有键相同的对象时返回 false
        /// </summary>
        public bool Replace(T item)
        {
            lock (Items)
            {
                // Keys are compared with ==, so two items whose keys are both null count as the
                // same. The save happens after the lock is released; SaveConfig takes the lock
                // again.
                int index = Items.FindIndex(child => this.IsSame(child, item));
                if (index < 0)
                {
                    return false;
                }
                Items[index] = item;
            }
            this.SaveConfig();
            return true;
        }

        /// <summary>
        /// 保存列表
        /// </summary>
        public void SaveConfig()
        {
            lock (Items)
            {
                XmlFileStore.Save(XmlFileStore.ConfigPath(_fileName), Items);
            }
        }

        /// <summary>
        /// 下载管理中下载完成的、符合条件的 T 类资源加入列表
        /// </summary>
        public void Follow(DownloadManagerModel downloadManagerModel, Predicate<T> accept)
        {
            downloadManagerModel.CompletedManagerModel.ChangeAddItem += (sender, e) =>
            {
                // Entities of another type fail the cast and are skipped. AddOrReplace keeps a
                // download that completes again from appearing twice. Each call to Follow adds one
                // more handler.
                foreach (IDownloadModel download in e.Result)
                {
                    T item = download.DownloadEntity as T;
                    if (item != null && accept(item))
                    {
                        this.AddOrReplace(item);
                    }
                }
            };
        }

        protected override bool IsSame(T item, T other)
        {
            return _key(item) == _key(other);
        }

        protected override void OnItemsRemoved(List<T> removed)
        {
            if (_localFile == null)
            {
                return;
            }
            foreach (T item in removed)
            {
                string file = _localFile(item);
                // Empty paths and files already gone are passed over.
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                {
                    File.Delete(file);
                }
            }
        }

        protected override void OnChangeItemCount(CommonEventArgs<int> e)
        {
            // The list is saved before the base handling runs.
            if (!_loading)
            {
                this.SaveConfig();
            }
            base.OnChangeItemCount(e);
        }
    }

    /// <summary>
    /// 在一个列表中按名称搜索并分页；不给条件时沿用上次的条件
    /// </summary>
    /// <typeparam name="T">对象类型</typeparam>
    public class LocalSearchModel<T> : ZalsatoExecuteAsynModel<CommonPageModel<T>>
    {
        private readonly ManagerModel<T> _manager;
        private readonly Func<T, string> _name;
        private readonly object _lock = new object();
        private SearchModelPara _para;

        /// <summary>
        /// 以列表和取名称的方法创建
        /// </summary>
        public LocalSearchModel(ManagerModel<T> manager, Func<T, string> name)
        {
            _manager = manager;
            _name = name;
        }

        /// <summary>
        /// 最近一次搜索的分页
        /// </summary>
        public CommonPageModel<T> PageModel { get; private set; }

        /// <summary>
        /// 以条件搜索；null 为沿用上次的条件
        /// </summary>
        public void ZalsatoExecuteAsyn(SearchModelPara para)
        {
            if (para != null)
            {
                _para = para;
            }
            this.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// 在后台线程搜索；每次调用都搜索
        /// </summary>
        public override void ZalsatoExecuteAsyn()
        {
            // Each call queues a separate search.
            ThreadPool.QueueUserWorkItem(delegate { this.ZalsatoExecute(); });
        }

        protected override CommonPageModel<T> Execute()
        {
            // The lock lets only one search run at a time; when several are queued, PageModel
            // holds the result of whichever finished last.
            lock (_lock)
            {
                // With no earlier condition, the page size comes from LocalPerPageCount and the
                // key is empty.
                SearchModelPara para = _para ?? new SearchModelPara { PerPageCount = MMApplicationModel.Instance.ConfigData.LocalPerPageCount };
                string key = (para.SearchKey ?? string.Empty).Trim();
                // Uses the trimmed key as a case-insensitive substring, and an empty key matches
                // every item; e.g. " ab " finds "Tab" and "ABC". A null name counts as empty.
                List<T> found = _manager.GetAllItem().FindAll(item => key.Length == 0 || (_name(item) ?? string.Empty).IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0);
                this.PageModel = new CommonPageModel<T>(found, para.PerPageCount);
                return this.PageModel;
            }
        }
    }
}
