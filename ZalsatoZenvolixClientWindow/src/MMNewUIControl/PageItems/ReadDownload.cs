/*
 * Shows a paged, searchable list of locally downloaded reading items as row controls, with a
 * select-all checkbox and install and delete actions. On load it takes the shared
 * LocalReadManagerModel, subscribes to its search model and starts a search with an empty key.
 * Each search completion hands back a page model whose list, page-count and page-index events
 * rebuild the rows, show or hide the pager and size the custom scrollbar. The search button, Enter
 * in the search box, a phone switch and item removal all lead to btnSearch_Click, which reruns the
 * search with the current trimmed key.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.FrameworkBase;
using System.Drawing;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;

#endregion

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public partial class ReadDownload : TableControlBase
    {
        /// <summary>
        /// Page model delivered by the latest search completion; null until the first search
        /// finishes, which is why ResetScroll checks it.
        /// </summary>
        private CommonPageModel<ReadEntity> PageModel;
        private LocalReadManagerModel LocalReadManagerModel { get; set; }

        /// <summary>
        /// The custom scrollbar is set up only when the current page holds more than this many
        /// rows.
        /// </summary>
        private readonly int ScrollMinNum = 9;

        /// <summary>
        /// Kept in step with the page model through PageModel_ChangePageIndex.
        /// </summary>
        private int PageIndex = 1;

        public ReadDownload()
        {
            InitializeComponent();
            ckbAll.ChangeChecked += ckbAll_ChangeChecked;
            panelItem.MouseWheel += panelItem_MouseWheel;
            mmTurnPage1.ChangePageIndex += mmTurnPage1_ChangePageIndex;
            this.panelBasePanel1.ChildMidleCenterPanel = new Control[] { this.mmTurnPage1 };
            // Subscribed only if the phone manager exists at construction time; otherwise a phone
            // switch does not refresh this list.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel != null)
            {
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += MobileManagerModel_ChangeCurrentMobileModel;
            }

            searchControl1.PressEnter += searchControl1_PressEnter;
        }

        void searchControl1_PressEnter(object sender, EventArgs e)
        {
            // Enter in the search box acts like clicking search, with null event args.
            btnSearch_Click(this, null);
        }

        private void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            // Runs on the UI thread and does nothing until ReadDownload_Load has set
            // LocalReadManagerModel; after that it reruns the search with the current key.
            this.UIThread(() =>
            {
                if (LocalReadManagerModel != null)
                {
                    btnSearch_Click(this, null);
                }
            });
        }

        private void ckbAll_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            DigitalContentDownloadItem item;
            foreach (var con in panelItem.Controls)
            {
                if (con != null)
                {
                    item = con as DigitalContentDownloadItem;
                    if (item != null)
                    {
                        // The row handler is detached while IsSelect is set, so any ChangeChecked
                        // the row raises does not reach computeritem_ChangeChecked and write back
                        // to ckbAll in the middle of this loop.
                        item.ChangeChecked -= computeritem_ChangeChecked;
                        item.IsSelect = ckbAll.Checked;
                        item.ChangeChecked += computeritem_ChangeChecked;
                    }
                }
            }
        }

        private void panelItem_MouseWheel(object sender, MouseEventArgs e)
        {
            // Converts the pixel offset into scrollbar steps by integer division, e.g. Value 130
            // with SmallChange 40 gives index 3.
            zenvolixPageScroll1.SetIndex(panelItem.VerticalScroll.Value / panelItem.VerticalScroll.SmallChange);
        }

        private void mmTurnPage1_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
            // Lets pending window messages run before the page loads; the new rows arrive later
            // through ChangeListCurrent.
            Application.DoEvents();
            // e.Result is the page number picked in the pager.
            LocalReadManagerModel.SearchModel.PageModel.Load(e.Result);
        }

        private void ReadDownload_Load(object sender, EventArgs e)
        {
            // Without an application model nothing is subscribed and no search starts.
            if (MMApplicationModel.Instance != null)
            {
                Application.DoEvents();
                LocalReadManagerModel = LocalReadManagerModel.Instance;
                var searchModel = LocalReadManagerModel.SearchModel;
                if (searchModel != null)
                {
                    searchModel.ZalsatoExecuteAsynCompleted += SearchModel_ZalsatoExecuteAsynCompleted;
                    // Initial search with the configured page size and an empty key; the result
                    // comes back in SearchModel_ZalsatoExecuteAsynCompleted.
                    searchModel.ZalsatoExecuteAsyn(new SearchModelPara { PerPageCount = MMApplicationModel.Instance.ConfigData.LocalPerPageCount, SearchKey = ""});
                    LocalReadManagerModel.ChangeRemoveItem += LocalReadManagerModel_ChangeRemoveItem;
                }

                // When phones are removed, only the search text is cleared; the list is not
                // searched again here.
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem += MobileManagerModel_ChangeRemoveItem;
            }
        }

        void MobileManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IMobileModel>> e)
        {
            this.UIThread(() => { searchControl1.SearchString = ""; });
        }

        private void LocalReadManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<ReadEntity>> e)
        {
            this.UIThread(() =>
                {
                    ReadEntity temp;
                    foreach (var con in panelItem.Controls)
                    {
                        var item = con as DigitalContentDownloadItem;
                        if (item != null)
                        {
                            // A row counts as removed when its ReadEntity equals one of the
                            // removed entities.
                            temp = e.Result.Find(
                                itemSelected => itemSelected.Equals(item.ReadEntity));

                            if (temp != null)
                            {
                                panelItem.Controls.Remove(item);
                            }
                        }
                    }

                    // After dropping the removed rows, the search is rerun so the page is refilled
                    // from the model.
                    btnSearch_Click(this, null);
                });
        }

        private void SearchModel_ZalsatoExecuteAsynCompleted(
            object sender,
            CommonEventArgs<CommonPageModel<ReadEntity>> e)
        {
            // Each completion may return the same page model again, so every handler is detached
            // before it is attached; this keeps repeated searches from subscribing twice.
            PageModel = e.Result;
            PageModel.ChangeListCurrent -= PageModel_ChangeListCurrent;
            PageModel.ChangeListCurrent += PageModel_ChangeListCurrent;

            PageModel.ChangePageCount -= PageModel_ChangePageCount;
            PageModel.ChangePageCount += PageModel_ChangePageCount;

            PageModel.ChangePageIndex -= PageModel_ChangePageIndex;
            PageModel.ChangePageIndex += PageModel_ChangePageIndex;
            // Reloads the model's current page, which raises ChangeListCurrent and so calls
            // SetItemControl.
            PageModel.Load(PageModel.PageIndex);
        }

        private void PageModel_ChangeListCurrent(
            object sender,
            CommonEventArgs<List<ReadEntity>> e)
        {
            this.UIThread(() => { SetItemControl(e.Result); });
        }

        private void PageModel_ChangePageCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                // The pager panel is hidden for zero or one page; a count of 3 shows it with
                // PageCount 3.
                splitContainerMain.Panel2Collapsed = e.Result <= 1;
                mmTurnPage1.PageCount = e.Result;
                ResetScroll();
            });
        }

        private void PageModel_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
            PageIndex = e.Result;
        }

        /// <summary>
        /// Rebuilds the rows for one page: disposes the old rows, then adds one
        /// DigitalContentDownloadItem per entity, with select-all cleared and the scrollbar
        /// recomputed.
        /// </summary>
        private void SetItemControl(List<ReadEntity> list)
        {
            DigitalContentDownloadItem item;
            // Controls.Clear only detaches controls, so each row is released through
            // ZenvolixDispose first.
            foreach (var con in panelItem.Controls)
            {
                item = con as DigitalContentDownloadItem;
                if (item != null)
                {
                    item.ZenvolixDispose();
                }
            }

            panelItem.Controls.Clear();

            if (list == null)
            {
                // A null list leaves the panel empty, and ckbAll and the scrollbar are then left
                // as they were.
                return;
            }

            for (int i = 0; i < list.Count; i++)
            {
                var readEntity = list[i];
                // Diversity alternates by row count, true for rows 0, 2, 4; width leaves 22 pixels
                // beside the rows.
                var control = new DigitalContentDownloadItem {Diversity = panelItem.Controls.Count % 2 == 0,
                Anchor = AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right,
                Width = panelItem.Width - 22};
                
                control.SetReadItem(readEntity);

                control.ChangeChecked += computeritem_ChangeChecked;
                // Rows are stacked by their own height and shifted by the current scroll offset,
                // e.g. row 2 with height 40 at scroll 0 is placed at y = 80.
                control.Location = new Point(0, i * control.Height - panelItem.VerticalScroll.Value);
                panelItem.Controls.Add(control);
            }

            ckbAll.Checked = false;
            ResetScroll();
        }

        /// <summary>
        /// Stores the row's new selection, then recomputes ckbAll: unchecking any row clears it,
        /// and checking a row sets it only when every row is selected. The ckbAll handler is
        /// detached meanwhile so that setting Checked does not push the state back to all rows.
        /// </summary>
        private void computeritem_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                var item = sender as DigitalContentDownloadItem;
                if (item != null)
                {
                    item.Selected = e.Result;
                    ckbAll.ChangeChecked -= ckbAll_ChangeChecked;
                    if (!e.Result)
                    {
                        ckbAll.Checked = false;
                    }
                    else
                    {
                        bool allChecked = true;
                        foreach (var con in panelItem.Controls)
                        {
                            var temp = con as DigitalContentDownloadItem;
                            if (temp != null && !temp.Selected)
                            {
                                allChecked = false;
                                break;
                            }
                        }
                        ckbAll.Checked = allChecked;
                    }
                    ckbAll.ChangeChecked += ckbAll_ChangeChecked;

                }
            });
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Page size comes from configuration and the key is trimmed; relies on
            // LocalReadManagerModel having been set in ReadDownload_Load.
            var para = new SearchModelPara
                { PerPageCount = MMApplicationModel.Instance.ConfigData.LocalPerPageCount, SearchKey = searchControl1.SearchString.Trim()};
            LocalReadManagerModel.SearchModel.ZalsatoExecuteAsyn(para);
        }

        private void btnUninstall_Click(object sender, EventArgs e)
        {
            var selectedList = new List<DigitalContentDownloadItem>();
            foreach (var con in panelItem.Controls)
            {
                var item = con as DigitalContentDownloadItem;
                if (item != null && item.Selected)
                {
                    selectedList.Add(item);
                }
            }

            // With nothing selected, a message is shown and select-all is cleared.
            if (selectedList.Count == 0)
            {
                MMMsg.Show("请选择要删除的阅读");
                ckbAll.Checked = false;
                return;
            }

            // Cancel stops here; OK goes on to delete.
            if (
                MMMsg.Show(
                    this,
                    NoticeType.Warnning,
                    "确定要删除阅读?",
                    "提示",
                    Buttons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            var ls = new List<ReadEntity>();
            foreach (var item in selectedList)
            {
                ls.Add(item.ReadEntity);
                // Each selected entity is mapped to its download record and removed from the
                // completed downloads; the entities are then removed from the local read model in
                // one call.
                var download = MMDownloadModelFactory.Instance.CreateInstance(
                    item.ReadEntity,
                    ZenvolixGlobalModel.Instance.DownloadManagerModel);
                ZenvolixGlobalModel.Instance.DownloadManagerModel.CompletedManagerModel.RemoveItem(download);
                
            }
            LocalReadManagerModel.RemoveListItem(ls);

            // The list is refreshed through the search model, here with a null parameter.
            LocalReadManagerModel.SearchModel.ZalsatoExecuteAsyn(null);
            ckbAll.Checked = false;
        }

        private void ResetScroll()
        {
            // The scrollbar is set up only when the content is taller than the panel, a page model
            // exists and the page holds more than ScrollMinNum rows. Its step count is (Maximum -
            // LargeChange) / SmallChange, e.g. (900 - 500) / 20 = 20; selecting the panel gives it
            // focus so wheel events reach it.
            if (panelItem.VerticalScroll.Maximum > panelItem.Height &&
                PageModel != null &&
                PageModel.ListCurrent.Count > ScrollMinNum)
            {
                zenvolixPageScroll1.SetMaxCount((panelItem.VerticalScroll.Maximum - panelItem.VerticalScroll.LargeChange)/panelItem.VerticalScroll.SmallChange);
                panelItem.Select();
            }
            else
            {
                zenvolixPageScroll1.Visible = false;
            }
        }

        private void zenvolixPageScroll1_MouseUpOrDown(object sender, Controls.Scroll scroll, int pageIndex)
        {
            try
            {
                // Reverse of the wheel mapping: step index times SmallChange; an exception, such
                // as a value outside the scroll range, is swallowed.
                panelItem.VerticalScroll.Value = pageIndex * panelItem.VerticalScroll.SmallChange;
            }
            catch
            {
            }
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Installing needs a connected phone; otherwise a message that closes itself is shown
            // and select-all is cleared.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                ckbAll.Checked = false;
                return;
            }
            var selectedList = new List<DigitalContentDownloadItem>();
            foreach (var con in panelItem.Controls)
            {
                var item = con as DigitalContentDownloadItem;
                if (item != null && item.Selected)
                {
                    selectedList.Add(item);
                }
            }

            if (selectedList.Count == 0)
            {
                MMMsg.Show("请选择安装的阅读应用");
                ckbAll.Checked = false;
                return;
            }

            // Each selected row starts its own install, and the list is not searched again
            // afterwards.
            foreach (var item in selectedList)
            {
                item.ReadInstall();
            }

            ckbAll.Checked = false;
        }
    }
}
