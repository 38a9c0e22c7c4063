/*
 * Base for paged searches: a caller sets SearchModelPara, Execute trims the key, calls the
 * subclass's Search, wraps the list in a CommonPageModel and reports the total count. Requests
 * made while a search is executing collapse into one flag. When the running search completes, one
 * extra search runs with the latest parameters. Matches gives subclasses a shared case-insensitive
 * substring test.
 */
using System;
using System.Collections.Generic;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.SearchModel
{
    /// <summary>
    /// 分页搜索：以参数（关键字、每页条数）搜索，结果为分页模型；不带参数时重复上次的搜索；
    /// 搜索中再要求搜索时，结束后以最新的参数再搜一次
    /// </summary>
    /// <typeparam name="T">结果类型</typeparam>
    public abstract class SearchPageModel<T> : ZalsatoExecuteAsynModel<CommonPageModel<T>>
    {
        private readonly int _defaultPerPageCount;
        /// <summary>
        /// Set when a request arrives during a run; several such requests still cause only one
        /// rerun.
        /// </summary>
        private bool _isAgain;

        /// <summary>
        /// 以没有参数时的每页条数创建
        /// </summary>
        protected SearchPageModel(int defaultPerPageCount)
        {
            _defaultPerPageCount = defaultPerPageCount;
            this.SearchModelPara = new SearchModelPara { PerPageCount = defaultPerPageCount, SearchKey = string.Empty };
        }

        /// <summary>
        /// 当前的搜索参数
        /// </summary>
        public SearchModelPara SearchModelPara { get; private set; }

        /// <summary>
        /// 最近一次搜索的分页模型
        /// </summary>
        public CommonPageModel<T> pageModel { get; private set; }

        /// <summary>
        /// 搜索结果总数改变（每次搜索后引发）
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangeTotalCount;

        /// <summary>
        /// 以参数搜索；null 为不带关键字、默认每页条数的搜索
        /// </summary>
        public void ZalsatoExecuteAsyn(SearchModelPara para)
        {
            // Replacing the parameters before the run means a rerun queued by _isAgain also uses
            // them.
            this.SearchModelPara = para ?? new SearchModelPara { PerPageCount = _defaultPerPageCount, SearchKey = string.Empty };
            this.ZalsatoExecuteAsyn();
        }

        /// <summary>
        /// 搜索；正在搜索时，这次搜索结束后再搜索一次
        /// </summary>
        public override void ZalsatoExecuteAsyn()
        {
            lock (this)
            {
                if (this.ModelState == CommonState.Executing)
                {
                    _isAgain = true;
                    return;
                }
            }
            base.ZalsatoExecuteAsyn();
        }

        protected override void OnZalsatoExecuteAsynCompleted(CommonEventArgs<CommonPageModel<T>> e)
        {
            // Completion of the finished run is reported first, then the queued rerun, if any,
            // starts.
            base.OnZalsatoExecuteAsynCompleted(e);
            bool again;
            lock (this)
            {
                again = _isAgain;
                // Cleared inside the lock, so a request arriving after this point starts its own
                // run instead of being lost.
                _isAgain = false;
            }
            if (again)
            {
                this.ZalsatoExecuteAsyn();
            }
        }

        protected override CommonPageModel<T> Execute()
        {
            // Read once, so one run uses a consistent key and page size even if the parameters are
            // replaced meanwhile.
            SearchModelPara para = this.SearchModelPara;
            // A null key counts as empty and surrounding spaces are dropped: "  qq " searches for
            // "qq".
            List<T> found = this.Search((para.SearchKey ?? string.Empty).Trim());
            // A null result from Search leaves pageModel null and reports a total of 0.
            this.pageModel = found == null ? null : new CommonPageModel<T>(found, para.PerPageCount);
            if (ChangeTotalCount != null)
                ChangeTotalCount(this, new CommonEventArgs<int>(found == null ? 0 : found.Count));
            return this.pageModel;
        }

        /// <summary>
        /// 符合关键字（空为全部）的结果；无从搜索时为null
        /// </summary>
        protected abstract List<T> Search(string key);

        /// <summary>
        /// 名称中是否含关键字（不分大小写）
        /// </summary>
        protected static bool Matches(string name, string key)
        {
            // An empty key matches everything, and a null name counts as empty, so it matches only
            // the empty key. Example: key "qq" matches "QQ Music".
            return key.Length == 0 || (name ?? string.Empty).IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
