/*
 * Lists locally downloaded anime as one selectable row per entry on a scrollable, paged panel, and
 * lets the user search, delete or install the selected entries. A search can start from Load, the
 * search button, Enter in the search box, a phone change or a removal, and each one calls
 * LocalAnimeManagerModel.SearchModel.ZalsatoExecuteAsyn. Its completion event hands back a
 * CommonPageModel, whose events then drive the view: ChangeListCurrent rebuilds the rows,
 * ChangePageCount shows or hides the pager, and ChangePageIndex records the page. The header check
 * box and the row check boxes keep each other in step by detaching the opposite handler while they
 * write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public partial class AnimeDownload : TableControlBase
    {

        /// <summary>
        /// Set only in AnimeDownload_Load, so it stays null until the control has loaded; handlers
        /// that dereference it rely on that ordering.
        /// </summary>
        private LocalAnimeManagerModel LocalAnimeManagerModel { get; set; }

        /// <summary>
        /// Latest page model returned by a finished search; ResetScroll reads its ListCurrent to
        /// decide whether the custom scroll bar is needed.
        /// </summary>
        private CommonPageModel<AnimeEntity> PageModel;

        //超过滚动最小数
        private readonly int ScrollMinNum = 8;

        /// <summary>
        /// Mirrors the page model's current page number as reported by ChangePageIndex; starts at
        /// 1.
        /// </summary>
        private int PageIndex = 1;

        /// <summary>
        /// Wires control events here, but the search model is subscribed in AnimeDownload_Load,
        /// after LocalAnimeManagerModel is known.
        /// </summary>
        public AnimeDownload()
        {
            InitializeComponent();
            ckbAll.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);
            panelItem.MouseWheel += new MouseEventHandler(panelItem_MouseWheel);
            mmTurnPage1.ChangePageIndex += new EventHandler<CommonEventArgs<int>>(mmTurnPage1_ChangePageIndex);

            // Hands the pager to panelBasePanel1 through ChildMidleCenterPanel, the property it
            // exposes for this.
            panelBasePanel1.ChildMidleCenterPanel = new Control[] { mmTurnPage1 };

            //搜索
            searchControl1.PressEnter += new EventHandler(searchControl1_PressEnter);
            // The phone-change subscription is made only when a mobile manager already exists at
            // construction time.
            if(ZenvolixGlobalModel.Instance.MobileManagerModel != null)
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += new EventHandler<CommonEventArgs<IMobileModel>>(MobileManagerModel_ChangeCurrentMobileModel);
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same search as clicking the button.
        /// </summary>
        void searchControl1_PressEnter(object sender, EventArgs e)
        {
            btnSearch_Click(this, null);
        }

        /// <summary>
        /// A phone change re-runs the current search so the list reflects the newly current phone.
        /// </summary>
        void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            this.UIThread(() =>
            {
                // Skips the search before Load has assigned the manager, since btnSearch_Click
                // dereferences it.
                if (LocalAnimeManagerModel != null)
                btnSearch_Click(this, null);
            });
        }


        /// <summary>
        /// 全选
        /// </summary>
        void ckbAll_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            // Pushes the header check state onto every row; non-row controls in the panel are
            // skipped.
            foreach (object item in this.panelItem.Controls)
            {
                if (item != null)
                {
                    DigitalContentDownloadItem com = item as DigitalContentDownloadItem;
                    if (com != null)
                    {
                        // The row handler is detached while IsSelect is written, so any
                        // ChangeChecked this raises does not run computeritem_ChangeChecked, which
                        // would rewrite the header box mid-loop.
                        com.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(computeritem_ChangeChecked);
                        com.IsSelect = this.ckbAll.Checked;
                        com.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(computeritem_ChangeChecked);
                    }
                }

            }
        }


        /// <summary>
        /// Keeps the custom scroll bar in line with the panel's native scroll position. For
        /// example, Value 120 with SmallChange 12 gives index 10, and integer division truncates
        /// partial steps.
        /// </summary>
        void panelItem_MouseWheel(object sender, MouseEventArgs e)
        {
            this.zenvolixPageScroll1.SetIndex(this.panelItem.VerticalScroll.Value / this.panelItem.VerticalScroll.SmallChange);
        }

        /// <summary>
        /// Loads the page the user picked in the pager; the result comes back through the page
        /// model's ChangeListCurrent event.
        /// </summary>
        void mmTurnPage1_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
            Application.DoEvents();
            LocalAnimeManagerModel.SearchModel.PageModel.Load(e.Result);
        }

        /// <summary>
        /// Does nothing unless the application model exists.
        /// </summary>
        private void AnimeDownload_Load(object sender, EventArgs e)
        {
            if (MMApplicationModel.Instance != null)
            {
                LocalAnimeManagerModel = LocalAnimeManagerModel.Instance;
                LocalAnimeSearchModel searchModel = LocalAnimeManagerModel.SearchModel;
                // The completion handler is attached before the first search starts, so its result
                // is not missed; the first search uses an empty key and the configured page size.
                if (searchModel != null)
                {
                    //绑定异步完成
                    searchModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<CommonPageModel<AnimeEntity>>>(SearchModel_ZalsatoExecuteAsynCompleted);
                    searchModel.ZalsatoExecuteAsyn(new SearchModelPara()
                    {
                        PerPageCount = MMApplicationModel.Instance.ConfigData.LocalPerPageCount,
                        SearchKey = ""
                    });

                    //手机动画管理动漫移除事件
                    LocalAnimeManagerModel.ChangeRemoveItem += new EventHandler<CommonEventArgs<List<AnimeEntity>>>(LocalAnimeManagerModel_ChangeRemoveItem);
                }

                //手机管理器移除列表,需要刷新被移除的管理器内容
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem += new EventHandler<CommonEventArgs<List<IMobileModel>>>(MobileManagerModel_ChangeRemoveItem);
            }
        }

        /// <summary>
        /// When phones are removed, only the search text is cleared; no new search is started here.
        /// </summary>
        void MobileManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IMobileModel>> e)
        {
            this.UIThread(() =>
            {
                this.searchControl1.SearchString = "";
            });
        }


        /// <summary>
        /// Drops the rows whose entity is in the removed list, matched by Equals, then re-runs the
        /// search so the list and pager counts match the manager.
        /// </summary>
        void LocalAnimeManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<AnimeEntity>> e)
        {
            this.UIThread(() =>
            {
                foreach (object item in this.panelItem.Controls)
                {
                    DigitalContentDownloadItem com = item as DigitalContentDownloadItem;
                    if (com != null)
                    {
                        AnimeEntity remove = e.Result.Find(delegate(AnimeEntity item2)
                        {
                            return item2.Equals(com.AnimeEntity);
                        });
                        if (remove != null) this.panelItem.Controls.Remove(com);
                    }
                }

                this.btnSearch_Click(this, null);
            });
        }

        /// <summary>
        /// 完成搜索的消息
        /// </summary>
        void SearchModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<CommonPageModel<AnimeEntity>> e)
        {
            // The same page model may come back from successive searches, so each handler is
            // removed before it is added; this keeps exactly one subscription and avoids duplicate
            // rebuilds.
            this.PageModel = e.Result;
            PageModel.ChangeListCurrent -= new EventHandler<CommonEventArgs<List<AnimeEntity>>>(PageModel_ChangeListCurrent);
            PageModel.ChangeListCurrent += new EventHandler<CommonEventArgs<List<AnimeEntity>>>(PageModel_ChangeListCurrent);

            PageModel.ChangePageCount -= new EventHandler<CommonEventArgs<int>>(PageModel_ChangePageCount);
            PageModel.ChangePageCount += new EventHandler<CommonEventArgs<int>>(PageModel_ChangePageCount);

            PageModel.ChangePageIndex -= new EventHandler<CommonEventArgs<int>>(PageModel_ChangePageIndex);
            PageModel.ChangePageIndex += new EventHandler<CommonEventArgs<int>>(PageModel_ChangePageIndex);

            //首次加载
            PageModel.Load(PageModel.PageIndex);
        }

        /// <summary>
        /// 当前列表变更
        /// </summary>
        void PageModel_ChangeListCurrent(object sender, CommonEventArgs<List<AnimeEntity>> e)
        {
            // Rebuilds all rows from the new current list on the UI thread.
            this.UIThread(() =>
            {
                SetItemControl(e.Result);
            });
        }

        /// <summary>
        /// 页数变更
        /// </summary>
        void PageModel_ChangePageCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                // The pager row is shown only when there is more than one page. For example, 1
                // page collapses Panel2 and 3 pages show it.
                splitContainerMain.Panel2Collapsed = e.Result <= 1;
                this.mmTurnPage1.PageCount = e.Result;
                this.ResetScroll();
            });
        }

        /// <summary>
        /// 页码变更
        /// </summary>
        void PageModel_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
            // Records the page number; nothing shown here reads it back.
            PageIndex = e.Result;
        }

        /// <summary>
        /// 设置子项的内容
        /// </summary>
        /// <param name="list"></param>
        private void SetItemControl(List<AnimeEntity> list)
        {
            // Old rows are released with ZenvolixDispose before being cleared out; a null list
            // leaves the panel empty.
            foreach (object item in this.panelItem.Controls)
            {
                DigitalContentDownloadItem item2 = item as DigitalContentDownloadItem;
                if (item2 != null)
                {
                    // Controls.Clear only detaches the rows, so each row is released with
                    // ZenvolixDispose first.
                    item2.ZenvolixDispose();
                }
            }
            this.panelItem.Controls.Clear();

            if (list == null) return;
            //绘制
            for (int i = 0; i < list.Count; i++)
            {
                AnimeEntity app = list[i];
                // Diversity alternates with the row count's parity (rows 0, 2, 4 get true), and
                // each row's width follows the panel minus 22 pixels.
                DigitalContentDownloadItem computeritem = new DigitalContentDownloadItem()
                {
                    Diversity = this.panelItem.Controls.Count % 2 == 0,
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                    Width = this.panelItem.Width - 22
                };
                computeritem.SetAnimeItem(app);
                //是否选中
                computeritem.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(computeritem_ChangeChecked);
                // Rows stack by index at a fixed height. Subtracting the current scroll offset
                // places them in client coordinates, so row i lands at document position i times
                // Height even when the panel is scrolled.
                computeritem.Location = new System.Drawing.Point(0, i * computeritem.Height - this.panelItem.VerticalScroll.Value);
                this.panelItem.Controls.Add(computeritem);
            }
            // Content height has changed, so the custom scroll bar range is recomputed.
            ResetScroll();
        }

        /// <summary>
        /// 选中内容
        /// </summary>
        void computeritem_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            // Keeps the header box in step with the rows: unchecking any row clears it, and
            // checking one sets it only if no other shown row is still unselected.
            this.UIThread(() =>
            {
                DigitalContentDownloadItem item = sender as DigitalContentDownloadItem;
                if (item != null)
                {
                    item.Selected = e.Result;
                    // The header handler is detached so that setting ckbAll.Checked here does not
                    // run ckbAll_ChangeChecked and overwrite every row's selection.
                    this.ckbAll.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);
                    if (!e.Result) this.ckbAll.Checked = false;
                    else
                    {
                        bool isAll = true;

                        foreach (object item2 in this.panelItem.Controls)
                        {
                            DigitalContentDownloadItem comItem = item2 as DigitalContentDownloadItem;
                            // Rows with HideAffect set are ignored. For example, with three shown
                            // rows, checking the last unselected one turns the header on.
                            if (comItem != null && !comItem.HideAffect && !comItem.Selected)
                            {
                                isAll = false;
                                break;
                            }
                        }

                        this.ckbAll.Checked = isAll;
                    }
                    this.ckbAll.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);
                }
            });
        }

        /// <summary>
        /// 搜索按钮
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The key is trimmed, so a search string of only spaces searches with an empty key.
            SearchModelPara para = new SearchModelPara()
            {
                PerPageCount = MMApplicationModel.Instance.ConfigData.LocalPerPageCount,
                SearchKey = this.searchControl1.SearchString.Trim()
            };
            this.LocalAnimeManagerModel.SearchModel.ZalsatoExecuteAsyn(para);
        }


        /// <summary>
        /// 删除按钮
        /// </summary>
        private void btnUninstall_Click(object sender, EventArgs e)
        {
            //选中控件
            List<DigitalContentDownloadItem> removes = new List<DigitalContentDownloadItem>();
            // Collects rows whose Selected flag is set; computeritem_ChangeChecked maintains that
            // flag.
            foreach (object item in this.panelItem.Controls)
            {
                DigitalContentDownloadItem com = item as DigitalContentDownloadItem;
                if (com != null && com.Selected)
                {
                    removes.Add(com);
                }
            }

            // With nothing selected, the user is told so and the header box is cleared; no dialog
            // or removal follows.
            if (removes.Count == 0)
            {
                MMMsg.Show("请选择要删除的动漫");
                this.ckbAll.Checked = false;
                return;
            }

            // Cancel aborts before anything is removed.
            DialogResult result = MMMsg.Show(this, NoticeType.Warnning, "确定要删除动漫?", "提示", Buttons.OKCancel);
            if (result == DialogResult.Cancel) return;
            List<AnimeEntity> temp = new List<AnimeEntity>();
            // Each selected entity is also removed from the download manager's completed list,
            // through a download model built for that entity.
            foreach (DigitalContentDownloadItem item in removes)
            {
                temp.Add(item.AnimeEntity);
                IDownloadModel model =
                    MMDownloadModelFactory.Instance.CreateInstance(item.AnimeEntity, ZenvolixGlobalModel.Instance.DownloadManagerModel);
                ZenvolixGlobalModel.Instance.DownloadManagerModel.CompletedManagerModel.RemoveItem(model);
            }
            // The manager's ChangeRemoveItem event drives LocalAnimeManagerModel_ChangeRemoveItem;
            // the search is then run again with null parameters.
            this.LocalAnimeManagerModel.RemoveListItem(temp);
            this.LocalAnimeManagerModel.SearchModel.ZalsatoExecuteAsyn(null);

            this.ckbAll.Checked = false;
        }

        /// <summary>
        /// Sets the custom scroll bar range only when content overflows the panel and the page has
        /// more than ScrollMinNum rows; otherwise it hides the bar. For example, Maximum 900,
        /// LargeChange 535 and SmallChange 10 give (900 - 535) / 10 = 36 steps.
        /// </summary>
        private void ResetScroll()
        {
            if (this.panelItem.VerticalScroll.Maximum > this.panelItem.Height && PageModel != null && PageModel.ListCurrent.Count > ScrollMinNum)
            {
                this.zenvolixPageScroll1.SetMaxCount((this.panelItem.VerticalScroll.Maximum - this.panelItem.VerticalScroll.LargeChange) / this.panelItem.VerticalScroll.SmallChange);
                // Focuses the panel, presumably so mouse-wheel input reaches panelItem_MouseWheel.
                this.panelItem.Select();
            }
            else
            {
                this.zenvolixPageScroll1.Visible = false;
            }
        }

        /// <summary>
        /// Converts a custom scroll bar index back to a native offset, for example index 3 with
        /// SmallChange 10 gives Value 30.
        /// </summary>
        private void zenvolixPageScroll1_MouseUpOrDown(object sender, Zenvolix.Client.Window.Controls.Scroll scroll, int pageIndex)
        {
            // Setting Value outside the scroll range throws ArgumentOutOfRangeException; the error
            // is only written to debug output and the position is left unchanged.
            try
            {
                this.panelItem.VerticalScroll.Value = pageIndex * this.panelItem.VerticalScroll.SmallChange;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Installing needs a connected phone; without one the user is told, the header is
            // cleared and nothing is installed.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                this.ckbAll.Checked = false;
                return;
            }
            List<DigitalContentDownloadItem> removes = new List<DigitalContentDownloadItem>();
            foreach (object item in this.panelItem.Controls)
            {
                DigitalContentDownloadItem com = item as DigitalContentDownloadItem;
                if (com != null && com.Selected)
                {
                    removes.Add(com);
                }
            }

            if (removes.Count == 0)
            {
                MMMsg.Show("请选择安装的动漫应用");
                this.ckbAll.Checked = false;
                return;
            }
            // Each selected row starts its own install; the selection is then cleared through the
            // header box.
            foreach (DigitalContentDownloadItem item in removes)
            {
                item.AnimeInstall();
            }
            this.ckbAll.Checked = false;
        }


    }
}
