using System;
using System.Collections.Generic;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 线程安全的列表，增删时引发增加、移除和数量改变
    /// </summary>
    /// <typeparam name="T">元素类型</typeparam>
    public class ListManagerModel<T>
    {
        private readonly List<T> _items = new List<T>();

        /// <summary>
        /// 元素数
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
        /// 所有元素
        /// </summary>
        public List<T> GetAllItem()
        {
            lock (_items)
            {
                return new List<T>(_items);
            }
        }

        /// <summary>
        /// 第一个符合条件的元素，没有时为默认值
        /// </summary>
        public T Find(Predicate<T> match)
        {
            lock (_items)
            {
                return _items.Find(match);
            }
        }

        /// <summary>
        /// 加入一个元素
        /// </summary>
        public void AddItem(T item)
        {
            this.AddListItem(new List<T> { item });
        }

        /// <summary>
        /// 加入多个元素
        /// </summary>
        public void AddListItem(List<T> items)
        {
            if (items.Count == 0)
            {
                return;
            }
            int count;
            lock (_items)
            {
                _items.AddRange(items);
                count = _items.Count;
            }
            if (ChangeAddItem != null)
                ChangeAddItem(this, new CommonEventArgs<List<T>>(new List<T>(items)));
            this.OnChangeItemCount(count);
        }

        /// <summary>
        /// 移除一个元素
        /// </summary>
        public void RemoveItem(T item)
        {
            this.RemoveListItem(new List<T> { item });
        }

        /// <summary>
        /// 移除多个元素（不在列表中的忽略）
        /// </summary>
        public void RemoveListItem(List<T> items)
        {
            List<T> removed = new List<T>();
            int count;
            lock (_items)
            {
                foreach (T item in items)
                {
                    if (_items.Remove(item))
                    {
                        removed.Add(item);
                    }
                }
                count = _items.Count;
            }
            if (removed.Count == 0)
            {
                return;
            }
            if (ChangeRemoveItem != null)
                ChangeRemoveItem(this, new CommonEventArgs<List<T>>(removed));
            this.OnChangeItemCount(count);
        }

        /// <summary>
        /// 以新的元素替换全部元素
        /// </summary>
        public void Reset(List<T> items)
        {
            List<T> removed;
            lock (_items)
            {
                removed = new List<T>(_items);
                _items.Clear();
                _items.AddRange(items);
            }
            if (removed.Count > 0 && ChangeRemoveItem != null)
                ChangeRemoveItem(this, new CommonEventArgs<List<T>>(removed));
            if (items.Count > 0 && ChangeAddItem != null)
                ChangeAddItem(this, new CommonEventArgs<List<T>>(new List<T>(items)));
            this.OnChangeItemCount(items.Count);
        }

        /// <summary>
        /// 加入了元素
        /// </summary>
        public event EventHandler<CommonEventArgs<List<T>>> ChangeAddItem;

        /// <summary>
        /// 移除了元素
        /// </summary>
        public event EventHandler<CommonEventArgs<List<T>>> ChangeRemoveItem;

        /// <summary>
        /// 元素数改变
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangeItemCount;

        private void OnChangeItemCount(int count)
        {
            if (ChangeItemCount != null)
                ChangeItemCount(this, new CommonEventArgs<int>(count));
        }
    }
}
