namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder
{
    partial class LabelList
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelItem = new System.Windows.Forms.Panel();
            this.zenvolixPageScroll1 = new Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll();
            this.SuspendLayout();
            // 
            // panelItem
            // 
            this.panelItem.AutoScroll = true;
            this.panelItem.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.panelItem.BackColor = System.Drawing.Color.Transparent;
            this.panelItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.panelItem.Location = new System.Drawing.Point(1, 1);
            this.panelItem.Margin = new System.Windows.Forms.Padding(0);
            this.panelItem.Name = "panelItem";
            this.panelItem.Size = new System.Drawing.Size(170, 169);
            this.panelItem.TabIndex = 0;
            // 
            // zenvolixPageScroll1
            // 
            this.zenvolixPageScroll1.BackColor = System.Drawing.Color.Transparent;
            this.zenvolixPageScroll1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.zenvolixPageScroll1.Dock = System.Windows.Forms.DockStyle.Right;
            this.zenvolixPageScroll1.IsDrawBorder = false;
            this.zenvolixPageScroll1.Location = new System.Drawing.Point(137, 1);
            this.zenvolixPageScroll1.Margin = new System.Windows.Forms.Padding(0);
            this.zenvolixPageScroll1.MaxCount = 0;
            this.zenvolixPageScroll1.Name = "zenvolixPageScroll1";
            this.zenvolixPageScroll1.PageCount = 1;
            this.zenvolixPageScroll1.Panel = null;
            this.zenvolixPageScroll1.Size = new System.Drawing.Size(12, 167);
            this.zenvolixPageScroll1.TabIndex = 0;
            // 
            // LabelList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.zenvolixPageScroll1);
            this.Controls.Add(this.panelItem);
            this.Name = "LabelList";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(150, 169);
            this.Load += new System.EventHandler(this.LabelList_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelItem;
        private Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll zenvolixPageScroll1;
    }
}
