/*
 * Keeps the selection and expansion state of a two-level menu, made of top-level items in ListAll
 * that each hold optional children in ListChildUIModel, and raises events for its view. ClickOne
 * finds an entry by its MenuText, collapses the previously clicked group when another group is
 * chosen, expands the parent of a clicked child, and selects the match while SetMutex clears every
 * other selection. LastItem follows one tree view item and reports its bottom edge through
 * HeightChanged. OnClick and OnRemovedItem pass events to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTreeViewFolder
{
    public class MenuItemManagerUIModel
    {
        public List<MenuItemModel> ListAll { get; set; }

        private MMTreeViewItem _lastItem;
        public MMTreeViewItem LastItem
        {
            get { return _lastItem; }
            set
            {
                // Unsubscribing from the old item before switching means only the current last
                // item reports height changes.
                if (_lastItem != value)
                {
                    if (_lastItem != null)
                    {
                        _lastItem.LocationChanged -= _lastItem_LocationChanged;
                        _lastItem.SizeChanged -= _lastItem_SizeChanged;
                    }
                    _lastItem = value;
                    if (_lastItem != null)
                    {
                        // Reports the new bottom edge at once, for example Top 120 and Height 30
                        // give 150.
                        OnHeightChanged(new CommonEventArgs<int>(_lastItem.Top + _lastItem.Height));

                        // Removing before adding keeps a single subscription even if the handler
                        // is already attached.
                        _lastItem.LocationChanged -= _lastItem_LocationChanged;
                        _lastItem.LocationChanged += _lastItem_LocationChanged;

                        _lastItem.SizeChanged -= _lastItem_SizeChanged;
                        _lastItem.SizeChanged += _lastItem_SizeChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Both handlers report the same value, the item's bottom edge, whether it moved or
        /// resized.
        /// </summary>
        void _lastItem_SizeChanged(object sender, EventArgs e)
        {
          MMTreeViewItem obj=  sender as MMTreeViewItem;
          if (obj == null)
          {
              return;
          }
          OnHeightChanged(new CommonEventArgs<int>(obj.Top + obj.Height));
        }

        void _lastItem_LocationChanged(object sender, EventArgs e)
        {
            MMTreeViewItem obj = sender as MMTreeViewItem;
            if (obj == null)
            {
                return;
            }
            OnHeightChanged(new CommonEventArgs<int>(obj.Top + obj.Height));
        }

        private MenuItemModel _lastClickItem;
        public MenuItemModel LastClickItem
        {
            get { return _lastClickItem; }
            set
            {
                if (_lastClickItem != value)
                {
                    _lastClickItem = value;
                }
            }
        }
        /// <summary>
        /// Does nothing while ListAll is null. The first block updates expansion, and the loop
        /// after it updates selection.
        /// </summary>
        public void ClickOne(string name)
        {
            if (ListAll == null)
            {
                return;
            }
            // Lets pending window messages be processed before the menu state changes.
            Application.DoEvents();
            if (LastClickItem != null)
            {
                // Searches top-level items only, and the first name match wins.
                var tempItem = ListAll.Find(o => o.MenuText == name);
               
               

                // The name is not a top-level item, so the groups are searched for a child with
                // that name. The first group containing one decides the outcome, and the loop then
                // stops.
                if (tempItem == null)
                {
                    foreach (var item in ListAll)
                    {
                        if (item.ListChildUIModel != null)
                        {
                            var tempChild = item.ListChildUIModel.Find(o => o.MenuText == name);
                               
                                if (tempChild != null)
                                {
                                    if (tempChild.Parent != null)
                                    {

                                        // A child of the group that is already the last clicked
                                        // group leaves expansion unchanged.
                                        if (LastClickItem == tempChild.Parent)
                                        { 
                                            break;
                                        }


                                        // Otherwise the previous group is collapsed. If the target
                                        // group is already open, nothing more happens. If not, it
                                        // is expanded and the clicked child becomes its Defalut.
                                        LastClickItem.Expansion = false;


                                        if (tempChild.Parent.Expansion)
                                        {
                                             
                                            break;
                                        }

                                        tempChild.Parent.Expansion = true;


                                        tempChild.Parent.Defalut = tempChild;
                                        break;
                                    }
                                }

                        }
                    }
                }
                else
                {
                    // Clicking the same top-level item again keeps it expanded, and a different
                    // item collapses the previous one.
                    if (tempItem != LastClickItem)
                    {
                        LastClickItem.Expansion = false;
                    } 
                }

            }
            foreach (var item in ListAll)
            {
                if (item.MenuText == name)
                {
                    // SetMutex runs only when the item was not already selected.
                    if (!item.IsSelect)
                    {
                        item.IsSelect = true;
                        SetMutex(item);
                    }

                    // Only a top-level item, with no Parent, becomes LastClickItem here.
                    if (item.Parent == null)
                    {
                        LastClickItem = item;
                    } 
                    break;
                }
                else if (item.ListChildUIModel != null)
                {
                    foreach (var child in item.ListChildUIModel)
                    {
                        if (child.MenuText == name)
                        {
                            if (!child.IsSelect)
                            {
                                child.IsSelect = true;
                                SetMutex(child);
                            }

                            // This tests the group's Parent, not the child's, so clicking a child
                            // records its group as LastClickItem.
                            if (item.Parent == null)
                            {
                                LastClickItem = item;
                            }   
                            // This leaves only the child loop, and the outer loop keeps scanning
                            // later groups.
                            break;
                        } 
                    }
                }
            }
        }

        /// <summary>
        /// Clears IsSelect on every top-level item and child except menu, and does not set menu
        /// itself. Passing null clears every item.
        /// </summary>
        public void SetMutex(MenuItemModel menu)
        {
            foreach (var item in ListAll)
            {
                if (item != menu)
                {
                    item.IsSelect = false;
                }
                if (item.ListChildUIModel != null)
                {
                    foreach (var child in item.ListChildUIModel)
                    {
                        if (child != menu)
                        {
                            child.IsSelect = false;
                        }
                    }
                }
            }
        }


        public event EventHandler<CommonEventArgs<MenuItemModel>> Click;
        /// <summary>
        /// The second SetMutex call runs only when there are subscribers, and it clears any other
        /// selections the handlers made.
        /// </summary>
        public virtual void OnClick(CommonEventArgs<MenuItemModel> e)
        {
            SetMutex(e.Result);
            EventHandler<CommonEventArgs<MenuItemModel>> handler = Click;
            if (handler != null)
            {
                handler(this, e);
                SetMutex(e.Result);
            }
        }

         

        public event EventHandler<CommonEventArgs<int>> HeightChanged;
        protected virtual void OnHeightChanged(CommonEventArgs<int> e)
        {
            EventHandler<CommonEventArgs<int>> handler = HeightChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        public event EventHandler<CommonEventArgs<MenuItemModel>> RemovedItem; 
        public virtual void OnRemovedItem(CommonEventArgs<MenuItemModel> e)
        {
            EventHandler<CommonEventArgs<MenuItemModel>> handler = RemovedItem;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
