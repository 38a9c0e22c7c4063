/*
 * Splits a list into pages of PerPageCount items; SearchModelPara only carries a key and a page
 * size. The constructor shows page 1 without raising events. Load clamps the page number, slices
 * the list, then raises page count, page index and current page in that order. The list is held by
 * reference, so later changes to it show up in AllCount and PageCount.
 */
using System;
using System.Collections.Generic;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 搜索参数：关键字与每页条数
    /// </summary>
    public class SearchModelPara
    {
        /// <summary>
        /// 关键字（空为全部）
        /// </summary>
        public string SearchKey { get; set; }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PerPageCount { get; set; }
    }

    /// <summary>
    /// 分页：一组结果按每页条数分页，Load 载入一页并引发页数、页码和当前页改变
    /// </summary>
    /// <typeparam name="T">结果类型</typeparam>
    public class CommonPageModel<T>
    {
        private readonly List<T> _all;

        /// <summary>
        /// 以全部结果和每页条数创建，当前页为第一页
        /// </summary>
        public CommonPageModel(List<T> all, int perPageCount)
        {
            _all = all;
            // A size of zero or less means one page holding everything. Math.Max keeps the size at
            // least 1, so an empty list never makes PageCount divide by zero.
            this.PerPageCount = perPageCount > 0 ? perPageCount : Math.Max(all.Count, 1);
            this.PageIndex = 1;
            this.ListCurrent = _all.GetRange(0, Math.Min(this.PerPageCount, _all.Count));
        }

        /// <summary>
        /// 结果总数
        /// </summary>
        public int AllCount
        {
            get { return _all.Count; }
        }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PerPageCount { get; private set; }

        /// <summary>
        /// 页数
        /// </summary>
        public int PageCount
        {
            // Ceiling division: 25 items at 10 per page gives (25+9)/10 = 3 pages, and an empty
            // list gives 0.
            get { return (_all.Count + this.PerPageCount - 1) / this.PerPageCount; }
        }

        /// <summary>
        /// 当前页码（从1起）
        /// </summary>
        public int PageIndex { get; private set; }

        /// <summary>
        /// 当前页的结果
        /// </summary>
        public List<T> ListCurrent { get; private set; }

        /// <summary>
        /// 页数改变
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangePageCount;

        /// <summary>
        /// 页码改变
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangePageIndex;

        /// <summary>
        /// 当前页改变
        /// </summary>
        public event EventHandler<CommonEventArgs<List<T>>> ChangeListCurrent;

        /// <summary>
        /// 载入一页（页码超出范围时取最近的一页）
        /// </summary>
        public void Load(int pageIndex)
        {
            // Clamped to the range 1..PageCount. With 3 pages, Load(7) shows page 3 and Load(0)
            // shows page 1. For an empty list PageCount is 0, so the index becomes 1, start is 0
            // and the page is empty.
            this.PageIndex = Math.Max(1, Math.Min(pageIndex, this.PageCount));
            int start = (this.PageIndex - 1) * this.PerPageCount;
            // The last page may be short: page 3 of 25 items starts at 20 and takes min(10, 5) = 5
            // items.
            this.ListCurrent = _all.GetRange(start, Math.Min(this.PerPageCount, _all.Count - start));
            if (ChangePageCount != null)
                ChangePageCount(this, new CommonEventArgs<int>(this.PageCount));
            if (ChangePageIndex != null)
                ChangePageIndex(this, new CommonEventArgs<int>(this.PageIndex));
            if (ChangeListCurrent != null)
                ChangeListCurrent(this, new CommonEventArgs<List<T>>(this.ListCurrent));
        }
    }
}
