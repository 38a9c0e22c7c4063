namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    partial class MobileInstallApp
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileInstallApp));
            this.ckbAll = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.searchControl1 = new Zalsato.Zenvolix.Client.Window.Controls.SearchControl();
            this.btnSearch = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.panelItem = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.zenvolixPageScroll1 = new Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.panelBasePanel1 = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.mmTurnPage1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTurnPage();
            this.btnMoveToMemroy = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic();
            this.btnMoveToSD = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic();
            this.btnUninstall = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic();
            this.btnRefresh = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.panelBasePanel1.SuspendLayout();
            this.SuspendLayout();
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
            this.label2.Location = new System.Drawing.Point(261, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "大小";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(388, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "所安装位置";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(514, 47);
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
            // searchControl1
            // 
            this.searchControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl1.BackColor = System.Drawing.Color.White;
            this.searchControl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.searchControl1.Location = new System.Drawing.Point(550, 6);
            this.searchControl1.Margin = new System.Windows.Forms.Padding(0);
            this.searchControl1.MaskString = "搜索应用";
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.SearchString = "";
            this.searchControl1.Size = new System.Drawing.Size(190, 24);
            this.searchControl1.TabIndex = 18;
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
            this.btnSearch.TabIndex = 19;
            this.btnSearch.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnSearch.TextMaxWidth = 0;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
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
            this.panelItem.SizeChanged += new System.EventHandler(this.panelItem_SizeChanged);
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
            this.zenvolixPageScroll1.Visible = false;
            this.zenvolixPageScroll1.MouseUpOrDown += new Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll.Ud(this.zenvolixPageScroll1_MouseUpOrDown);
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
            this.splitContainerMain.TabIndex = 21;
            // 
            // panelBasePanel1
            // 
            this.panelBasePanel1.ChildMidleCenterPanel = null;
            this.panelBasePanel1.Controls.Add(this.mmTurnPage1);
            this.panelBasePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBasePanel1.Location = new System.Drawing.Point(0, 0);
            this.panelBasePanel1.Name = "panelBasePanel1";
            this.panelBasePanel1.Size = new System.Drawing.Size(819, 36);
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
            // btnMoveToMemroy
            // 
            this.btnMoveToMemroy.BackColor = System.Drawing.Color.White;
            this.btnMoveToMemroy.BtnText = "移到手机内存";
            this.btnMoveToMemroy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoveToMemroy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnMoveToMemroy.Ico = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Pages_MoveToMemory;
            this.btnMoveToMemroy.Location = new System.Drawing.Point(341, 13);
            this.btnMoveToMemroy.Margin = new System.Windows.Forms.Padding(0);
            this.btnMoveToMemroy.Name = "btnMoveToMemroy";
            this.btnMoveToMemroy.Size = new System.Drawing.Size(93, 16);
            this.btnMoveToMemroy.TabIndex = 17;
            this.btnMoveToMemroy.Click += new System.EventHandler(this.btnMoveToMemroy_Click);
            // 
            // btnMoveToSD
            // 
            this.btnMoveToSD.BackColor = System.Drawing.Color.White;
            this.btnMoveToSD.BtnText = "移到SD卡";
            this.btnMoveToSD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoveToSD.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnMoveToSD.Ico = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Pages_MoveToSD;
            this.btnMoveToSD.Location = new System.Drawing.Point(218, 13);
            this.btnMoveToSD.Margin = new System.Windows.Forms.Padding(0);
            this.btnMoveToSD.Name = "btnMoveToSD";
            this.btnMoveToSD.Size = new System.Drawing.Size(69, 16);
            this.btnMoveToSD.TabIndex = 16;
            this.btnMoveToSD.Click += new System.EventHandler(this.btnMoveToSD_Click);
            // 
            // btnUninstall
            // 
            this.btnUninstall.BackColor = System.Drawing.Color.White;
            this.btnUninstall.BtnText = "卸载";
            this.btnUninstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUninstall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnUninstall.Ico = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Pages_Uninstall;
            this.btnUninstall.Location = new System.Drawing.Point(120, 13);
            this.btnUninstall.Margin = new System.Windows.Forms.Padding(0);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(45, 16);
            this.btnUninstall.TabIndex = 15;
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.White;
            this.btnRefresh.BtnText = "刷新";
            this.btnRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefresh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnRefresh.Ico = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Pages_Refresh;
            this.btnRefresh.Location = new System.Drawing.Point(20, 13);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(45, 16);
            this.btnRefresh.TabIndex = 14;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // MobileInstallApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.searchControl1);
            this.Controls.Add(this.btnMoveToMemroy);
            this.Controls.Add(this.btnMoveToSD);
            this.Controls.Add(this.btnUninstall);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbAll);
            this.Name = "MobileInstallApp";
            this.SplitWidth = new int[] {
        257,
        383,
        509,
        672};
            this.Load += new System.EventHandler(this.MobileInstallApp_Load);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.panelBasePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.CheckBoxSingle ckbAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private BtnWithPic btnRefresh;
        private BtnWithPic btnUninstall;
        private BtnWithPic btnMoveToSD;
        private BtnWithPic btnMoveToMemroy;
        private Controls.SearchControl searchControl1;
        private ControlBase.ButtonBase btnSearch;
        private ControlBase.PanelBasePanel panelItem;
        private Controls.ZenvolixPageScroll zenvolixPageScroll1;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private MMTurnPage mmTurnPage1;
        private ControlBase.PanelBasePanel panelBasePanel1;
    }
}
