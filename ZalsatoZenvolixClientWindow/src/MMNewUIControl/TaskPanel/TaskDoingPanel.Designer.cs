namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel
{
    partial class TaskDoingPanel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskDoingPanel));
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnCompleted = new System.Windows.Forms.Label();
            this.btnDoing = new System.Windows.Forms.Label();
            this.doingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ckbAll = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.lblnomesg = new System.Windows.Forms.Label();
            this.zenvolixPageScroll1 = new Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll();
            this.btnGotoRecentlyDownload = new System.Windows.Forms.LinkLabel();
            this.btnContinue = new BtnWithPic();
            this.btnPause = new BtnWithPic();
            this.btnDelete = new BtnWithPic();
            this.btnTestAddItem = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(33, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 40;
            this.label1.Text = "应用名称";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(379, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 12);
            this.label11.TabIndex = 37;
            this.label11.Text = "进度";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(508, 43);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 38;
            this.label13.Text = "操作";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(326, 42);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 36;
            this.label10.Text = "大小";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(284, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 35;
            this.label9.Text = "来源";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(240, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 34;
            this.label8.Text = "类型";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(178, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 33;
            this.label7.Text = "版本";
            // 
            // btnCompleted
            // 
            this.btnCompleted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompleted.BackColor = System.Drawing.Color.White;
            this.btnCompleted.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCompleted.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCompleted.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnCompleted.Location = new System.Drawing.Point(466, 0);
            this.btnCompleted.Name = "btnCompleted";
            this.btnCompleted.Size = new System.Drawing.Size(100, 37);
            this.btnCompleted.TabIndex = 44;
            this.btnCompleted.Text = "已完成(0)";
            this.btnCompleted.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCompleted.Click += new System.EventHandler(this.btnCompleted_Click);
            // 
            // btnDoing
            // 
            this.btnDoing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDoing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(234)))), ((int)(((byte)(254)))));
            this.btnDoing.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDoing.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDoing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnDoing.Location = new System.Drawing.Point(365, 0);
            this.btnDoing.Name = "btnDoing";
            this.btnDoing.Size = new System.Drawing.Size(100, 37);
            this.btnDoing.TabIndex = 45;
            this.btnDoing.Text = "进行中(0)";
            this.btnDoing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDoing.Click += new System.EventHandler(this.btnDoing_Click);
            // 
            // doingPanel
            // 
            this.doingPanel.AutoScroll = true;
            this.doingPanel.Location = new System.Drawing.Point(0, 59);
            this.doingPanel.Name = "doingPanel";
            this.doingPanel.Size = new System.Drawing.Size(606, 327);
            this.doingPanel.TabIndex = 46;
            // 
            // ckbAll
            // 
            this.ckbAll.BackColor = System.Drawing.Color.White;
            this.ckbAll.BackGround = System.Drawing.Color.White;
            this.ckbAll.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(172)))), ((int)(((byte)(172)))));
            this.ckbAll.Checked = false;
            this.ckbAll.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ckbAll.CheckedImage")));
            this.ckbAll.Location = new System.Drawing.Point(16, 43);
            this.ckbAll.Margin = new System.Windows.Forms.Padding(0);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new System.Drawing.Size(13, 13);
            this.ckbAll.TabIndex = 39;
            // 
            // lblnomesg
            // 
            this.lblnomesg.AutoSize = true;
            this.lblnomesg.Font = new System.Drawing.Font("宋体", 12F);
            this.lblnomesg.Location = new System.Drawing.Point(181, 194);
            this.lblnomesg.Name = "lblnomesg";
            this.lblnomesg.Size = new System.Drawing.Size(232, 16);
            this.lblnomesg.TabIndex = 0;
            this.lblnomesg.Text = "您当前没有正在进行中的任务！";
            // 
            // zenvolixPageScroll1
            // 
            this.zenvolixPageScroll1.BackColor = System.Drawing.Color.Transparent;
            this.zenvolixPageScroll1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.zenvolixPageScroll1.IsDrawBorder = false;
            this.zenvolixPageScroll1.Location = new System.Drawing.Point(568, 59);
            this.zenvolixPageScroll1.Margin = new System.Windows.Forms.Padding(0);
            this.zenvolixPageScroll1.MaxCount = 0;
            this.zenvolixPageScroll1.Name = "zenvolixPageScroll1";
            this.zenvolixPageScroll1.PageCount = 1;
            this.zenvolixPageScroll1.Panel = null;
            this.zenvolixPageScroll1.Size = new System.Drawing.Size(10, 326);
            this.zenvolixPageScroll1.TabIndex = 1;
            this.zenvolixPageScroll1.Visible = false;
            // 
            // btnGotoRecentlyDownload
            // 
            this.btnGotoRecentlyDownload.AutoSize = true;
            this.btnGotoRecentlyDownload.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnGotoRecentlyDownload.LinkColor = System.Drawing.Color.Green;
            this.btnGotoRecentlyDownload.Location = new System.Drawing.Point(459, 385);
            this.btnGotoRecentlyDownload.Name = "btnGotoRecentlyDownload";
            this.btnGotoRecentlyDownload.Size = new System.Drawing.Size(113, 12);
            this.btnGotoRecentlyDownload.TabIndex = 47;
            this.btnGotoRecentlyDownload.TabStop = true;
            this.btnGotoRecentlyDownload.Text = "点击查看已下载任务";
            this.btnGotoRecentlyDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnGotoRecentlyDownload_LinkClicked);
            // 
            // btnContinue
            // 
            this.btnContinue.BackColor = System.Drawing.Color.White;
            this.btnContinue.BtnText = "继续";
            this.btnContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnContinue.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnContinue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnContinue.Ico = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Task_Continue_16_16;
            this.btnContinue.Location = new System.Drawing.Point(95, 12);
            this.btnContinue.Margin = new System.Windows.Forms.Padding(0);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(45, 16);
            this.btnContinue.TabIndex = 43;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnPause
            // 
            this.btnPause.BackColor = System.Drawing.Color.White;
            this.btnPause.BtnText = "暂停";
            this.btnPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPause.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPause.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnPause.Ico = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Task_Pause_16_16;
            this.btnPause.Location = new System.Drawing.Point(20, 12);
            this.btnPause.Margin = new System.Windows.Forms.Padding(0);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(45, 16);
            this.btnPause.TabIndex = 42;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.BtnText = "删除";
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.btnDelete.Ico = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Pages_Uninstall;
            this.btnDelete.Location = new System.Drawing.Point(170, 12);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(45, 16);
            this.btnDelete.TabIndex = 41;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnTestAddItem
            // 
            this.btnTestAddItem.Location = new System.Drawing.Point(237, 4);
            this.btnTestAddItem.Name = "btnTestAddItem";
            this.btnTestAddItem.Size = new System.Drawing.Size(75, 23);
            this.btnTestAddItem.TabIndex = 48;
            this.btnTestAddItem.Text = "测试滚动条";
            this.btnTestAddItem.UseVisualStyleBackColor = true;
            this.btnTestAddItem.Visible = false;
            // 
            // TaskDoingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.btnTestAddItem);
            this.Controls.Add(this.btnGotoRecentlyDownload);
            this.Controls.Add(this.zenvolixPageScroll1);
            this.Controls.Add(this.lblnomesg);
            this.Controls.Add(this.doingPanel);
            this.Controls.Add(this.btnDoing);
            this.Controls.Add(this.btnCompleted);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbAll);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.MinimumSize = new System.Drawing.Size(579, 403);
            this.Name = "TaskDoingPanel";
            this.Size = new System.Drawing.Size(579, 403);
            this.SplitWidth = new int[] {
        174,
        237,
        280,
        323,
        376,
        504};
            this.TopHeight = 37;
            this.Load += new System.EventHandler(this.TaskDoingPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle ckbAll;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private BtnWithPic btnDelete;
        private BtnWithPic btnPause;
        private BtnWithPic btnContinue;
        private System.Windows.Forms.Label btnCompleted;
        private System.Windows.Forms.Label btnDoing;
        private System.Windows.Forms.FlowLayoutPanel doingPanel;
        private System.Windows.Forms.Label lblnomesg;
        private Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll zenvolixPageScroll1;
        private System.Windows.Forms.LinkLabel btnGotoRecentlyDownload;
        private System.Windows.Forms.Button btnTestAddItem;
    }
}
