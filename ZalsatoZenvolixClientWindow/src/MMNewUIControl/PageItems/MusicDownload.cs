/*
 * Shows a paged, searchable list of locally stored music as rows of DigitalContentDownloadItem
 * controls, with select-all, delete and install actions on the checked rows. MusicDownload_Load
 * takes LocalMusicManagerModel.Instance, subscribes to its search model and starts a search with
 * an empty key. SearchModel_ZalsatoExecuteAsynCompleted keeps the returned page model, hooks its
 * list, page-count and page-index events, and loads its current page, after which
 * PageModel_ChangeListCurrent rebuilds the rows. The search button, Enter, a phone change and a
 * local removal all start that cycle again. The row check boxes and ckbAll update each other, and
 * each side detaches the other's handler while it writes, so one click doesn't bounce back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// Rows exist only as children of panelItem, so every action that needs the selection scans
    /// panelItem.Controls instead of keeping its own list.
    /// </summary>
    public class MusicDownload : TableControlBase
    {
        /// <summary>
        /// Holds the last index reported by the page model's ChangePageIndex event and starts at 1.
        /// </summary>
        private int PageIndex =  1;
        /// <summary>
        /// Stays null until MusicDownload_Load runs with MMApplicationModel.Instance present; the
        /// phone-change handler searches only once it is set.
        /// </summary>
        private LocalMusicManagerModel LocalMusicManagerModel
        { get; set; }

        /// <summary>
        /// ResetScroll sizes the custom scrollbar only when the current page has more than this
        /// many rows.
        /// </summary>
        private readonly int ScrollMinNum = 9;

        /// <summary>
        /// Page model from the most recent completed search; ResetScroll reads its ListCurrent
        /// count.
        /// </summary>
        private CommonPageModel<MusicEntity> PageModel;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MusicDownload()
        {
            InitializeComponent();

            // This handler is detached for a moment in computeritem_ChangeChecked, so that setting
            // ckbAll from a row doesn't push the value back to every row.
            ckbAll.ChangeChecked += new EventHandler<FrameworkBase.CommonEventArgs<bool>>(ckbAll_ChangeChecked);
            panelItem.MouseWheel += new MouseEventHandler(panelItem_MouseWheel);
            mmTurnPage1.ChangePageIndex += new EventHandler<FrameworkBase.CommonEventArgs<int>>(mmTurnPage1_ChangePageIndex);
            panelBasePanel1.ChildMidleCenterPanel = new Control[] { this.mmTurnPage1 };

            // The phone-change subscription is made only if MobileManagerModel already exists when
            // the control is constructed.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel != null)
            {
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += new EventHandler<CommonEventArgs<IMobileModel>>(MobileManagerModel_ChangeCurrentMobileModel);
            }
            searchControl1.PressEnter += new EventHandler(searchControl1_PressEnter);
        }

        /// <summary>
        /// 搜索控件按回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void searchControl1_PressEnter(object sender, EventArgs e)
        {
            // Enter runs the same search as the button, using the current trimmed text of the box.
            btnSearch_Click(this, null);
        }

        /// <summary>
        /// 切换手机事件，重搜数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<Zenvolix.Client.ZenvolixBase.IMobileModel> e)
        {
            // Runs through UIThread because the search reads searchControl1; the null check skips
            // searching before Load has set the model.
            this.UIThread(() =>
            {
                if (LocalMusicManagerModel != null)
                {
                    btnSearch_Click(this, null);
                }
            });            
        }


        /// <summary>
        /// 全选按钮的选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ckbAll_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            // Each row's ChangeChecked handler is removed while IsSelect is set and attached again
            // afterwards, so the rows don't call computeritem_ChangeChecked, which would write
            // ckbAll again.
            foreach (Control con in panelItem.Controls)
            {
                DigitalContentDownloadItem item = con as DigitalContentDownloadItem;
                if (item != null)
                {
                    item.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(computeritem_ChangeChecked);
                    item.IsSelect = ckbAll.Checked;
                    item.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(computeritem_ChangeChecked);
                }
            }
        }

        /// <summary>
        /// 滚轮滚动事件挂接到滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void panelItem_MouseWheel(object sender, MouseEventArgs e)
        {
            // Turns the panel's pixel offset into a scrollbar index in SmallChange units, e.g.
            // Value 120 with SmallChange 40 gives index 3; zenvolixPageScroll1_MouseUpOrDown does
            // the reverse.
            zenvolixPageScroll1.SetIndex(panelItem.VerticalScroll.Value / panelItem.VerticalScroll.SmallChange);
        }

        /// <summary>
        /// 切换页面事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mmTurnPage1_ChangePageIndex(object sender, FrameworkBase.CommonEventArgs<int> e)
        {
            // Lets pending window messages run, then loads the chosen page of the search model's
            // page model; the rows change only through PageModel_ChangeListCurrent.
            Application.DoEvents();
            LocalMusicManagerModel.SearchModel.PageModel.Load(e.Result);
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MusicDownload_Load(object sender, EventArgs e)
        {
            // Nothing is loaded unless the application model exists, so before this runs
            // LocalMusicManagerModel stays null.
            if (MMApplicationModel.Instance != null)
            {
                Application.DoEvents();
                this.LocalMusicManagerModel = LocalMusicManagerModel.Instance;
                LocalMusicSearchModel searchModel = this.LocalMusicManagerModel.SearchModel;
                if (searchModel != null)
                {
                    // The completion handler is attached before the asynchronous search starts, so
                    // the first result is not missed.
                    searchModel.ZalsatoExecuteAsynCompleted += new EventHandler<FrameworkBase.CommonEventArgs<CommonPageModel<MusicEntity>>>(SearchModel_ZalsatoExecuteAsynCompleted);
                    searchModel.ZalsatoExecuteAsyn(new SearchModelPara() { PerPageCount = MMApplicationModel.Instance.ConfigData.LocalPerPageCount, SearchKey = "" });
                    // The removal subscription is made only when a search model exists; the
                    // phone-removal subscription below is made in either case.
                    this.LocalMusicManagerModel.ChangeRemoveItem += new EventHandler<FrameworkBase.CommonEventArgs<List<MusicEntity>>>(LocalMusicManagerModel_ChangeRemoveItem);
                }
                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem += new EventHandler<FrameworkBase.CommonEventArgs<List<IMobileModel>>>(MobileManagerModel_ChangeRemoveItem);
            }
        }

        /// <summary>
        /// 断开连接任务改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MobileManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IMobileModel>> e)
        {
            this.UIThread(() =>
            {
                // A disconnect only clears the search text; it starts no new search.
                searchControl1.SearchString = "";
            });
        }

        /// <summary>
        /// 本地音乐移除后调用方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LocalMusicManagerModel_ChangeRemoveItem(object sender, FrameworkBase.CommonEventArgs<List<MusicEntity>> e)
        {
            this.UIThread(() =>
            {
                foreach (Control con in panelItem.Controls)
                {
                    DigitalContentDownloadItem item = con as DigitalContentDownloadItem;
                    if (item != null)
                    {
                        // A row matches when any removed entity Equals its MusicEntity; matching
                        // rows leave the panel at once, and the search that follows brings the
                        // page back in line with the store.
                        MusicEntity model = e.Result.Find(item1 => item1.Equals(item.MusicEntity));
                        if (model != null)
                        {
                            panelItem.Controls.Remove(item);
                        }
                    }
                }
                btnSearch_Click(this, null);
            });
        }

        /// <summary>
        /// 搜索后回调方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SearchModel_ZalsatoExecuteAsynCompleted(object sender, FrameworkBase.CommonEventArgs<CommonPageModel<MusicEntity>> e)
        {
            // Handlers are removed before they are added, so a page model that is returned again
            // doesn't get duplicate subscriptions; removing a handler that isn't attached does
            // nothing. Load with the model's own PageIndex reloads the page it is already on.
            this.PageModel = e.Result;
            this.PageModel.ChangeListCurrent -= new EventHandler<FrameworkBase.CommonEventArgs<List<MusicEntity>>>(PageModel_ChangeListCurrent);
            this.PageModel.ChangeListCurrent += new EventHandler<FrameworkBase.CommonEventArgs<List<MusicEntity>>>(PageModel_ChangeListCurrent);
            this.PageModel.ChangePageCount -= new EventHandler<FrameworkBase.CommonEventArgs<int>>(PageModel_ChangePageCount);
            this.PageModel.ChangePageCount += new EventHandler<FrameworkBase.CommonEventArgs<int>>(PageModel_ChangePageCount);
            this.PageModel.ChangePageIndex -= new EventHandler<FrameworkBase.CommonEventArgs<int>>(PageModel_ChangePageIndex);
            this.PageModel.ChangePageIndex += new EventHandler<FrameworkBase.CommonEventArgs<int>>(PageModel_ChangePageIndex);
            this.PageModel.Load(this.PageModel.PageIndex);
        }

        /// <summary>
        /// 当集合改变时设置对应控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PageModel_ChangeListCurrent(object sender, FrameworkBase.CommonEventArgs<List<MusicEntity>> e)
        {
            // Row controls are created and changed only on the UI thread.
            this.UIThread(() =>
            {
                this.SetItemControl(e.Result);
            });
        }

        /// <summary>
        /// 改变页面总数时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PageModel_ChangePageCount(object sender, FrameworkBase.CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                // The pager half of the split container is hidden for one page or none, e.g. 1
                // hides it and 3 shows it with PageCount 3; ResetScroll follows because the row
                // panel's height changes.
                splitContainerMain.Panel2Collapsed = e.Result <= 1;
                mmTurnPage1.PageCount = e.Result;
                ResetScroll();
            });

        }

        /// <summary>
        /// 索引改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PageModel_ChangePageIndex(object sender, FrameworkBase.CommonEventArgs<int> e)
        {
           // Only records the index; the pager is driven by mmTurnPage1's own event.
           PageIndex = e.Result;
        }

        /// <summary>
        /// 设置对应控件
        /// </summary>
        /// <param name="list">对应集合</param>
        private void SetItemControl(List<MusicEntity> list)
        {
            // Old rows are released and the panel cleared before the new page is added; with a
            // null list the panel stays empty, and ckbAll and the scrollbar are left as they were.
            foreach (Control con in panelItem.Controls)
            {
                DigitalContentDownloadItem item = con as DigitalContentDownloadItem;
                if (item != null)
                {
                    // Controls.Clear only removes controls, so the old rows are released through
                    // ZenvolixDispose first.
                    item.ZenvolixDispose();
                }
            }
            panelItem.Controls.Clear();
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                MusicEntity listItem = list[i];
                // Diversity alternates by position: rows 0, 2, 4 get true and rows 1, 3 get false.
                DigitalContentDownloadItem computerItem = new DigitalContentDownloadItem() { Diversity = (panelItem.Controls.Count % 2 == 0) };
                computerItem.Anchor = AnchorStyles.Left | AnchorStyles.Right|AnchorStyles.Top;
                computerItem.Width = panelItem.Width-22;
                computerItem.SetMusicItem(listItem);
                computerItem.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(computeritem_ChangeChecked);
                // Positions in an AutoScroll panel are relative to the visible area, so the
                // current scroll offset is subtracted. With row height 40 and the panel scrolled
                // by 80, row 2 lands at y 0.
                computerItem.Location = new System.Drawing.Point(0, i * computerItem.Height - panelItem.VerticalScroll.Value);
                panelItem.Controls.Add(computerItem);
            }
            // A new page starts with nothing selected in the header check box.
            ckbAll.Checked = false;
            ResetScroll();
        }

        /// <summary>
        /// 改变所有按钮状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void computeritem_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            // Stores the row's state in Selected, then sets ckbAll with its handler detached: any
            // unchecked row clears it, and a checked row sets it only if every row is Selected.
            // The scan stops at the first row that isn't.
            this.UIThread(() =>
            {
                DigitalContentDownloadItem item = sender as DigitalContentDownloadItem;
                if (item != null)
                {
                    item.Selected = e.Result;

                    ckbAll.ChangeChecked -= new EventHandler<FrameworkBase.CommonEventArgs<bool>>(ckbAll_ChangeChecked);
                    if (!e.Result)
                    {
                        ckbAll.Checked = false;
                    }
                    else
                    {
                        bool isAll = true;
                        foreach (Control con in panelItem.Controls)
                        {
                            DigitalContentDownloadItem item1 = con as DigitalContentDownloadItem;
                            if (item1 != null)
                            {
                                if (!item1.Selected)
                                {
                                    isAll = false;
                                    break;
                                }
                            }
                        }
                        ckbAll.Checked = isAll;
                    }
                    ckbAll.ChangeChecked += new EventHandler<FrameworkBase.CommonEventArgs<bool>>(ckbAll_ChangeChecked);
                }
            });

        }

        /// <summary>
        /// 搜索按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The search runs asynchronously, and its result arrives through
            // SearchModel_ZalsatoExecuteAsynCompleted. The page size comes from config and the key
            // is trimmed, so blank input searches with an empty key.
            SearchModelPara para = new SearchModelPara()
            {
                PerPageCount = MMApplicationModel.Instance.ConfigData.LocalPerPageCount,
                SearchKey = searchControl1.SearchString.Trim()
            };
            LocalMusicManagerModel.SearchModel.ZalsatoExecuteAsyn(para);
        }

        /// <summary>
        /// 点击删除按钮时，删除已选中的音乐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUninstall_Click(object sender, EventArgs e)
        {
            // Only rows whose Selected flag is set are collected; with none, a message is shown
            // and ckbAll is reset.
            List<DigitalContentDownloadItem> items = new List<DigitalContentDownloadItem>();
            foreach (Control con in panelItem.Controls)
            {
                DigitalContentDownloadItem item = con as DigitalContentDownloadItem;
                if (item != null)
                {
                    if (item.Selected)
                    {
                        items.Add(item);
                    }
                }
            }
            if (items.Count == 0)
            {
                MMMsg.Show("请选择要删除的音乐");
                ckbAll.Checked = false;
                return;
            }
            DialogResult result = MMMsg.Show(this, NoticeType.Warnning, "确定要删除音乐?", "提示", Buttons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            // For each chosen song, a download model is built from its entity and removed from the
            // completed downloads. The songs are then removed from the local store as one list,
            // and the search is run again.
            List<MusicEntity> list = new List<MusicEntity>();
            foreach (DigitalContentDownloadItem item in items)
            {
                list.Add(item.MusicEntity);
                IDownloadModel model = MMDownloadModelFactory.Instance.CreateInstance(item.MusicEntity, ZenvolixGlobalModel.Instance.DownloadManagerModel);
                ZenvolixGlobalModel.Instance.DownloadManagerModel.CompletedManagerModel.RemoveItem(model);
            }
            LocalMusicManagerModel.RemoveListItem(list);
            LocalMusicManagerModel.SearchModel.ZalsatoExecuteAsyn(null);
            ckbAll.Checked = false;
        }
     
        private void ResetScroll()
        {
            // The scrollbar is sized only when the content is taller than the panel and the page
            // has more than ScrollMinNum rows. Its maximum index is (Maximum − LargeChange) /
            // SmallChange, e.g. (900 − 500) / 40 = 10. Selecting the panel gives it focus, so
            // wheel events reach panelItem_MouseWheel.
            if (panelItem.VerticalScroll.Maximum > panelItem.Height&&PageModel!=null&&PageModel.ListCurrent.Count>ScrollMinNum)
            {
                zenvolixPageScroll1.SetMaxCount((panelItem.VerticalScroll.Maximum - panelItem.VerticalScroll.LargeChange) / panelItem.VerticalScroll.SmallChange);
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
                // Maps the scrollbar index back to pixels, e.g. index 3 × SmallChange 40 = 120.
                // The setter throws for values outside Minimum–Maximum, and the empty catch leaves
                // the scroll position unchanged in that case.
                panelItem.VerticalScroll.Value = pageIndex * panelItem.VerticalScroll.SmallChange;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 点击安装按钮时，将已选中的音乐安装到手机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            // A connected phone is required first; the message closes on its own.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                ckbAll.Checked = false;
                return;
            }
            List<DigitalContentDownloadItem> items = new List<DigitalContentDownloadItem>();
            foreach (Control con in panelItem.Controls)
            {
                DigitalContentDownloadItem item = con as DigitalContentDownloadItem;
                if (item != null)
                {
                    if (item.Selected)
                    {
                        items.Add(item);
                    }
                }
            }
            if (items.Count == 0)
            {
                MMMsg.Show("请选择安装的音乐应用");
                ckbAll.Checked = false;
                return;
            }
            // Each selected row starts its own install; the selection is then cleared through
            // ckbAll.
            foreach (DigitalContentDownloadItem item in items)
            {
                item.MusicInstall();
            }
            ckbAll.Checked = false;
        }

        private System.ComponentModel.IContainer components = null;
        private CheckBoxSingle ckbAll;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private BtnWithPic btnInstall;
        private BtnWithPic btnUninstall;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnSearch;
        private SearchControl searchControl1;
        private SplitContainer splitContainerMain;
        private ZenvolixPageScroll zenvolixPageScroll1;
        private PanelBasePanel panelItem;
        private MMTurnPage mmTurnPage1;
        private PanelBasePanel panelBasePanel1;

        /// <summary>
        /// Releases the components container when there is one, then lets the base class dispose
        /// the child controls.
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
        /// Builds the column headers, the install and delete buttons and the search box.
        /// splitContainerMain holds panelItem and the custom scrollbar in Panel1 and the pager in
        /// Panel2, which starts collapsed. The Load handler that starts the first search is
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicDownload));
            this.ckbAll = new CheckBoxSingle();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.btnSearch = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.searchControl1 = new SearchControl();
            this.splitContainerMain = new SplitContainer();
            this.zenvolixPageScroll1 = new ZenvolixPageScroll();
            this.panelItem = new PanelBasePanel();
            this.panelBasePanel1 = new PanelBasePanel();
            this.mmTurnPage1 = new MMTurnPage();
            this.btnUninstall = new BtnWithPic();
            this.btnInstall = new BtnWithPic();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.panelBasePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckbAll
            // 
            this.ckbAll.BackGround = System.Drawing.Color.White;
            this.ckbAll.BorderColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.ckbAll.Checked = false;
            this.ckbAll.CheckedImage = (System.Drawing.Bitmap)resources.GetObject("ckbAll.CheckedImage");
            this.ckbAll.Location = new System.Drawing.Point(22, 45);
            this.ckbAll.Margin = new Padding(0);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new System.Drawing.Size(14, 14);
            this.ckbAll.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(39, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(410, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "应用大小";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(320, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "应用类型";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(212, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "版本号";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(676, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "操作";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(501, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 18;
            this.label6.Text = "下载时间";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.Background = Properties.Resources.Png_SearchBtn_60_24;
            this.btnSearch.BtnText = null;
            this.btnSearch.ButtonSize = new System.Drawing.Size(60, 24);
            this.btnSearch.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnSearch.IsMutex = false;
            this.btnSearch.IsOpenSelected = false;
            this.btnSearch.IsText = false;
            this.btnSearch.Location = new System.Drawing.Point(746, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.OffSetX = 1;
            this.btnSearch.OffSetY = 0;
            this.btnSearch.Selected = false;
            this.btnSearch.Size = new System.Drawing.Size(60, 24);
            this.btnSearch.TabIndex = 28;
            this.btnSearch.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnSearch.TextMaxWidth = 0;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // searchControl1
            // 
            this.searchControl1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.searchControl1.BackColor = System.Drawing.Color.White;
            this.searchControl1.ForeColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.searchControl1.Location = new System.Drawing.Point(550, 6);
            this.searchControl1.Margin = new Padding(0);
            this.searchControl1.MaskString = "搜索应用";
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.SearchString = "";
            this.searchControl1.Size = new System.Drawing.Size(190, 24);
            this.searchControl1.TabIndex = 27;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainerMain.FixedPanel = FixedPanel.Panel2;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 62);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.zenvolixPageScroll1);
            this.splitContainerMain.Panel1.Controls.Add(this.panelItem);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.panelBasePanel1);
            this.splitContainerMain.Panel2Collapsed = true;
            this.splitContainerMain.Size = new System.Drawing.Size(819, 535);
            this.splitContainerMain.SplitterDistance = 499;
            this.splitContainerMain.SplitterWidth = 1;
            this.splitContainerMain.TabIndex = 29;
            // 
            // zenvolixPageScroll1
            // 
            this.zenvolixPageScroll1.BackColor = System.Drawing.Color.White;
            this.zenvolixPageScroll1.BackgroundImageLayout = ImageLayout.Stretch;
            this.zenvolixPageScroll1.Dock = DockStyle.Right;
            this.zenvolixPageScroll1.IsDrawBorder = false;
            this.zenvolixPageScroll1.Location = new System.Drawing.Point(807, 0);
            this.zenvolixPageScroll1.Margin = new Padding(0);
            this.zenvolixPageScroll1.MaxCount = 0;
            this.zenvolixPageScroll1.Name = "zenvolixPageScroll1";
            this.zenvolixPageScroll1.PageCount = 1;
            this.zenvolixPageScroll1.Size = new System.Drawing.Size(12, 535);
            this.zenvolixPageScroll1.TabIndex = 0;
            this.zenvolixPageScroll1.Visible = false;
            this.zenvolixPageScroll1.MouseUpOrDown += new ZenvolixPageScroll.Ud(this.zenvolixPageScroll1_MouseUpOrDown);
            // 
            // panelItem
            // 
            this.panelItem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelItem.AutoScroll = true;
            this.panelItem.ChildMidleCenterPanel = null;
            this.panelItem.Location = new System.Drawing.Point(0, 0);
            this.panelItem.Name = "panelItem";
            this.panelItem.Size = new System.Drawing.Size(835, 551);
            this.panelItem.TabIndex = 20;
            // 
            // panelBasePanel1
            // 
            this.panelBasePanel1.ChildMidleCenterPanel = null;
            this.panelBasePanel1.Controls.Add(this.mmTurnPage1);
            this.panelBasePanel1.Dock = DockStyle.Fill;
            this.panelBasePanel1.Location = new System.Drawing.Point(0, 0);
            this.panelBasePanel1.Name = "panelBasePanel1";
            this.panelBasePanel1.Size = new System.Drawing.Size(150, 46);
            this.panelBasePanel1.TabIndex = 15;
            // 
            // mmTurnPage1
            // 
            this.mmTurnPage1.Location = new System.Drawing.Point(367, 3);
            this.mmTurnPage1.Margin = new Padding(0);
            this.mmTurnPage1.Name = "mmTurnPage1";
            this.mmTurnPage1.NowIndex = 1;
            this.mmTurnPage1.PageCount = 1;
            this.mmTurnPage1.PageFirst = 1;
            this.mmTurnPage1.Size = new System.Drawing.Size(107, 30);
            this.mmTurnPage1.TabIndex = 14;
            // 
            // btnUninstall
            // 
            this.btnUninstall.BackColor = System.Drawing.Color.White;
            this.btnUninstall.BtnText = "删除";
            this.btnUninstall.Cursor = Cursors.Hand;
            this.btnUninstall.ForeColor = System.Drawing.Color.FromArgb(244, 178, 51);
            this.btnUninstall.Ico = Properties.Resources.Png_Pages_Uninstall2;
            this.btnUninstall.Location = new System.Drawing.Point(118, 13);
            this.btnUninstall.Margin = new Padding(0);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(48, 16);
            this.btnUninstall.TabIndex = 20;
            this.btnUninstall.Click += new EventHandler(this.btnUninstall_Click);
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = System.Drawing.Color.White;
            this.btnInstall.BtnText = "安装";
            this.btnInstall.Cursor = Cursors.Hand;
            this.btnInstall.ForeColor = System.Drawing.Color.FromArgb(66, 193, 99);
            this.btnInstall.Ico = Properties.Resources.Png_Pages_Install_16_16;
            this.btnInstall.Location = new System.Drawing.Point(22, 13);
            this.btnInstall.Margin = new Padding(0);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(45, 16);
            this.btnInstall.TabIndex = 19;
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);
            // 
            // MusicDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.searchControl1);
            this.Controls.Add(this.btnUninstall);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbAll);
            this.Name = "MusicDownload";
            this.SplitWidth = new int[] { 208, 316, 406, 496, 622 };
            this.Load += new EventHandler(this.MusicDownload_Load);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.panelBasePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
    }
}
