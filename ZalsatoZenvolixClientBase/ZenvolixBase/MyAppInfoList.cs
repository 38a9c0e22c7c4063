using System;
using System.Collections.Generic;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机上已安装的应用的列表
    /// </summary>
    public class MyAppInfoList
    {
        private readonly List<AppInfo> _items = new List<AppInfo>();

        /// <summary>
        /// 应用数
        /// </summary>
        public int ItemCount
        {
            get
            {
                lock (_items)
                {
                    return _items.Count;
                }
            }
        }

        /// <summary>
        /// 第一个符合条件的应用，没有时为null
        /// </summary>
        public AppInfo Find(Predicate<AppInfo> match)
        {
            lock (_items)
            {
                return _items.Find(match);
            }
        }

        /// <summary>
        /// 所有应用
        /// </summary>
        public List<AppInfo> GetAllItem()
        {
            lock (_items)
            {
                return new List<AppInfo>(_items);
            }
        }

        /// <summary>
        /// 以读到的应用替换列表，然后引发 ChangeItemCount
        /// </summary>
        public void SetItems(IEnumerable<AppInfo> apps)
        {
            int count;
            lock (_items)
            {
                _items.Clear();
                _items.AddRange(apps);
                count = _items.Count;
            }
            this.OnChangeItemCount(new CommonEventArgs<int>(count));
        }

        /// <summary>
        /// 应用列表更新了
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangeItemCount;
        protected virtual void OnChangeItemCount(CommonEventArgs<int> e)
        {
            if (ChangeItemCount != null)
                ChangeItemCount(this, e);
        }
    }
}
