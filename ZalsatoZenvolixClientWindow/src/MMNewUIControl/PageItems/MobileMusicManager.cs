/*
 * A list view of the current phone's music, split into pages, with select-all, search, delete and
 * a panel shown when there is nothing to list. On load it subscribes to the global current-phone
 * change, and each phone switch goes through SetMobileManagerModel. That method waits for the
 * phone's file scan to succeed and then starts the phone's search model. Each search result is
 * stored in PageModel, its events are hooked, and loading page 1 rebuilds the rows in panelItem
 * through SetItemControl. The select-all box and the row boxes keep each other in step by
 * detaching each other's handlers while they set state.
 */
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.FrameworkBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public class MobileMusicManager : TableControlBase
    {

        /// <summary>
        /// The music model of the phone last passed to SetMobileManagerModel; its SearchModel feeds
        /// every search and every refresh.
        /// </summary>
        private MobileMusicUIManageModel MusicUIManage { get; set; }

        /// <summary>
        /// Set on every phone switch, and null when no phone is current.
        /// </summary>
        protected MMMobileModel MobileModel { get; set; }

        /// <summary>
        /// The latest search result. The pager's page changes are forwarded to it; it stays null
        /// until the first search completes.
        /// </summary>
        CommonPageModel<MobileMusicUIModel> PageModel = null;

        public MobileMusicManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MobileMusicManager_Load(object sender, EventArgs e)
        {
            // Nothing is wired unless the application model exists, so the control then never
            // reacts to phones.
            if (MMApplicationModel.Instance != null)
            {
                PageModelInit();

                SetScrollInit();

                ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += new EventHandler<CommonEventArgs<IMobileModel>>(MobileManagerModel_ChangeCurrentMobileModel);

                // If a phone is already current, it is applied at once instead of waiting for the
                // next change event.
                if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel != null)
                {
                    Application.DoEvents();

                    SetMobileManagerModel(MMMainModel.Instance.CurrentMobileModel);
                }
            }
        }

        /// <summary>
        /// 显示组件初始化
        /// </summary>
        void PageModelInit()
        {
            this.SplitWidth = new[] { 337, 569 };
            this.ckbAll.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);
            // Moves the empty panel up to y 42, over the column labels at y 46 and the list at y
            // 62 (the designer had it at y 68).
            this.panelNone.Location = new Point(0,42);
        }

        /// <summary>
        /// 总选择框切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ckbAll_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            // Only MobileMusicManagerItem rows whose CanSelect is true take the new state; other
            // rows keep theirs.
            foreach (var control in this.panelItem.Controls)
            {
                var i = control as MobileMusicManagerItem;
                if (i != null&&i.CanSelect)
                {
                    // The row's handler is detached while IsSelect is set, so any ChangeChecked
                    // this raises cannot re-enter musicItem_ChangeChecked and recompute select-all
                    // in the middle of the loop.
                    i.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(musicItem_ChangeChecked);
                    i.IsSelect = this.ckbAll.Checked;

                    i.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(musicItem_ChangeChecked);
                }
            }
        }

        /// <summary>
        /// 翻页控件与Scoll控件对接
        /// </summary>
        private void SetScrollInit()
        {
            this.zenvolixPageScroll1.SetPanel(this.panelItem);

            this.mmTurnPage1.ChangePageIndex += new EventHandler<CommonEventArgs<int>>(mmTurnPage1_ChangePageIndex);
        }


        /// <summary>
        /// 单项选择框切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void musicItem_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                var musicItem = sender as MobileMusicManagerItem;
                if (musicItem != null)
                {
                    musicItem.IsSelect = e.Result;
                    // Detached so that setting ckbAll.Checked below cannot push the state back to
                    // every row through ckbAll_ChangeChecked.
                    this.ckbAll.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);
                    if (!e.Result)
                    {
                        this.ckbAll.Checked = false;
                    }
                    else
                    {
                        // Select-all turns on only if every row reports Selected, including rows
                        // whose CanSelect is false. For example, with three rows of which two are
                        // selected, checking the third sets ckbAll to checked.
                        bool boAllCheck = true;
                        foreach (var control in this.panelItem.Controls)
                        {
                            var i = control as MobileMusicManagerItem;
                            if (i != null&&!i.Selected)
                            {
                                boAllCheck = false;
                                break;
                            }
                        }
                        this.ckbAll.Checked = boAllCheck;
                    }
                    this.ckbAll.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);
                }
            });
        }


        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mmTurnPage1_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
            // Copied to a local so a search completing meanwhile cannot swap the model between the
            // null check and the call.
            var pageModel = PageModel;
            if (pageModel != null)
            {
                Application.DoEvents();

                // e.Result is the page number chosen on the pager, which counts from 1.
                pageModel.Load(e.Result);
            }
        }

        /// <summary>
        /// 手机改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            this.UIThread(() =>
            {
                SetMobileManagerModel(e.Result as MMMobileModel);
                // Clears the old phone's search text; the new phone's list was started with null
                // search parameters.
                this.searchControl1.SearchString = "";
            });
        }


        /// <summary>
        /// 配置手机Model
        /// </summary>
        void SetMobileManagerModel(MMMobileModel MobileModel)
        {
            this.MobileModel = MobileModel;

            if (MobileModel != null)
            {
                this.MusicUIManage = MobileModel.MobileMusicUI;
                // Removing before adding keeps one subscription when the same phone is applied
                // again.
                MobileModel.ScanFileModel.ZalsatoExecuteAsynCompleted -= ScanFileModel_ZalsatoExecuteAsynCompleted;
                MobileModel.ScanFileModel.ZalsatoExecuteAsynCompleted += ScanFileModel_ZalsatoExecuteAsynCompleted;

                // Until the scan has succeeded, the empty panel is shown. The scan's completion
                // event then calls SetMobileMusicManagerModel.
                if (MobileModel.ScanFileModel.ModelState == CommonState.success)
                {
                    SetMobileMusicManagerModel(MusicUIManage);
                }
                else
                {
                    SetMobileMusicManagerModel(null);
                }
            }
            else
            {
                // Without a phone only the rows are removed; the empty panel and the delete button
                // keep their state.
                this.panelItem.Controls.Clear();
            }
        }

        /// <summary>
        /// The result flag is ignored; it shows whatever MusicUIManage is current when the scan
        /// finishes.
        /// </summary>
        void ScanFileModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                SetMobileMusicManagerModel(MusicUIManage);
            });
        }

        /// <summary>
        /// Apart from the null check and ItemCount, this works on the MusicUIManage field, not on
        /// the parameter.
        /// </summary>
        void SetMobileMusicManagerModel(MobileMusicUIManageModel model)
        {
            if(model==null)
            {
                this.btnDelete.Visible = false;
                this.panelNone.Visible = true;
                this.panelNone.BringToFront();
                return;
            }
            var musicUIManageModel = MusicUIManage;
            if (musicUIManageModel != null)
            {
                //清空之前对搜索，使用现在的手机的
                musicUIManageModel.SearchModel.ZalsatoExecuteAsynCompleted -= SearchModel_ZalsatoExecuteAsynCompleted;
                musicUIManageModel.SearchModel.ZalsatoExecuteAsynCompleted += SearchModel_ZalsatoExecuteAsynCompleted;
                // Starts a search with null parameters. Its completion arrives in
                // SearchModel_ZalsatoExecuteAsynCompleted, which calls SetPageModel.
                musicUIManageModel.SearchModel.ZalsatoExecuteAsyn(null);

                //当显示框中的Item数量改变事
                musicUIManageModel.ChangeItemCount -= mobileMusicManageModel_ChangeItemCount;
                musicUIManageModel.ChangeItemCount += mobileMusicManageModel_ChangeItemCount;
                // With items present only the delete button is shown here; SetPageModel hides the
                // empty panel once results arrive.
                if (model.ItemCount == 0)
                {
                    this.btnDelete.Visible = false;
                    this.panelNone.Visible = true;
                    this.panelNone.BringToFront();
                }
                else
                {
                    this.btnDelete.Visible = true;
                }
            }
            else
            {
                this.btnDelete.Visible = false;
                this.panelNone.Visible = true;
                this.panelNone.BringToFront();
            }
        }

        /// <summary>
        /// 数量改变事
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mobileMusicManageModel_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            // Runs when the phone's item count changes. It toggles the empty state and then reruns
            // the search with null parameters, so any search key typed earlier is dropped.
            this.UIThread(() =>
            {
                if (e.Result == 0)
                {
                    this.btnDelete.Visible = false;
                    this.panelNone.Visible = true;
                    this.panelNone.BringToFront();
                }
                else
                {
                    this.btnDelete.Visible = true;
                    this.panelNone.Visible = false;
                }
                MusicUIManage.SearchModel.ZalsatoExecuteAsyn(null);
            });
        }

        /// <summary>
        /// 搜索Model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SearchModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<CommonPageModel<MobileMusicUIModel>> e)
        {
            this.UIThread(() =>
            {
                SetPageModel(e.Result);
            });
        }


        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="pageModel"></param>
        void SetPageModel(CommonPageModel<MobileMusicUIModel> pageModel)
        {
            // Replacing PageModel also redirects the pager's page changes to this result.
            this.PageModel = pageModel;
            // For zero results the pager is collapsed with no pages; the empty panel is not
            // changed here.
            if (pageModel.AllCount == 0)
            {
                this.splitContainerMain.Panel2Collapsed = true;
                this.mmTurnPage1.PageCount = 0;
            }
            else if (pageModel.AllCount <=10)
            {
                this.splitContainerMain.Panel2Collapsed = true;
                this.mmTurnPage1.PageCount = pageModel.AllCount;
                this.panelNone.Visible = false;
                this.btnDelete.Visible = true;
            }
            else
            {
                this.splitContainerMain.Panel2Collapsed = false;
                this.mmTurnPage1.PageCount = pageModel.AllCount;
                this.panelNone.Visible = false;
                this.btnDelete.Visible = true;
            }
            this.zenvolixPageScroll1.ReSetScroll();
            // Removing before adding avoids double handlers if the search returns the same page
            // model again.
            pageModel.ChangeListCurrent -= PageModel_ChangeListCurrent;
            pageModel.ChangeListCurrent += PageModel_ChangeListCurrent;

            PageModel.ChangePageCount -= PageModel_ChangePageCount;
            PageModel.ChangePageCount += PageModel_ChangePageCount;

            PageModel.ChangePageIndex -= PageModel_ChangePageIndex;
            PageModel.ChangePageIndex += PageModel_ChangePageIndex;
            // Load runs last, after the handlers are attached, so the ChangeListCurrent it raises
            // reaches SetItemControl.
            // Each new result starts from page 1, on the pager too.
            this.mmTurnPage1.NowIndex = 1;
            PageModel.Load(1);
        }

        void PageModel_ChangePageIndex(object sender, CommonEventArgs<int> e)
        {
        }

        void PageModel_ChangePageCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(() =>
            {
                // The pager is shown only for two or more pages. For example, 3 pages shows it and
                // 1 page hides it.
                this.splitContainerMain.Panel2Collapsed = e.Result <= 1;
                this.mmTurnPage1.PageCount = e.Result;

                this.zenvolixPageScroll1.ReSetScroll();
            });
        }

        /// <summary>
        /// 当Page改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PageModel_ChangeListCurrent(object sender, CommonEventArgs<List<MobileMusicUIModel>> e)
        {
            this.UIThread(() =>
            {
                SetItemControl(e.Result);
            });
        }



        /// <summary>
        /// 当Page改变
        /// </summary>
        /// <param name="result"></param>
        void SetItemControl(List<MobileMusicUIModel> result)
        {
            // Each old row is disposed before Clear, because Controls.Clear only removes controls
            // and does not dispose them.
            foreach (var control in this.panelItem.Controls)
            {
                MobileMusicManagerItem item = control as MobileMusicManagerItem;

                if (item != null)
                {
                    item.ZenvolixDispose();
                }
            }
            this.panelItem.Controls.Clear();

            // A null list leaves the panel empty.
            if (result == null)
                return;
            for (int i = 0; i < result.Count; i++)
            {
                var musicUIModel = result[i];
                // Controls.Count before each Add equals i, so rows 0, 2, 4 and so on get Diversity
                // true. Rows are 22 pixels narrower than the panel and stretch with it.
                MobileMusicManagerItem musicItem = new MobileMusicManagerItem()
                {
                    Diversity = panelItem.Controls.Count % 2 == 0,
                    Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right,
                    Width = this.panelItem.Width - 22
                };
                musicItem.SetItem(musicUIModel);
                musicItem.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(musicItem_ChangeChecked);
                // Positions are offset by the current scroll, because an AutoScroll panel places
                // children relative to its scrolled view. For example, with a row height of 40 and
                // the view scrolled by 80, row 3 goes at y 40.
                musicItem.Location = new Point(0, i * musicItem.Height - panelItem.VerticalScroll.Value);
                this.panelItem.Controls.Add(musicItem);
            }

            // A new page starts with select-all cleared.
            this.ckbAll.Checked = false;

            this.zenvolixPageScroll1.ReSetScroll();
        }


        private void btnJump_Click(object sender, EventArgs e)
        {
            // Takes the user to the main menu's Music page; the button lives on the empty panel.
            MainFormPageClickGoto.Instance.OnClickMainMenu(new CommonEventArgs<MainFormPageClickGoto.MainMenuEnum>(MainFormPageClickGoto.MainMenuEnum.Music, null));
        }

        /// <summary>
        /// 搜索事
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Does nothing without a phone's music model. The result returns through the search
            // model's completion event to SetPageModel.
            if (MusicUIManage != null)
            {
                MusicUIManage.SearchModel.ZalsatoExecuteAsyn(new SearchModelPara()
                {
                    PerPageCount = 10,
                    SearchKey = searchControl1.SearchString,
                });
            }
        }

        /// <summary>
        /// 删除选择的项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only rows that are both selected and visible are deleted.
            var musicItemLst = new List<MobileMusicManagerItem>();
            foreach (var control in this.panelItem.Controls)
            {
                var i = control as MobileMusicManagerItem;
                if (i != null && i.Selected&&i.Visible)
                {
                    musicItemLst.Add(i);
                }
            }

            // With nothing selected the user is told so, and select-all is cleared.
            if (musicItemLst.Count == 0)
            {
                MMMsg.Show("请选择删除的音乐");
                this.ckbAll.Checked = false;
            }
            else
            {
                // Cancel returns and keeps the current selection.
                var result = MMMsg.Show(this, NoticeType.Warnning, "确定删除歌曲?", "提示", Buttons.OKCancel);
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                foreach (var item in musicItemLst)
                {
                    item.Delete();
                }
                this.ckbAll.Checked = false;
            }
        }

        private void searchControl1_PressEnter(object sender, EventArgs e)
        {
            // Pressing Enter in the search box searches exactly as the button does.
            this.btnSearch_Click(sender,e);
        }

        /// <summary>
        /// Component 
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base control cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileMusicManager));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.zenvolixPageScroll1 = new Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll();
            this.panelItem = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.panelBasePanel1 = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.mmTurnPage1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTurnPage();
            this.searchControl1 = new Zalsato.Zenvolix.Client.Window.Controls.SearchControl();
            this.panelNone = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.btnJump = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSearch = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnDelete = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic();
            this.ckbAll = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.panelBasePanel1.SuspendLayout();
            this.panelNone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(39, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "歌名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(344, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "歌手";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(577, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "操作";
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 62);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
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
            this.splitContainerMain.SplitterDistance = 498;
            this.splitContainerMain.SplitterWidth = 1;
            this.splitContainerMain.TabIndex = 22;
            // 
            // zenvolixPageScroll1
            // 
            this.zenvolixPageScroll1.BackColor = System.Drawing.Color.White;
            this.zenvolixPageScroll1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.zenvolixPageScroll1.Dock = System.Windows.Forms.DockStyle.Right;
            this.zenvolixPageScroll1.IsDrawBorder = false;
            this.zenvolixPageScroll1.Location = new System.Drawing.Point(807, 0);
            this.zenvolixPageScroll1.Margin = new System.Windows.Forms.Padding(0);
            this.zenvolixPageScroll1.MaxCount = 0;
            this.zenvolixPageScroll1.Name = "zenvolixPageScroll1";
            this.zenvolixPageScroll1.PageCount = 1;
            this.zenvolixPageScroll1.Panel = null;
            this.zenvolixPageScroll1.Size = new System.Drawing.Size(12, 535);
            this.zenvolixPageScroll1.TabIndex = 0;
            // 
            // panelItem
            // 
            this.panelItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelItem.AutoScroll = true;
            this.panelItem.ChildMidleCenterPanel = null;
            this.panelItem.Location = new System.Drawing.Point(0, 0);
            this.panelItem.Name = "panelItem";
            this.panelItem.Size = new System.Drawing.Size(835, 535);
            this.panelItem.TabIndex = 20;
            // 
            // panelBasePanel1
            // 
            this.panelBasePanel1.ChildMidleCenterPanel = null;
            this.panelBasePanel1.Controls.Add(this.mmTurnPage1);
            this.panelBasePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBasePanel1.Location = new System.Drawing.Point(0, 0);
            this.panelBasePanel1.Name = "panelBasePanel1";
            this.panelBasePanel1.Size = new System.Drawing.Size(150, 46);
            this.panelBasePanel1.TabIndex = 15;
            // 
            // mmTurnPage1
            // 
            this.mmTurnPage1.Location = new System.Drawing.Point(367, 0);
            this.mmTurnPage1.Margin = new System.Windows.Forms.Padding(0);
            this.mmTurnPage1.Name = "mmTurnPage1";
            this.mmTurnPage1.NowIndex = 1;
            this.mmTurnPage1.PageCount = 1;
            this.mmTurnPage1.PageFirst = 1;
            this.mmTurnPage1.Size = new System.Drawing.Size(107, 30);
            this.mmTurnPage1.TabIndex = 14;
            // 
            // searchControl1
            // 
            this.searchControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl1.BackColor = System.Drawing.Color.White;
            this.searchControl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.searchControl1.Location = new System.Drawing.Point(550, 6);
            this.searchControl1.Margin = new System.Windows.Forms.Padding(0);
            this.searchControl1.MaskString = "搜索音乐";
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.SearchString = "";
            this.searchControl1.Size = new System.Drawing.Size(190, 24);
            this.searchControl1.TabIndex = 24;
            this.searchControl1.PressEnter += new System.EventHandler(this.searchControl1_PressEnter);
            // 
            // panelNone
            // 
            this.panelNone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panelNone.ChildMidleCenterPanel = null;
            this.panelNone.Controls.Add(this.btnJump);
            this.panelNone.Controls.Add(this.pictureBox2);
            this.panelNone.Controls.Add(this.pictureBox1);
            this.panelNone.Location = new System.Drawing.Point(0, 68);
            this.panelNone.Name = "panelNone";
            this.panelNone.Size = new System.Drawing.Size(819, 555);
            this.panelNone.TabIndex = 26;
            this.panelNone.Visible = false;
            // 
            // btnJump
            // 
            this.btnJump.BackColor = System.Drawing.Color.Transparent;
            this.btnJump.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Base;
            this.btnJump.BtnText = "去看看";
            this.btnJump.ButtonSize = new System.Drawing.Size(130, 38);
            this.btnJump.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnJump.Font = new System.Drawing.Font("宋体", 12F);
            this.btnJump.FontColor_Click = System.Drawing.Color.White;
            this.btnJump.ForeColor = System.Drawing.Color.White;
            this.btnJump.IsText = true;
            this.btnJump.Location = new System.Drawing.Point(344, 305);
            this.btnJump.Name = "btnJump";
            this.btnJump.OffSetX = 1;
            this.btnJump.OffSetY = 0;
            this.btnJump.Selected = false;
            this.btnJump.Size = new System.Drawing.Size(130, 38);
            this.btnJump.TabIndex = 2;
            this.btnJump.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnJump.TextMaxWidth = 0;
            this.btnJump.Click += new System.EventHandler(this.btnJump_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MusicManagerPanel_Info;
            this.pictureBox2.Location = new System.Drawing.Point(161, 235);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(496, 38);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Clearlogo;
            this.pictureBox1.Location = new System.Drawing.Point(369, 127);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 84);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_SearchBtn_60_24;
            this.btnSearch.BtnText = null;
            this.btnSearch.ButtonSize = new System.Drawing.Size(60, 24);
            this.btnSearch.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnSearch.FontColor_Click = System.Drawing.Color.White;
            this.btnSearch.IsText = false;
            this.btnSearch.Location = new System.Drawing.Point(746, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.OffSetX = 1;
            this.btnSearch.OffSetY = 0;
            this.btnSearch.Selected = false;
            this.btnSearch.Size = new System.Drawing.Size(60, 24);
            this.btnSearch.TabIndex = 25;
            this.btnSearch.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnSearch.TextMaxWidth = 0;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.BtnText = "删除";
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnDelete.Ico = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Pages_Uninstall;
            this.btnDelete.Location = new System.Drawing.Point(20, 13);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(48, 16);
            this.btnDelete.TabIndex = 23;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ckbAll
            // 
            this.ckbAll.BackGround = System.Drawing.Color.White;
            this.ckbAll.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(175)))), ((int)(((byte)(175)))));
            this.ckbAll.Checked = false;
            this.ckbAll.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ckbAll.CheckedImage")));
            this.ckbAll.Location = new System.Drawing.Point(22, 45);
            this.ckbAll.Margin = new System.Windows.Forms.Padding(0);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new System.Drawing.Size(14, 14);
            this.ckbAll.TabIndex = 2;
            // 
            // MobileMusicManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.searchControl1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbAll);
            this.Controls.Add(this.panelNone);
            this.Name = "MobileMusicManager";
            this.SplitWidth = new int[] {
        337,
        569};
            this.Load += new System.EventHandler(this.MobileMusicManager_Load);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.panelBasePanel1.ResumeLayout(false);
            this.panelNone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle ckbAll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll zenvolixPageScroll1;
        /// <summary>
        /// Holds the rendered rows; every loop here looks only at children that are
        /// MobileMusicManagerItem.
        /// </summary>
        private Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel panelItem;
        private Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel panelBasePanel1;
        /// <summary>
        /// Pager placed in the split container's second panel; it is shown only when that panel is
        /// expanded.
        /// </summary>
        private Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTurnPage mmTurnPage1;
        private Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic btnDelete;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnSearch;
        private Zalsato.Zenvolix.Client.Window.Controls.SearchControl searchControl1;
        private Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel panelNone;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnJump;
    }
}
