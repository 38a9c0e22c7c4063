using System;
using System.Collections.Generic;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 已连接手机的列表与当前手机
    /// </summary>
    public class MobileManagerModel
    {
        private readonly List<IMobileModel> _items = new List<IMobileModel>();
        private IMobileModel _currentMobileModel;

        /// <summary>
        /// 当前手机，没有手机时为null
        /// </summary>
        public IMobileModel CurrentMobileModel
        {
            get { return _currentMobileModel; }
            set
            {
                if (_currentMobileModel == value)
                {
                    return;
                }
                _currentMobileModel = value;
                this.OnChangeCurrentMobileModel(new CommonEventArgs<IMobileModel>(value));
            }
        }

        /// <summary>
        /// 手机数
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
        /// 所有手机
        /// </summary>
        public List<IMobileModel> GetAllItem()
        {
            lock (_items)
            {
                return new List<IMobileModel>(_items);
            }
        }

        /// <summary>
        /// 加入手机；没有当前手机时它成为当前手机
        /// </summary>
        public void AddItem(IMobileModel mobile)
        {
            lock (_items)
            {
                _items.Add(mobile);
            }
            this.OnChangeAddItem(new CommonEventArgs<List<IMobileModel>>(new List<IMobileModel> { mobile }));
            if (this.CurrentMobileModel == null)
            {
                this.CurrentMobileModel = mobile;
            }
        }

        /// <summary>
        /// 移除手机；移除的是当前手机时，剩下的第一部成为当前手机
        /// </summary>
        public void RemoveItem(IMobileModel mobile)
        {
            IMobileModel next;
            lock (_items)
            {
                if (!_items.Remove(mobile))
                {
                    return;
                }
                next = _items.Count > 0 ? _items[0] : null;
            }
            this.OnChangeRemoveItem(new CommonEventArgs<List<IMobileModel>>(new List<IMobileModel> { mobile }));
            if (this.CurrentMobileModel == mobile)
            {
                this.CurrentMobileModel = next;
            }
        }

        /// <summary>
        /// 加入了手机（在它成为当前手机之前引发）
        /// </summary>
        public event EventHandler<CommonEventArgs<List<IMobileModel>>> ChangeAddItem;
        protected virtual void OnChangeAddItem(CommonEventArgs<List<IMobileModel>> e)
        {
            if (ChangeAddItem != null)
                ChangeAddItem(this, e);
        }

        /// <summary>
        /// 移除了手机
        /// </summary>
        public event EventHandler<CommonEventArgs<List<IMobileModel>>> ChangeRemoveItem;
        protected virtual void OnChangeRemoveItem(CommonEventArgs<List<IMobileModel>> e)
        {
            if (ChangeRemoveItem != null)
                ChangeRemoveItem(this, e);
        }

        /// <summary>
        /// 当前手机改变
        /// </summary>
        public event EventHandler<CommonEventArgs<IMobileModel>> ChangeCurrentMobileModel;
        protected virtual void OnChangeCurrentMobileModel(CommonEventArgs<IMobileModel> e)
        {
            if (ChangeCurrentMobileModel != null)
                ChangeCurrentMobileModel(this, e);
        }
    }
}
