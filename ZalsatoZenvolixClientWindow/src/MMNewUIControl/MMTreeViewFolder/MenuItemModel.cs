/*
 * Holds the state of one tree-menu node (text, count, selection, expansion, enabled, delete and
 * new flags) and raises a change event from each property setter only when the value actually
 * differs. Nodes link downward through ListChildUIModel and upward through Parent, but neither
 * constructor sets Parent on the children, so callers must link it themselves. Remove takes the
 * node out of its parent's list, raises Removed and then calls Dispose, which detaches subscribers
 * from most events. Nothing in this class raises Click or RemovedItem; other code raises them
 * through their public methods.
 */
using System;
using System.Collections.Generic;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTreeViewFolder
{
    public class MenuItemModel: IDisposable
    {
        /// <summary>
        /// SubMenus
        /// </summary>
        public MenuItemModel(string name,List<MenuItemModel> childs)
        {
            MenuText = name;
            ListChildUIModel = childs;
        }

        /// <summary>
        /// ListChildUIModel stays null until it is assigned.
        /// </summary>
        public MenuItemModel(string name)
        {
            MenuText = name;
        }

        public string MenuText { get; set; }

        private int _count;

        public int Count
        {
            get { return _count; }
            set
            {
                // A change event fires only on a real change: a new item has Count 0, so setting 0
                // raises nothing, while setting 3 raises ChangeCount carrying 3.
                if (_count != value)
                {
                    _count = value;
                    OnChangeCount(new CommonEventArgs<int>(value));                    
                }
            }
        }

        public List<MenuItemModel> ListChildUIModel
        {
            get;
            set;
        }

        /// <summary>
        /// Because the field is protected, a subclass that writes it directly changes the selection
        /// without raising ChangeIsSelect.
        /// </summary>
        protected  bool _IsSelect;

        public bool IsSelect
        {
            get { return _IsSelect; }
            set
            {
                if(_IsSelect!=value)
                {
                    _IsSelect=value;
                    RaiseChangeIsSelect(_IsSelect);
                }
            }
        }

        private bool _expansion;
        public bool Expansion
        {
            get { return _expansion; }
            set
            {
                if(_expansion!=value)
                {
                    _expansion = value;
                    OnChangeExpansion(new CommonEventArgs<bool>(value));
                }
            }
        }
        /// <summary>
        /// Enable starts as true, unlike the other flags, so the first assignment of true raises
        /// nothing and only a change to false raises ChangeEnabled.
        /// </summary>
        private bool _enable=true;
        public bool Enable
        {
            get { return _enable; }
            set
            {
                if (_enable != value)
                {
                    _enable = value;
                    OnChangeEnabled(new CommonEventArgs<bool>(value));
                }
            }
        }

        public bool IsRoot { get; set; }

        /// <summary>
        /// Remove depends on this link; while it is null, Remove does nothing.
        /// </summary>
        public MenuItemModel Parent { get; set; }

        public MenuItemModel Defalut { get; set; }

        private bool _hasDelete;
        public bool HasDelete
        {
            get { return _hasDelete; }
            set
            {
                if (_hasDelete != value)
                {
                    _hasDelete = value;
                    OnChangeHasDelete(new CommonEventArgs<bool>(value));
                }
            }
        }

        public event EventHandler<CommonEventArgs<bool>> ChangeHasDelete;
        protected virtual void OnChangeHasDelete(CommonEventArgs<bool> e)
        {
            // The delegate is copied to a local so it is read once, and a handler that
            // unsubscribes after the null check cannot turn the call into a null invocation.
            EventHandler<CommonEventArgs<bool>> handle = ChangeHasDelete;
            if (handle != null)
            {
                handle(this, e);
            }
        }

        /// <summary>
        /// 是否是新添加的
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeIsNew;
        protected virtual void OnChangeIsNew(CommonEventArgs<bool> e)
        {
            EventHandler<CommonEventArgs<bool>> handle = ChangeIsNew;
            if (handle != null)
            {
                handle(this, e);
            }
        }
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set
            {
                if(_isNew!=value)
                {
                    _isNew = value;
                    OnChangeIsNew(new CommonEventArgs<bool>(value));
                }
            }
        }

        /// <summary>
        /// Setting the event fields to null drops every subscriber of those events, so they are no
        /// longer referenced or notified; children and Parent are left untouched, and repeated
        /// calls have the same effect.
        /// </summary>
        public void Dispose()
        {
            ChangeCount = null;
            ChangeEnabled = null;
            ChangeExpansion = null;
            ChangeHasDelete = null;
            ChangeIsNew = null;
            ChangeIsSelect = null;
            RemovedItem = null;
        }

        public event EventHandler<CommonEventArgs<int>> ChangeCount;
        protected virtual void OnChangeCount(CommonEventArgs<int> e)
        {
            EventHandler<CommonEventArgs<int>> handle = ChangeCount;
            if (handle != null)
            {
                handle(this, e);
            }
        }

        public event EventHandler<CommonEventArgs<bool>> ChangeIsSelect;

        /// <summary>
        /// Unlike the other raisers this one is not virtual and builds its own event args from the
        /// value passed, which the setter supplies after storing it.
        /// </summary>
        protected void RaiseChangeIsSelect(bool IsSelect)
        {
            EventHandler<CommonEventArgs<bool>> handler = this.ChangeIsSelect;
            if (handler != null)
            {
                handler(this, new CommonEventArgs<bool>(IsSelect));
            }
        }


        public event EventHandler<CommonEventArgs<MenuItemModel>> Click;
        /// <summary>
        /// Public, so the tree view can raise a click on behalf of this item and pass whichever
        /// item the handlers should receive.
        /// </summary>
        public virtual void OnClick(CommonEventArgs<MenuItemModel> e)
        {
            EventHandler<CommonEventArgs<MenuItemModel>> handle = Click;
            if (handle != null)
            {
                handle(this, e);
            }
        }

        public event EventHandler<CommonEventArgs<bool>> ChangeExpansion;

        protected virtual void OnChangeExpansion(CommonEventArgs<bool> e)
        {
            EventHandler<CommonEventArgs<bool>> handle = ChangeExpansion;
            if (handle != null)
            {
                handle(this, e);
            }
        }

        public event EventHandler<CommonEventArgs<bool>> ChangeEnabled;

        protected virtual void OnChangeEnabled(CommonEventArgs<bool> e)
        {
            EventHandler<CommonEventArgs<bool>> handle = ChangeEnabled;
            if (handle != null)
            {
                handle(this, e);
            }
        }

        public event EventHandler<CommonEventArgs<MenuItemModel>> RemovedItem;
        /// <summary>
        /// Public for the same reason as OnClick, letting outside code report a removed item
        /// through this node.
        /// </summary>
        public virtual void OnRemovedItem(CommonEventArgs<MenuItemModel> e)
        {
            EventHandler<CommonEventArgs<MenuItemModel>> handle = RemovedItem;
            if (handle != null)
            {
                handle(this, e);
            }
        }


        public event EventHandler<CommonEventArgs<MenuItemModel>> Removed;
        protected virtual void OnRemoved(CommonEventArgs<MenuItemModel> e)
        {
            EventHandler<CommonEventArgs<MenuItemModel>> handle = Removed;
            if (handle != null)
            {
                handle(this, e);
            }
        }

        /// <summary>
        /// The order matters: the node leaves the parent's list first, then Removed is raised so
        /// handlers already see the list without it, and Dispose runs last.
        /// </summary>
        public void Remove()
        {
            // For a root or unlinked node nothing happens: no list change, no Removed event and no
            // Dispose.
            if(Parent!=null)
            {
                Parent.ListChildUIModel.Remove(this);
                this.OnRemoved(new CommonEventArgs<MenuItemModel>(this));
                this.Dispose();
            }
        }
    }
}
