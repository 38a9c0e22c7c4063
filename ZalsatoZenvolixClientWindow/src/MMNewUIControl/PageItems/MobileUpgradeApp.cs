/*
 * Shows the apps on the connected phone that have upgrades, 30 per page, and lets the user select
 * rows to upgrade, ignore, or move between SD card and phone memory. On Load it subscribes to the
 * shared MobileAppManagerModel's UpgradeAppSearchModel and starts an async search. The completion
 * handler stores the page model, hooks its list, count and index events, and loads a page. Each
 * list change rebuilds the rows in panelItem through SetItem. Row selection and the select-all
 * checkbox update each other, with the opposite handler detached during each update, while the
 * custom scrollbar follows the panel's native vertical scroll in SmallChange steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 升级应用管理
    /// </summary>
    public class MobileUpgradeApp : TableControlBase
    {
        #region 控件
        private IContainer components;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Select-all checkbox; item_ChangeChecked recomputes its state from the rows, and SetItem,
        /// the refresh button and the action buttons clear it.
        /// </summary>
        private CheckBoxSingle ckbAll;
        private BtnWithPic btnMoveToMemroy;
        private BtnWithPic btnMoveToSD;
        private BtnWithPic btnRefresh;
        private BtnWithPic btnUpgrade;
        private BtnWithPic btnIgnore;
        private ControlBase.ButtonBase btnSearch;
        private SearchControl searchControl1;
        /// <summary>
        /// Panel1 holds the row panel and custom scrollbar, Panel2 holds the pager; Panel2 is
        /// collapsed whenever there is at most one page.
        /// </summary>
        private SplitContainer splitContainerMain;
        /// <summary>
        /// Custom scrollbar whose index is the panel's vertical scroll value divided by
        /// SmallChange, in both directions.
        /// </summary>
        private ZenvolixPageScroll zenvolixPageScroll1;
        /// <summary>
        /// Holds the MobileUpgradeAppItem rows; every action button reads its selection from this
        /// panel's Controls rather than from the page model.
        /// </summary>
        private PanelBasePanel panelItem;
        private MMTurnPage mmTurnPage1;
        private PanelBasePanel panelBasePanel1;
        #endregion

        /// <summary>
        /// Win32 call: passing a window handle stops that window from redrawing, and passing
        /// IntPtr.Zero releases the lock; SetItem brackets row creation with the two calls.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        private static extern bool LockWindowUpdate(IntPtr handle);

        #region 属性
        /// <summary>
        /// 当前连接设备
        /// </summary>
        public MMMobileModel MobileModel { get; set; }

        /// <summary>
        /// The app info UI model.
        /// </summary>
        public AppInfoUIModel AppInfoUIModel { get; set; }

        /// <summary>
        /// 应用管理模型
        /// </summary>
        protected MobileAppManagerModel MobileAppManagerModel { get; set; }

        /// <summary>
        /// 分页模型
        /// </summary>
        protected CommonPageModel<AppInfoUIModel> PageModel { get; set; }

        /// <summary>
        /// 页码索引
        /// </summary>
        protected int PageIndex { get; set; }

        /// <summary>
        /// The item scrollbar event start.
        /// </summary>
        private readonly int ScrollMinNum = 9;

        #endregion

        #region 构造函数
        /// <summary>
        /// Initializes a new instance of the <see cref="MobileUpgradeApp"/> class.
        /// </summary>
        public MobileUpgradeApp()
        {
            // Must run first, because the subscriptions below dereference controls that
            // InitializeComponent creates.
            InitializeComponent();
            panelItem.MouseWheel += panelItem_MouseWheel;
            mmTurnPage1.ChangePageIndex += mmTurnPage1_ChangePageIndex;
            ckbAll.ChangeChecked += ckbAll_ChangeChecked;

            panelBasePanel1.ChildMidleCenterPanel = new Control[] { mmTurnPage1 };
            // Pressing Enter in the search box runs the same search as the search button.
            searchControl1.PressEnter += searchControl1_PressEnter;
        }
        #endregion

        #region 事件
        void searchControl1_PressEnter(object sender, EventArgs e)
        {
            // btnSearch_Click ignores both arguments, so passing null event args is harmless.
            this.btnSearch_Click(this, null);
        }
        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">相关事件参数</param>
        private void MobileUpgradeApp_Load(object sender, EventArgs e)
        {
            // MobileAppManagerModel is assigned only here, so the pager and button handlers that
            // dereference it depend on this branch having run.
            if (MMApplicationModel.Instance != null)
            {
                MobileAppManagerModel = MobileAppManagerModel.Instance;
                // Subscribes before starting the search so the completion event cannot be raised
                // before a handler is attached.
                MobileAppManagerModel.UpgradeAppSearchModel.ZalsatoExecuteAsynCompleted += UpgradeAppSearchModel_ZalsatoExecuteAsynCompleted;
                // The first search uses an empty key and pages of 30 items.
                MobileAppManagerModel.UpgradeAppSearchModel.ZalsatoExecuteAsyn(new SearchModelPara()
                                                                                 {
                                                                                     PerPageCount = 30,
                                                                                     SearchKey = ""
                                                                                 });
                // When the device manager's removed-item list changes, only the search text is
                // cleared; no new search is started.
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem += MobileManagerModel_ChangeRemoveItem;
            }
        }

        /// <summary>
        /// MobileManagerModels the change remove item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{System.Collections.Generic.List{Zalsato.Zenvolix.Client.ZenvolixBase.IMobileModel}}"/> instance containing the event data.</param>
        void MobileManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IMobileModel>> e)
        {
            // The event may be raised off the UI thread, so the control change is made inside
            // UIThread.
            this.UIThread(() =>
                              {
                                  searchControl1.SearchString = "";
                              });
        }

        /// <summary>
        /// UpgradeAppSearchModels the zalsato execute asyn completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{Zalsato.FrameworkBase.CommonPageModel{Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel.AppInfoUIModel}}"/> instance containing the event data.</param>
        private void UpgradeAppSearchModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<CommonPageModel<AppInfoUIModel>> e)
        {
            // Stored before the UI update runs; a null result leaves PageModel null, and the
            // action buttons then do nothing or show a message.
            PageModel = e.Result;
            this.UIThread(() =>
                              {
                                  // Null result: pager hidden with zero pages. At most 30 items,
                                  // e.g. AllCount 25: pager hidden and PageCount set to 25. Above
                                  // 30 this block changes nothing, and PageModel_ChangePageCount
                                  // sets up the pager instead.
                                  if (e.Result == null)
                                  {
                                      splitContainerMain.Panel2Collapsed = true;
                                      mmTurnPage1.PageCount = 0;
                                  }
                                  else if (e.Result.AllCount <= 30)
                                  {
                                      splitContainerMain.Panel2Collapsed = true;
                                      mmTurnPage1.PageCount = e.Result.AllCount;
                                  }
                                  ResetScroll();
                              });
            // With no page model there are no events to hook and no page to load.
            if (PageModel == null)
            {
                return;
            }
            // Each event is removed before it is added, so a page model returned again by a later
            // search keeps one handler per event instead of rebuilding the rows once per earlier
            // search.
            PageModel.ChangeListCurrent -= PageModel_ChangeListCurrent;
            PageModel.ChangeListCurrent += PageModel_ChangeListCurrent;
            PageModel.ChangePageCount -= PageModel_ChangePageCount;
            PageModel.ChangePageCount += PageModel_ChangePageCount;
            PageModel.ChangePageIndex -= PageModel_ChangePageIndex;
            PageModel.ChangePageIndex += PageModel_ChangePageIndex;
            // Loads the model's own current PageIndex; the handlers attached above turn the loaded
            // data into rows and pager state.
            PageModel.Load(PageModel.PageIndex);
        }

        /// <summary>
        /// Pages the model_ change page index.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{System.Int32}"/> instance containing the event data.</param>
        void PageModel_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
            // Only records the index; nothing else in this class reads PageIndex.
            PageIndex = e.Result;
        }

        /// <summary>
        /// Pages the model_ change page count.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{System.Int32}"/> instance containing the event data.</param>
        void PageModel_ChangePageCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                // For example, a count of 1 collapses the pager panel, and a count of 3 shows it
                // with three pages; the scrollbar is recalculated because the visible area
                // changes.
                splitContainerMain.Panel2Collapsed = e.Result <= 1;
                mmTurnPage1.PageCount = e.Result;
                ResetScroll();
            });
        }

        /// <summary>
        /// Pages the model_ change list current.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{System.Collections.Generic.List{Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel.AppInfoUIModel}}"/> instance containing the event data.</param>
        void PageModel_ChangeListCurrent(object sender, CommonEventArgs<List<AppInfoUIModel>> e)
        {
            // Rows are rebuilt on the UI thread because this event can come from the background
            // search.
            this.UIThread(() => SetItem(e.Result));
        }


        /// <summary>
        /// MmTurnPage1s the change page index.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{System.Int32}"/> instance containing the event data.</param>
        void mmTurnPage1_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
            // Loads the chosen page through the search model's pageModel field rather than the
            // PageModel property.
            MobileAppManagerModel.UpgradeAppSearchModel.pageModel.Load(e.Result);
        }
        /// <summary>
        /// CkbAlls the change checked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{System.Boolean}"/> instance containing the event data.</param>
        void ckbAll_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            // Applies only to rows whose CanSelect is true. Each row is detached from
            // item_ChangeChecked while IsSelect is set, so the bulk change is not treated as a
            // per-row click that would recompute ckbAll.
            foreach (object panellistItems in panelItem.Controls)
            {
                MobileUpgradeAppItem item = panellistItems as MobileUpgradeAppItem;
                if (item != null)
                {
                    if(!item.AppInfoUIModel.CanSelect)continue;
                    item.ChangeChecked -= item_ChangeChecked;
                    item.IsSelect = ckbAll.Checked;
                    item.ChangeChecked += item_ChangeChecked;
                }
            }
        }

        /// <summary>
        /// Sets the item.
        /// </summary>
        /// <param name="result">The result.</param>
        private void SetItem(List<AppInfoUIModel> result)
        {
            // Clearing first means a null or empty result leaves an empty list instead of the
            // previous page's rows.
            panelItem.Controls.Clear();
            if (result == null)
            {
                return;
            }
            if (result.Count == 0)
            {
                return;
            }
            LockWindowUpdate(panelItem.Handle);
            for (int i = 0; i < result.Count; i++)
            {
                AppInfoUIModel item = result[i];
                // Diversity is computed from the row count before this row is added, so rows 0, 2,
                // 4 get true and rows 1, 3, 5 get false.
                MobileUpgradeAppItem aitem = new MobileUpgradeAppItem
                {
                    Diversity = panelItem.Controls.Count % 2 == 0,
                    Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top,
                    Width = panelItem.Width - 22,
                };
                aitem.SetAppItem(item);
                // Locations in an auto-scrolling panel are relative to the visible area, so the
                // current scroll offset is subtracted. For example, with row height 40 and scroll
                // value 80, row 3 goes to 120 - 80 = 40.
                aitem.Location = new Point(0, (i)*aitem.Height - panelItem.VerticalScroll.Value);
                aitem.ChangeChecked += item_ChangeChecked;
                panelItem.Controls.Add(aitem);
            }
            LockWindowUpdate(IntPtr.Zero);
            // The select-all box is cleared for the new page.
            ckbAll.Checked = false;
            // Adding rows changes the panel's scroll range, so the custom scrollbar is
            // recalculated afterwards.
            ResetScroll();
        }

        /// <summary>
        /// item 选中事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{System.Boolean}"/> instance containing the event data.</param>
        void item_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
                              {
                                  MobileUpgradeAppItem item = sender as MobileUpgradeAppItem;
                                  if (item != null)
                                  {
                                      // Selected mirrors the row's check state and is the flag the
                                      // select-all scan below reads.
                                      item.Selected = e.Result;
                                      ckbAll.ChangeChecked -= ckbAll_ChangeChecked;
                                      // Unchecking any row clears select-all. Checking a row sets
                                      // select-all only if every row in the panel reports
                                      // Selected, e.g. three rows with two selected leave it
                                      // unchecked.
                                      if (!e.Result)
                                      {
                                          ckbAll.Checked = false;
                                      }
                                      else
                                      {
                                          bool isAllItemSelected = true;
                                          foreach (object tmpList in panelItem.Controls)
                                          {
                                              MobileUpgradeAppItem tmpitem = tmpList as MobileUpgradeAppItem;
                                              if (tmpitem != null && !tmpitem.Selected)
                                              {
                                                  isAllItemSelected = false;
                                                  break;
                                              }
                                          }
                                          ckbAll.Checked = isAllItemSelected;
                                      }
                                      ckbAll.ChangeChecked += ckbAll_ChangeChecked;
                                  }
                              });
        }

        /// <summary>
        /// The scrollbar maximum counts SmallChange steps in the scrollable range. For example,
        /// Maximum 1200, LargeChange 500 and SmallChange 10 give (1200 - 500) / 10 = 70. Otherwise
        /// the custom scrollbar is hidden.
        /// </summary>
        private void ResetScroll()
        {

            if (panelItem.VerticalScroll.Maximum > panelItem.Height && PageModel != null && PageModel.ListCurrent.Count > ScrollMinNum)
            {
                zenvolixPageScroll1.SetMaxCount((panelItem.VerticalScroll.Maximum - panelItem.VerticalScroll.LargeChange) / panelItem.VerticalScroll.SmallChange);
                // Gives the panel focus so mouse-wheel input reaches it and panelItem_MouseWheel
                // keeps the custom scrollbar in step.
                panelItem.Select();
            }
            else
            {
                zenvolixPageScroll1.Visible = false;
            }
        }


        /// <summary>
        /// zenvolixPageScroll1 Scroll 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="pageIndex">滚动条索引</param>
        private void zenvolixPageScroll1_MouseUpOrDown(object sender, Zalsato.Zenvolix.Client.Window.Controls.Scroll scroll, int pageIndex)
        {
            // Index 5 with SmallChange 10 sets the value to 50. Values outside the scroll range
            // make the setter throw, and the empty catch then leaves the position unchanged.
            try
            {
                panelItem.VerticalScroll.Value =  pageIndex*panelItem.VerticalScroll.SmallChange;
            }
            catch
            {
                
            }
        }
        private void panelItem_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void panelItem_MouseWheel(object sender, MouseEventArgs e)
        {
            // Integer division sets the custom scrollbar index, e.g. a scroll value of 57 with
            // SmallChange 10 gives index 5.
            zenvolixPageScroll1.SetIndex(panelItem.VerticalScroll.Value / panelItem.VerticalScroll.SmallChange);
        }

        /// <summary>
        /// 刷新按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">相关事件参数</param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Refresh repeats the search with the current trimmed search text and the same page
            // size of 30.
            MobileAppManagerModel.UpgradeAppSearchModel.ZalsatoExecuteAsyn(new SearchModelPara()
                                                                                   {
                                                                                      PerPageCount = 30,
                                                                                      SearchKey = searchControl1.SearchString.Trim()
                                                                                   });
            ckbAll.Checked = false;
        }
        /// <summary>
        /// 升级按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">相关事件参数</param>
        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // With no page model loaded nothing can be selected, so the user is asked to choose
            // apps.
            if (PageModel == null)
            {
                MMMsg.Show("请选择升级的应用");
                ckbAll.Checked = false;
                return;
            }
            var manager = new ExecuteAsynManagerModel<CommonState, bool>(false);
            var list = new List<IZalsatoExecuteAsynModel<CommonState, bool>>();
            // Collects the AppUpgradeModel of each row that is both selectable and selected; other
            // rows are skipped.
            foreach (object obj in panelItem.Controls)
            {
                MobileUpgradeAppItem item = obj as MobileUpgradeAppItem;
                if (item != null)
                {
                    if (!item.AppInfoUIModel.CanSelect)  continue;
                    if (item.IsSelect)
                    {
                        list.Add(item.AppInfoUIModel.AppUpgradeModel);
                    }
                }
            }
            if (list.Count <= 0)
            {
                MMMsg.Show("请选择需要升级的应用");
                return;
            }
            if (list.Count > 0)
            {
                // A new manager is created on every click, and its state handler is attached
                // before Execute so that completion can re-run the search.
                manager.ChangeModelState += UpgrateManagerModel_ChangeModelState;
                manager.Execute(list);
                ckbAll.Checked = false;
            }
        }
        /// <summary>
        /// Upgrates the manager model_ change model state.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalsato.FrameworkBase.CommonEventArgs{Zalsato.FrameworkBase.CommonState}"/> instance containing the event data.</param>
        void UpgrateManagerModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            //执行完成
            if (e.Result == CommonState.Completed)
            {
                // When the batch completes, the search runs again with a null parameter; its
                // results return through UpgradeAppSearchModel_ZalsatoExecuteAsynCompleted like
                // any other search.
                MobileAppManagerModel.UpgradeAppSearchModel.ZalsatoExecuteAsyn(null);
                
            }
        }
        /// <summary>
        /// 忽略按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">相关事件参数</param>
        private void btnIgnore_Click(object sender, EventArgs e)
        {
            // Returns silently while no list is loaded.
            if (PageModel == null)
            {
                return;
            }
            List<AppInfoUIModel> selectedList = new List<AppInfoUIModel>();
            foreach (object obj in panelItem.Controls)
            {
                MobileUpgradeAppItem item = obj as MobileUpgradeAppItem;
                if (item != null)
                {
                    if (!item.AppInfoUIModel.CanSelect) continue;
                    if (item.IsSelect)
                    {
                        selectedList.Add(item.AppInfoUIModel);
                    }
                }
            }
            if (selectedList.Count <= 0)
            {
                MMMsg.Show("请选择需要忽略的应用");
                return;
            }
            // For each selected app, Exists looks up the manager's matching record, and rows
            // without a match are skipped. The matching record's UpgradeEntity is cleared, then
            // the search runs again so the list is rebuilt from the changed data.
            foreach (AppInfoUIModel appInfoModel in selectedList)
            {
                AppInfoUIModel tmp = MobileAppManagerModel.Exists(appInfoModel);
                if (tmp != null)
                {
                    tmp.AppInfo.UpgradeEntity = null;
                }
            }
            MobileAppManagerModel.UpgradeAppSearchModel.ZalsatoExecuteAsyn(null);
            ckbAll.Checked = false;
        }
        /// <summary>
        /// 移至SD卡按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">相关事件参数</param>
        private void btnMoveToSD_Click(object sender, EventArgs e)
        {
            // Moving to SD needs a loaded list and a connected device, is refused over Wlan, and
            // is refused when aSDSize is below 0.1, e.g. 0.05.
            if (PageModel == null || MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }
            if (MMMainModel.Instance.CurrentMobileModel.MobileConnectType == MobileConnectType.Wlan)
            {
                MMMsg.Show("Wifi模式不支持");
                return;
            }
            if (MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.StorageEntity.aSDSize < 0.1)
            {
                MMMsg.Show("手机不存在SD卡");
                return;
            }
            if (MMMainModel.Instance.CurrentMobileModel.MobileConnectType == MobileConnectType.Wlan)
            {
                MMMsg.Show("Wifi模式不支持");
                return;
            }

            //移动应用
            #region
            var selectedAppList = new List<AppInfoUIModel>();
            foreach (object obj in panelItem.Controls)
            {
                MobileUpgradeAppItem item = obj as MobileUpgradeAppItem;
                if (item != null)
                {
                    if(!item.AppInfoUIModel.CanSelect) continue;
                    if (item.IsSelect)
                    {
                        selectedAppList.Add(item.AppInfoUIModel);
                    }
                }
            }
            if (selectedAppList == null || selectedAppList.Count <= 0)
            {
                MMMsg.Show("请选择需要移动的应用");
                return;
            }
            // All or nothing: if any selected app is already installed on SD, the message is shown
            // and none of the selected apps are moved.
            foreach (AppInfoUIModel item in selectedAppList)
            {
                if (item.AppInfo.isInstalledSD)
                {
                    MMMsg.Show("选中的应用已经存在SD卡,无需移动");
                    return;
                }
            }
            foreach (AppInfoUIModel item in selectedAppList)
            {
                // Each move starts its own async operation; no search is run again here.
                item.AppMoveModel.ZalsatoExecuteAsyn();
            }
            #endregion
        }
        /// <summary>
        /// 移至手机内存按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">相关事件参数</param>
        private void btnMoveToMemroy_Click(object sender, EventArgs e)
        {
            // Moving to phone memory needs a loaded list and a connected device, and is refused
            // over Wlan.
            if (PageModel == null)
            {
                return;
            }
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }
            if (MMMainModel.Instance.CurrentMobileModel.MobileConnectType == MobileConnectType.Wlan)
            {
                MMMsg.Show("Wifi模式不支持");
                return;
            }
            //移动应用
            #region
            var selectedAppList = new List<AppInfoUIModel>();
            foreach (object obj in panelItem.Controls)
            {
                MobileUpgradeAppItem item = obj as MobileUpgradeAppItem;
                if (item != null)
                {
                    if(!item.AppInfoUIModel.CanSelect)continue;
                    if (item.IsSelect)
                    {
                        selectedAppList.Add(item.AppInfoUIModel);
                    }
                }
            }
            if (selectedAppList.Count <= 0)
            {
                MMMsg.Show("请选择需要移动的应用");
                return;
            }
            // All or nothing: if any selected app is not on SD, the message is shown and none of
            // the selected apps are moved.
            foreach (var item in selectedAppList)
            {
                if (!item.AppInfo.isInstalledSD)
                {
                    MMMsg.Show("选中的应用已经存在手机内存,无需移动");
                    return;
                }
            }
            if (MMMainModel.Instance.CurrentMobileModel.MobileConnectType == MobileConnectType.Wlan)
            {
                MMMsg.Show("Wifi模式不支持");
                return;
            }
            foreach (AppInfoUIModel item in selectedAppList)
            {
                item.AppMoveModel.ZalsatoExecuteAsyn();
            }
            #endregion
        }
        

        /// <summary>
        /// Runs a fresh search with the trimmed box text and 30 items per page; the results arrive
        /// through the completion handler hooked in Load.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {

            //搜索 
                 SearchModelPara para = new SearchModelPara
                                            {
                                                PerPageCount = 30,
                                                SearchKey = searchControl1.SearchString.Trim()
                                            };
                 MobileAppManagerModel.UpgradeAppSearchModel.ZalsatoExecuteAsyn(para);
        }

        #endregion

        #region 方法
        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, wires every button's Click and the Load handler, and starts with the
        /// pager panel collapsed and the custom scrollbar hidden until results arrive.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MobileUpgradeApp));
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.ckbAll = new CheckBoxSingle();
            this.btnSearch = new ControlBase.ButtonBase();
            this.searchControl1 = new SearchControl();
            this.splitContainerMain = new SplitContainer();
            this.zenvolixPageScroll1 = new ZenvolixPageScroll();
            this.panelItem = new PanelBasePanel();
            this.panelBasePanel1 = new PanelBasePanel();
            this.mmTurnPage1 = new MMTurnPage();
            this.btnIgnore = new BtnWithPic();
            this.btnUpgrade = new BtnWithPic();
            this.btnMoveToMemroy = new BtnWithPic();
            this.btnMoveToSD = new BtnWithPic();
            this.btnRefresh = new BtnWithPic();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.panelBasePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(676, 47);
            this.label5.Name = "label5";
            this.label5.Size = new Size(29, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "操作";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(514, 47);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "版本号";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(388, 47);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "所安装位置";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(261, 47);
            this.label2.Name = "label2";
            this.label2.Size = new Size(29, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "大小";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(39, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "名称";
            // 
            // ckbAll
            // 
            this.ckbAll.BackGround = Color.White;
            this.ckbAll.BorderColor = Color.FromArgb(175, 175, 175);
            this.ckbAll.Checked = false;
            this.ckbAll.CheckedImage = (Bitmap)resources.GetObject("ckbAll.CheckedImage");
            this.ckbAll.Location = new Point(22, 45);
            this.ckbAll.Margin = new Padding(0);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new Size(14, 14);
            this.ckbAll.TabIndex = 6;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSearch.BackColor = Color.Transparent;
            this.btnSearch.Background = Resources.Png_SearchBtn_60_24;
            this.btnSearch.BtnText = null;
            this.btnSearch.ButtonSize = new Size(60, 24);
            this.btnSearch.EButtonStyle = EButtonStyle.Normal;
            this.btnSearch.IsMutex = false;
            this.btnSearch.IsOpenSelected = false;
            this.btnSearch.IsRadioButton = false;
            this.btnSearch.IsText = false;
            this.btnSearch.Location = new Point(746, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.OffSetX = 1;
            this.btnSearch.OffSetY = 0;
            this.btnSearch.Selected = false;
            this.btnSearch.Size = new Size(60, 24);
            this.btnSearch.TabIndex = 24;
            this.btnSearch.TextAlign = StringAlignment.Center;
            this.btnSearch.TextMaxWidth = 0;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // searchControl1
            // 
            this.searchControl1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.searchControl1.BackColor = Color.White;
            this.searchControl1.ForeColor = Color.FromArgb(188, 188, 188);
            this.searchControl1.Location = new Point(550, 6);
            this.searchControl1.Margin = new Padding(0);
            this.searchControl1.MaskString = "搜索应用";
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.SearchString = "";
            this.searchControl1.Size = new Size(190, 24);
            this.searchControl1.TabIndex = 23;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainerMain.FixedPanel = FixedPanel.Panel2;
            this.splitContainerMain.Location = new Point(0, 62);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = Orientation.Horizontal;
            this.splitContainerMain.Panel1.Controls.Add(this.zenvolixPageScroll1);
            this.splitContainerMain.Panel1.Controls.Add(this.panelItem);
            this.splitContainerMain.Panel2.Controls.Add(this.panelBasePanel1);
            this.splitContainerMain.Panel2Collapsed = true;
            this.splitContainerMain.Size = new Size(819, 535);
            this.splitContainerMain.SplitterDistance = 499;
            this.splitContainerMain.SplitterWidth = 1;
            this.splitContainerMain.TabIndex = 25;
            // 
            // zenvolixPageScroll1
            // 
            this.zenvolixPageScroll1.BackColor = Color.White;
            this.zenvolixPageScroll1.BackgroundImageLayout = ImageLayout.Stretch;
            this.zenvolixPageScroll1.Dock = DockStyle.Right;
            this.zenvolixPageScroll1.IsDrawBorder = false;
            this.zenvolixPageScroll1.Location = new Point(807, 0);
            this.zenvolixPageScroll1.Margin = new Padding(0);
            this.zenvolixPageScroll1.MaxCount = 0;
            this.zenvolixPageScroll1.Name = "zenvolixPageScroll1";
            this.zenvolixPageScroll1.PageCount = 1;
            this.zenvolixPageScroll1.Size = new Size(12, 535);
            this.zenvolixPageScroll1.TabIndex = 0;
            this.zenvolixPageScroll1.Visible = false;
            this.zenvolixPageScroll1.MouseUpOrDown += new ZenvolixPageScroll.Ud(this.zenvolixPageScroll1_MouseUpOrDown);
            // 
            // panelItem
            // 
            this.panelItem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelItem.AutoScroll = true;
            this.panelItem.ChildMidleCenterPanel = null;
            this.panelItem.Location = new Point(0, 0);
            this.panelItem.Name = "panelItem";
            this.panelItem.Size = new Size(835, 535);
            this.panelItem.TabIndex = 20;
            // 
            // panelBasePanel1
            // 
            this.panelBasePanel1.ChildMidleCenterPanel = null;
            this.panelBasePanel1.Controls.Add(this.mmTurnPage1);
            this.panelBasePanel1.Dock = DockStyle.Fill;
            this.panelBasePanel1.Location = new Point(0, 0);
            this.panelBasePanel1.Name = "panelBasePanel1";
            this.panelBasePanel1.Size = new Size(150, 46);
            this.panelBasePanel1.TabIndex = 15;
            // 
            // mmTurnPage1
            // 
            this.mmTurnPage1.Location = new Point(366, 5);
            this.mmTurnPage1.Margin = new Padding(0);
            this.mmTurnPage1.Name = "mmTurnPage1";
            this.mmTurnPage1.NowIndex = 1;
            this.mmTurnPage1.PageCount = 1;
            this.mmTurnPage1.PageFirst = 1;
            this.mmTurnPage1.Size = new Size(107, 30);
            this.mmTurnPage1.TabIndex = 14;
            // 
            // btnIgnore
            // 
            this.btnIgnore.BackColor = Color.White;
            this.btnIgnore.BtnText = "忽略";
            this.btnIgnore.Cursor = Cursors.Hand;
            this.btnIgnore.ForeColor = Color.FromArgb(68, 68, 68);
            this.btnIgnore.Ico = Resources.Png_Pages_Ignore;
            this.btnIgnore.Location = new Point(215, 13);
            this.btnIgnore.Margin = new Padding(0);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new Size(45, 16);
            this.btnIgnore.TabIndex = 22;
            this.btnIgnore.Click += new EventHandler(this.btnIgnore_Click);
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.BackColor = Color.White;
            this.btnUpgrade.BtnText = "升级";
            this.btnUpgrade.Cursor = Cursors.Hand;
            this.btnUpgrade.ForeColor = Color.FromArgb(68, 68, 68);
            this.btnUpgrade.Ico = Resources.Png_Pages_Upgrade;
            this.btnUpgrade.Location = new Point(119, 13);
            this.btnUpgrade.Margin = new Padding(0);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new Size(45, 16);
            this.btnUpgrade.TabIndex = 21;
            this.btnUpgrade.Click += new EventHandler(this.btnUpgrade_Click);
            // 
            // btnMoveToMemroy
            // 
            this.btnMoveToMemroy.BackColor = Color.White;
            this.btnMoveToMemroy.BtnText = "移到手机内存";
            this.btnMoveToMemroy.Cursor = Cursors.Hand;
            this.btnMoveToMemroy.ForeColor = Color.FromArgb(68, 68, 68);
            this.btnMoveToMemroy.Ico = Resources.Png_Pages_MoveToMemory;
            this.btnMoveToMemroy.Location = new Point(434, 13);
            this.btnMoveToMemroy.Margin = new Padding(0);
            this.btnMoveToMemroy.Name = "btnMoveToMemroy";
            this.btnMoveToMemroy.Size = new Size(93, 16);
            this.btnMoveToMemroy.TabIndex = 20;
            this.btnMoveToMemroy.Click += new EventHandler(this.btnMoveToMemroy_Click);
            // 
            // btnMoveToSD
            // 
            this.btnMoveToSD.BackColor = Color.White;
            this.btnMoveToSD.BtnText = "移到SD卡";
            this.btnMoveToSD.Cursor = Cursors.Hand;
            this.btnMoveToSD.ForeColor = Color.FromArgb(68, 68, 68);
            this.btnMoveToSD.Ico = Resources.Png_Pages_MoveToSD;
            this.btnMoveToSD.Location = new Point(311, 13);
            this.btnMoveToSD.Margin = new Padding(0);
            this.btnMoveToSD.Name = "btnMoveToSD";
            this.btnMoveToSD.Size = new Size(69, 16);
            this.btnMoveToSD.TabIndex = 19;
            this.btnMoveToSD.Click += new EventHandler(this.btnMoveToSD_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = Color.White;
            this.btnRefresh.BtnText = "刷新";
            this.btnRefresh.Cursor = Cursors.Hand;
            this.btnRefresh.ForeColor = Color.FromArgb(68, 68, 68);
            this.btnRefresh.Ico = Resources.Png_Pages_Refresh;
            this.btnRefresh.Location = new Point(20, 13);
            this.btnRefresh.Margin = new Padding(0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(45, 16);
            this.btnRefresh.TabIndex = 18;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // MobileUpgradeApp
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.searchControl1);
            this.Controls.Add(this.btnIgnore);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.btnMoveToMemroy);
            this.Controls.Add(this.btnMoveToSD);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbAll);
            this.Name = "MobileUpgradeApp";
            this.Load += new EventHandler(this.MobileUpgradeApp_Load);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.panelBasePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

       #endregion
       
    }
}
