/*
 * Keeps at most one task per resource. CreateModel builds a candidate through the factory, then
 * inside the Items lock returns the item Exists finds for it, or adds the candidate when it finds
 * none.
 */
using System;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 一部手机上按资源创建的任务：同一资源只有一个任务
    /// </summary>
    /// <typeparam name="TModel">任务类型</typeparam>
    /// <typeparam name="TEntity">资源类型</typeparam>
    public class TaskManagerModel<TModel, TEntity> : ManagerModel<TModel> where TModel : class
    {
        private readonly Func<TEntity, TModel> _create;

        /// <summary>
        /// 以创建任务的方法创建
        /// </summary>
        public TaskManagerModel(Func<TEntity, TModel> create)
        {
            _create = create;
        }

        /// <summary>
        /// 资源的任务：已有时返回它，否则创建并加入
        /// </summary>
        public TModel CreateModel(TEntity entity)
        {
            // The factory runs outside the lock, so a candidate is built even when an existing
            // task is returned, and that candidate is then discarded.
            TModel model = _create(entity);
            lock (Items)
            {
                TModel existing = this.Exists(model);
                if (existing != null)
                {
                    return existing;
                }
                this.AddItem(model);
                return model;
            }
        }
    }
}
