/*
 * Keeps a list of items under a lock on the list, rejecting duplicates as judged by the
 * overridable IsSame. Add, remove and reset each change the list and read its count inside the
 * lock. They then raise add or remove events, followed by the count event, on the calling thread
 * after the lock is released. Readers get copies or single lookups, so they never hold the live
 * list.
 */
using System;
using System.Collections.Generic;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 一组对象的列表：加入、移除、查找，变化时引发事件（事件在调用者的线程上引发）
    /// </summary>
    /// <typeparam name="T">对象类型</typeparam>
    public class ManagerModel<T>
    {
        /// <summary>
        /// 列表本身；改动时须锁住它
        /// </summary>
        protected readonly List<T> Items = new List<T>();

        /// <summary>
        /// 对象数
        /// </summary>
        public int ItemCount
        {
            get
            {
                lock (Items)
                {
                    return Items.Count;
                }
            }
        }

        /// <summary>
        /// 所有对象（副本）
        /// </summary>
        public List<T> GetAllItem()
        {
            lock (Items)
            {
                // A copy, so callers can iterate it while other threads add or remove.
                return new List<T>(Items);
            }
        }

        /// <summary>
        /// 第一个符合条件的对象，没有时为默认值
        /// </summary>
        public T Find(Predicate<T> match)
        {
            lock (Items)
            {
                // The predicate runs while the lock is held, so a slow predicate blocks every
                // other caller.
                return Items.Find(match);
            }
        }

        /// <summary>
        /// 列表中与 item 相同的对象，没有时为默认值
        /// </summary>
        public T Exists(T item)
        {
            // Returns the stored instance rather than a bool, so with an overridden IsSame callers
            // get the list's own object.
            return this.Find(child => this.IsSame(child, item));
        }

        /// <summary>
        /// 加入对象；已有相同的对象时不加入
        /// </summary>
        public virtual void AddItem(T item)
        {
            int count;
            lock (Items)
            {
                // The duplicate check and the add happen in one lock, so two threads adding equal
                // items add it only once. A duplicate returns silently with no events.
                if (Items.Exists(child => this.IsSame(child, item)))
                {
                    return;
                }
                Items.Add(item);
                count = Items.Count;
            }
            // Events are raised outside the lock so handlers can call back into the model. The
            // count passed was taken inside the lock.
            this.OnChangeAddItem(new CommonEventArgs<List<T>>(new List<T> { item }));
            this.OnChangeItemCount(new CommonEventArgs<int>(count));
        }

        /// <summary>
        /// 移除与 item 相同的对象；没有时返回 false
        /// </summary>
        public virtual bool RemoveItem(T item)
        {
            return this.RemoveListItem(new List<T> { item }) > 0;
        }

        /// <summary>
        /// 移除与列表中各项相同的对象，返回移除的个数
        /// </summary>
        public int RemoveListItem(List<T> list)
        {
            List<T> removed = new List<T>();
            int count;
            lock (Items)
            {
                foreach (T item in list)
                {
                    // Only the first match is removed for each entry. If the list holds A twice,
                    // [A] leaves one A, while [A, A] removes both.
                    int index = Items.FindIndex(child => this.IsSame(child, item));
                    if (index >= 0)
                    {
                        // Records the stored instance rather than the argument, so handlers see
                        // what was actually in the list.
                        removed.Add(Items[index]);
                        Items.RemoveAt(index);
                    }
                }
                count = Items.Count;
            }
            // When nothing matched, no events are raised and the result is 0.
            if (removed.Count > 0)
            {
                // Runs outside the lock and before any event.
                this.OnItemsRemoved(removed);
                this.OnChangeRemoveItem(new CommonEventArgs<List<T>>(removed));
                this.OnChangeItemCount(new CommonEventArgs<int>(count));
            }
            return removed.Count;
        }

        /// <summary>
        /// 以新的列表替换全部对象：原有的对象以 ChangeRemoveItem、新的对象以 ChangeAddItem 报告
        /// （不经 OnItemsRemoved），最后引发 ChangeItemCount
        /// </summary>
        public void Reset(IEnumerable<T> items)
        {
            // Copied before taking the lock, so enumerating a lazy sequence does not happen while
            // the lock is held.
            List<T> added = new List<T>(items);
            List<T> removed;
            lock (Items)
            {
                removed = new List<T>(Items);
                Items.Clear();
                // No duplicate check here, so after Reset the list can hold items that IsSame
                // treats as equal.
                Items.AddRange(added);
            }
            if (removed.Count > 0)
            {
                this.OnChangeRemoveItem(new CommonEventArgs<List<T>>(removed));
            }
            if (added.Count > 0)
            {
                this.OnChangeAddItem(new CommonEventArgs<List<T>>(new List<T>(added)));
            }
            // Raised even when both lists are empty. added.Count equals the list size right after
            // the swap.
            this.OnChangeItemCount(new CommonEventArgs<int>(added.Count));
        }

        /// <summary>
        /// 两个对象是否相同（默认为 Equals）
        /// </summary>
        protected virtual bool IsSame(T item, T other)
        {
            // object.Equals treats two nulls as the same, and null and non-null as different.
            return object.Equals(item, other);
        }

        /// <summary>
        /// 对象移除之后、事件引发之前调用
        /// </summary>
        protected virtual void OnItemsRemoved(List<T> removed)
        {
        }

        /// <summary>
        /// 加入了对象
        /// </summary>
        public event EventHandler<CommonEventArgs<List<T>>> ChangeAddItem;
        protected virtual void OnChangeAddItem(CommonEventArgs<List<T>> e)
        {
            // Copied to a local so an unsubscribe between the check and the call cannot leave a
            // null handler.
            EventHandler<CommonEventArgs<List<T>>> handler = ChangeAddItem;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// 移除了对象
        /// </summary>
        public event EventHandler<CommonEventArgs<List<T>>> ChangeRemoveItem;
        protected virtual void OnChangeRemoveItem(CommonEventArgs<List<T>> e)
        {
            EventHandler<CommonEventArgs<List<T>>> handler = ChangeRemoveItem;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// 对象数改变
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangeItemCount;
        protected virtual void OnChangeItemCount(CommonEventArgs<int> e)
        {
            EventHandler<CommonEventArgs<int>> handler = ChangeItemCount;
            if (handler != null)
                handler(this, e);
        }
    }
}
