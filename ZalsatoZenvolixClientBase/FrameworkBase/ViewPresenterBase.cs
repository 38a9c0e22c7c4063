/*
 * Base class for presenters tied to a view interface. The constructor runs OnStructureInit. Every
 * assignment to View runs OnViewChanged with the new and old values, and then runs
 * OnInitViewComplete when the new view is not null. Dispose only forwards to OnDispose.
 */
using System;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 视图的处理者：构造时初始化数据，接上视图后设置视图
    /// </summary>
    /// <typeparam name="T">视图接口</typeparam>
    public abstract class ViewPresenterBase<T> : IDisposable where T : class
    {
        private T _view;

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected ViewPresenterBase()
        {
            // Called from the base constructor, so an override runs before the derived
            // constructor's body has set anything.
            this.OnStructureInit();
        }

        /// <summary>
        /// 初始化数据并接上视图
        /// </summary>
        protected ViewPresenterBase(T view)
            : this()
        {
            this.View = view;
        }

        /// <summary>
        /// 视图；接上新视图后设置它
        /// </summary>
        public T View
        {
            get { return _view; }
            set
            {
                T oldView = _view;
                _view = value;
                // Runs on every assignment, even when the same view or null is assigned again. The
                // field already holds the new value when it runs.
                this.OnViewChanged(value, oldView);
                if (value != null)
                {
                    // Assigning null detaches the view without running view setup.
                    this.OnInitViewComplete();
                }
            }
        }

        /// <summary>
        /// 视图显示后开始的工作
        /// </summary>
        public virtual void PresenterInit()
        {
        }

        /// <summary>
        /// 构造时初始化数据
        /// </summary>
        protected virtual void OnStructureInit()
        {
        }

        /// <summary>
        /// 接上视图后设置视图
        /// </summary>
        protected virtual void OnInitViewComplete()
        {
        }

        /// <summary>
        /// 视图改变
        /// </summary>
        protected virtual void OnViewChanged(T newview, T oldview)
        {
        }

        /// <summary>
        /// 释放
        /// </summary>
        protected virtual void OnDispose()
        {
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            this.OnDispose();
        }
    }
}
