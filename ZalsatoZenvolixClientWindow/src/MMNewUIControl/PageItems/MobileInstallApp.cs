/*
 * Lists the apps installed on the current mobile device, asking for 30 per page, with search,
 * paging, a custom scrollbar and bulk uninstall and move actions. Load subscribes to the search
 * model's completion event and starts an empty search. Each completed search supplies a page model
 * whose list, count and index events drive SetItemControl, the mmTurnPage1 pager and the split
 * container's bottom panel. The header checkbox ckbAll and the row checkboxes keep each other in
 * step, each detaching the other's handler while it updates. The action buttons read the selection
 * from the rows now in panelItem, so they act only on the page on screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public partial class MobileInstallApp : TableControlBase
    {
        public MobileInstallApp()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent, because the controls they hang on
            // only exist from that point.
            ckbAll.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);
            panelItem.MouseWheel += new MouseEventHandler(panelItem_MouseWheel);
            this.mmTurnPage1.ChangePageIndex += new EventHandler<CommonEventArgs<int>>(mmTurnPage1_ChangePageIndex);
            panelBasePanel1.ChildMidleCenterPanel = new Control[] { mmTurnPage1 };
            this.searchControl1.PressEnter += new EventHandler(searchControl1_PressEnter);
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same search as the button; btnSearch_Click
        /// ignores its sender and arguments, so passing null is harmless.
        /// </summary>
        void searchControl1_PressEnter(object sender, EventArgs e)
        {
            btnSearch_Click(this, null);
        }

        /// <summary>
        /// Applies the header state to every row whose app CanSelect; rows that cannot be selected
        /// keep their current state.
        /// </summary>
        void ckbAll_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            foreach (Control c in panelItem.Controls)
            {
                MobileInstallAppItem computer = c as MobileInstallAppItem;
                if (computer != null && computer.AppInfoUIModel.CanSelect)
                {
                    // The row handler is detached while IsSelect is set, so a change made from
                    // here does not run computeritem_ChangeChecked, which would write back to
                    // ckbAll while it is being applied.
                    computer.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(computeritem_ChangeChecked);
                    computer.IsSelect = ckbAll.Checked;
                    computer.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(computeritem_ChangeChecked);
                }
            }
        }

        private MobileAppManagerModel MobileAppManagerModel { get; set; }
        List<AppInfoUIModel> infoUIModels = new List<AppInfoUIModel>();
        CommonPageModel<AppInfoUIModel> PageModel;
        /// <summary>
        /// The custom scrollbar is only sized when the current page holds more than 9 rows; with 9
        /// or fewer it is hidden.
        /// </summary>
        private readonly int ScrollMinNum = 9;

        /// <summary>
        /// Holds the last page index reported by the page model through PageModel_ChangePageIndex.
        /// </summary>
        int PageIndex = 1;
        #region PageLoad

        /// <summary>
        /// Setup only happens when MMApplicationModel.Instance exists; the button handlers later
        /// read MobileAppManagerModel, so they depend on this step having run.
        /// </summary>
        private void MobileInstallApp_Load(object sender, EventArgs e)
        {
            if (MMApplicationModel.Instance != null)
            {
                this.MobileAppManagerModel = MobileAppManagerModel.Instance;
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem += new EventHandler<CommonEventArgs<List<IMobileModel>>>(MobileManagerModel_ChangeRemoveItem);

                MobileAppManagerModel.MyAppSearchModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<CommonPageModel<AppInfoUIModel>>>(MyAppSearchModel_ZalsatoExecuteAsynCompleted);
                // The first search uses an empty key, asking for 30 apps per page, the same page
                // size that search and refresh use.
                MobileAppManagerModel.MyAppSearchModel.ZalsatoExecuteAsyn(new SearchModelPara() { PerPageCount = 30, SearchKey = "" });
            }
        }

        /// <summary>
        /// When items are removed from the mobile manager model, the search text is cleared so the
        /// box no longer shows a filter from before the removal.
        /// </summary>
        private void MobileManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IMobileModel>> e)
        {
            this.UIThread(delegate
            {
                searchControl1.SearchString = "";
            });
        }
        /// <summary>
        /// TABLE事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyAppSearchModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<CommonPageModel<AppInfoUIModel>> e)
        {
            // The field is replaced before the UI work runs, so ResetScroll and the button
            // handlers see the new result, or null when the search returned nothing.
            PageModel = e.Result;
            this.UIThread(delegate
            {
                // A null result hides the pager and sets its count to 0; a result of 30 apps or
                // fewer, one page at the size requested, also hides the pager.
                if(e.Result == null)
                {
                    this.splitContainerMain.Panel2Collapsed = true;
                    mmTurnPage1.PageCount = 0;
                }
                else if (e.Result.AllCount <= 30)
                {
                    this.splitContainerMain.Panel2Collapsed = true;
                    mmTurnPage1.PageCount = e.Result.AllCount;
                }
                ResetScroll();

                // With no result the rows are left as they were; only the pager and scrollbar have
                // been reset.
                if (PageModel == null)
                    return;

                // Each handler is removed before it is added, so a page model delivered again by a
                // later search is not subscribed twice; removing a handler that was never attached
                // does nothing in C#.
                PageModel.ChangeListCurrent -= new EventHandler<CommonEventArgs<List<AppInfoUIModel>>>(PageModel_ChangeListCurrent);
                PageModel.ChangeListCurrent += new EventHandler<CommonEventArgs<List<AppInfoUIModel>>>(PageModel_ChangeListCurrent);
                PageModel.ChangePageCount -= new EventHandler<CommonEventArgs<int>>(PageModel_ChangePageCount);
                PageModel.ChangePageCount += new EventHandler<CommonEventArgs<int>>(PageModel_ChangePageCount);
                PageModel.ChangePageIndex -= new EventHandler<CommonEventArgs<int>>(PageModel_ChangePageIndex);
                PageModel.ChangePageIndex += new EventHandler<CommonEventArgs<int>>(PageModel_ChangePageIndex);
                // Each new result starts from page 1.
                PageModel.Load(1);
            });
        }

        /// <summary>
        /// Page事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageModel_ChangePageCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate
            {
                // The pager row shows only when there are at least two pages: a count of 1
                // collapses Panel2, a count of 2 shows it.
                this.splitContainerMain.Panel2Collapsed = e.Result <= 1;
                mmTurnPage1.PageCount = e.Result;
                ResetScroll();
            });
        }

        private void PageModel_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate
            {
                PageIndex = e.Result;
                mmTurnPage1.NowIndex = e.Result;
            });
        }

        private void PageModel_ChangeListCurrent(object sender, CommonEventArgs<List<AppInfoUIModel>> e)
        {
            this.UIThread(delegate
            {
                SetItemControl(e.Result);
            });
        }

        /// <summary>
        /// 设置应用显示内容
        /// </summary>
        /// <param name="list"></param>
        private void SetItemControl(List<AppInfoUIModel> list)
        {
            // Old rows are disposed through ZenvolixDispose before the panel is cleared, because
            // Controls.Clear only detaches them.
            foreach (Control control in panelItem.Controls)
            {
                MobileInstallAppItem item = control as MobileInstallAppItem;
                if (item != null)
                    item.ZenvolixDispose();
            }
            panelItem.Controls.Clear();
            // A null list leaves the panel empty, and ckbAll and the scrollbar are not reset.
            if (list == null)
                return;

            for (int i = 0; i < list.Count; i++)
            {
                AppInfoUIModel app = list[i];
                // Diversity alternates with the row count before adding, so rows 0, 2, 4 get true
                // and rows 1, 3 get false; the width leaves 22 pixels on the right.
                MobileInstallAppItem item = new MobileInstallAppItem() { Diversity = panelItem.Controls.Count % 2 == 0, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top, Width = panelItem.Width - 22 };
                item.SetAppItem(app);
                item.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(computeritem_ChangeChecked);
                // Positions are relative to the scrolled view, so the current scroll offset is
                // subtracted: with rows 50 high and the view scrolled 100, row 3 goes at 3*50-100
                // = 50.
                item.Location = new Point(0, i * item.Height - panelItem.VerticalScroll.Value);
                panelItem.Controls.Add(item);
            }

            // A fresh page starts with nothing selected, so the header box is cleared.
            ckbAll.Checked = false;
            ResetScroll();
        }

        void computeritem_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(delegate
            {
                MobileInstallAppItem item = sender as MobileInstallAppItem;
                if (item != null)
                {
                    item.Selected = e.Result;
                    // ckbAll's handler is detached while the header is updated, so setting
                    // ckbAll.Checked does not push the value back to every row.
                    ckbAll.ChangeChecked -= ckbAll_ChangeChecked;
                    // Unchecking one row always clears the header; checking one sets the header
                    // only if no row in the panel is left unselected.
                    if (!e.Result)
                        ckbAll.Checked = false;
                    else
                    {
                        bool ckbState = true;
                        foreach (Control control in panelItem.Controls)
                        {
                            MobileInstallAppItem mapp = control as MobileInstallAppItem;
                            if (mapp != null && !mapp.Selected)
                            {
                                ckbState = false;
                                break;
                            }
                        }
                        ckbAll.Checked = ckbState;
                    }
                    ckbAll.ChangeChecked += ckbAll_ChangeChecked;
                }
            });
        }


        #endregion

        #region Button

        /// <summary>
        /// 搜索按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The search key is trimmed, so surrounding spaces do not change the search.
            SearchModelPara para = new SearchModelPara() { PerPageCount = 30, SearchKey = searchControl1.SearchString.Trim() };
            MobileAppManagerModel.MyAppSearchModel.ZalsatoExecuteAsyn(para);
        }

        /// <summary>
        /// 鼠标滑轮滚动控制滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelItem_MouseWheel(object sender, MouseEventArgs e)
        {
            // Converts the panel's pixel offset into a step index for the custom scrollbar by
            // integer division: offset 130 with SmallChange 20 gives step 6.
            zenvolixPageScroll1.SetIndex(panelItem.VerticalScroll.Value / panelItem.VerticalScroll.SmallChange);
        }

        private void mmTurnPage1_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
            // Pending window messages are processed before the requested page is loaded on the
            // search model's page model.
            Application.DoEvents();
            this.MobileAppManagerModel.MyAppSearchModel.pageModel.Load(e.Result);
        }
        /// <summary>
        /// 重新设置滚动
        /// </summary>
        private void ResetScroll()
        {
            // The custom scrollbar is sized only when the content is taller than the panel and the
            // page has more than ScrollMinNum rows; otherwise it is hidden.
            if (panelItem.VerticalScroll.Maximum > panelItem.Height && PageModel != null &&
                PageModel.ListCurrent.Count > ScrollMinNum)
            {
                // The step count covers the scrollable range: Maximum 900, LargeChange 500 and
                // SmallChange 20 give (900-500)/20 = 20 steps.
                zenvolixPageScroll1.SetMaxCount((panelItem.VerticalScroll.Maximum - panelItem.VerticalScroll.LargeChange) / panelItem.VerticalScroll.SmallChange);
                panelItem.Select();
            }
            else
            {
                zenvolixPageScroll1.Visible = false;
            }
        }

        /// <summary>
        /// Turns a scrollbar step back into a pixel offset and nudges it 4 pixels in the direction
        /// of travel: step 5 with SmallChange 20 gives 100, so 96 going up and 104 going down.
        /// </summary>
        private void zenvolixPageScroll1_MouseUpOrDown(object sender, Scroll scroll, int pageIndex)
        {
            int set = pageIndex * panelItem.VerticalScroll.SmallChange;
            if (scroll == Zalsato.Zenvolix.Client.Window.Controls.Scroll.Up)
                set -= 4;
            else
                set += 4;
            // An offset outside the scroll range makes the assignment throw; the exception is
            // caught and the position stays where it was.
            try
            {
                panelItem.VerticalScroll.Value = set;
            }
            catch
            {

            }

        }

        #region Function Button
        /// <summary>
        /// 刷新按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Refresh repeats the current search with the trimmed search text and clears the
            // header checkbox.
            MobileAppManagerModel.MyAppSearchModel.ZalsatoExecuteAsyn(new SearchModelPara() { PerPageCount = 30, SearchKey = searchControl1.SearchString.Trim() });
            ckbAll.Checked = false;
        }

        /// <summary>
        /// 卸载按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUninstall_Click(object sender, EventArgs e)
        {
            // Without a loaded page there is nothing to select, so the user is told to choose an
            // app and the header is cleared.
            if (PageModel == null)
            {
                MMMsg.Show("请选择卸载的应用");
                ckbAll.Checked = false;
                return;
            }

            List<AppInfoUIModel> apps = new List<AppInfoUIModel>();
            foreach (Control control in panelItem.Controls)
            {
                MobileInstallAppItem mapp = control as MobileInstallAppItem;
                if (mapp != null && mapp.AppInfoUIModel.CanSelect && mapp.IsSelect)
                {
                    apps.Add(mapp.AppInfoUIModel);
                }
            }

            if (apps == null || apps.Count <= 0)
            {
                MMMsg.Show("请选择需要卸载的应用");
                return;
            }

            // One uninstall model per selected app is gathered and run as a single batch;
            // ChangeModelState reports the batch state back to this control.
            ExecuteAsynManagerModel<CommonState, bool> manager = new ExecuteAsynManagerModel<CommonState, bool>(false);
            manager.ChangeModelState += new EventHandler<CommonEventArgs<CommonState>>(ExecuteAsynManagerModel_ChangeModelState);
            List<IZalsatoExecuteAsynModel<CommonState, bool>> list = new List<IZalsatoExecuteAsynModel<CommonState, bool>>();
            foreach (AppInfoUIModel model in apps)
            {
                list.Add(model.AppUninstallModel);
            }
            if (list != null && list.Count > 0)
            {
                // A confirmation is shown only when UninstallPrompt is set in the configuration,
                // and Cancel aborts before anything runs.
                if (MMApplicationModel.Instance.ConfigData.UninstallPrompt)
                {
                    DialogResult r = MMMsg.Show(this, NoticeType.Warnning, "是否确认卸载？", "提示", Buttons.OKCancel);

                    if (r == DialogResult.Cancel)
                        return;
                }
                manager.Execute(list);

                // The four action buttons stay disabled until the batch reports CommonState.完成, so
                // a second batch cannot start while one is running.
                btnUninstall.Enabled = false;
                btnRefresh.Enabled = false;
                btnMoveToMemroy.Enabled = false;
                btnMoveToSD.Enabled = false;

            }
        }

        /// <summary>
        /// Only the CommonState.完成 state is handled; any other state leaves the buttons disabled.
        /// </summary>
        private void ExecuteAsynManagerModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {

            if (e.Result == CommonState.完成)
            {
                this.UIThread(delegate
                {
                    btnUninstall.Enabled = true;
                    btnRefresh.Enabled = true;
                    btnMoveToMemroy.Enabled = true;
                    btnMoveToSD.Enabled = true;
                    if (ckbAll.Checked)
                    {
                        ckbAll.Checked = false;
                    }

                    // Every item the manager model holds is checked, not just the current page,
                    // and only apps whose own uninstall reached CommonState.完成 are removed from
                    // the device's app list.
                    List<AppInfoUIModel> appInfoUIModels = MobileAppManagerModel.GetAllItem();
                    List<AppInfo> AppInfolist = new List<AppInfo>();
                    foreach (AppInfoUIModel app in appInfoUIModels)
                    {
                        if (app.AppUninstallModel.ModelState == CommonState.完成)
                        {
                            AppInfolist.Add(app.AppInfo);
                        }
                    }
                    // The removal is skipped when no device is current.
                    if (MMMainModel.Instance.CurrentMobileModel != null)
                        MMMainModel.Instance.CurrentMobileModel.MMMobileDeviceInfo.MyAppInfo.RemoveListItem(AppInfolist);
                   
                });
            }
        }

        /// <summary>
        /// Checks run in order and each one stops the move: no page or device (silently), an SD
        /// size below 0.1, a wifi connection, then an empty selection.
        /// </summary>
        private void btnMoveToSD_Click(object sender, EventArgs e)
        {
            if (PageModel == null || MMMainModel.Instance.CurrentMobileModel == null)
                return;

            if (MMMainModel.Instance.CurrentMobileModel.MobileDeviceInfo.StorageEntity.aSDSize < 0.1)
            {
                MMMsg.Show("手机不存在SD卡");
                return;
            }
            if (MMMainModel.Instance.CurrentMobileModel.MobileConnectType == MobileConnectType.wifi)
            {
                MMMsg.Show("Wifi模式不支持");
                return;
            }

            List<AppInfoUIModel> apps = new List<AppInfoUIModel>();
            foreach (Control control in panelItem.Controls)
            {
                MobileInstallAppItem mapp = control as MobileInstallAppItem;
                if (mapp != null && mapp.AppInfoUIModel.CanSelect && mapp.IsSelect)
                {
                    apps.Add(mapp.AppInfoUIModel);
                }
            }

            if (apps == null || apps.Count <= 0)
            {
                MMMsg.Show("请选择需要移动的应用");
                return;
            }
            // The check covers the whole selection before any move starts: if any selected app is
            // already on SD, none are moved.
            foreach (AppInfoUIModel model in apps)
            {
                if (model.AppInfo.isInstalledSD)
                {
                    MMMsg.Show("选中的应用已经存在SD卡,无需移动");
                    return;
                }
            }
            foreach (AppInfoUIModel model in apps)
            {
                model.AppMoveModel.ZalsatoExecuteAsyn();
            }
        }

        /// <summary>
        /// Mirrors the move to SD without the SD size check: moving stops if any selected app is
        /// not on SD, and each move is started asynchronously.
        /// </summary>
        private void btnMoveToMemroy_Click(object sender, EventArgs e)
        {
            if (PageModel == null)
                return;
            if (MMMainModel.Instance.CurrentMobileModel == null)
                return;

            if (MMMainModel.Instance.CurrentMobileModel.MobileConnectType == MobileConnectType.wifi)
            {
                MMMsg.Show("Wifi模式不支持");
                return;
            }
            List<AppInfoUIModel> apps = new List<AppInfoUIModel>();
            foreach (Control control in panelItem.Controls)
            {
                MobileInstallAppItem mapp = control as MobileInstallAppItem;
                if (mapp != null && mapp.AppInfoUIModel.CanSelect && mapp.IsSelect)
                {
                    apps.Add(mapp.AppInfoUIModel);
                }
            }
            if (apps == null || apps.Count <= 0)
            {
                MMMsg.Show("请选择需要移动的应用");
                return;
            }
            foreach (AppInfoUIModel model in apps)
            {
                if (!model.AppInfo.isInstalledSD)
                {
                    MMMsg.Show("选中的应用已经存在手机内存,无需移动");
                    return;
                }
            }
            foreach (AppInfoUIModel model in apps)
            {
                model.AppMoveModel.ZalsatoExecuteAsyn();
            }
        }
        #endregion



        #endregion

        /// <summary>
        /// A size change alters the visible height, so whether the custom scrollbar is needed and
        /// how many steps it has are worked out again.
        /// </summary>
        private void panelItem_SizeChanged(object sender, EventArgs e)
        {
            ResetScroll();
        }
    }
}
