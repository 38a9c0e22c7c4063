namespace Zalsato.Zenvolix.Client.Window.Controls
{
    [System.ComponentModel.DefaultEvent("MouseUpOrDown")]
    partial class ZenvolixPageScroll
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
        private System.Windows.Forms.PictureBox picScroll;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picScroll = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picScroll)).BeginInit();
            this.SuspendLayout();
            // 
            // picScroll
            // 
            this.picScroll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picScroll.BackColor = System.Drawing.Color.Transparent;
            this.picScroll.Location = new System.Drawing.Point(3, 50);
            this.picScroll.Margin = new System.Windows.Forms.Padding(0);
            this.picScroll.Name = "picScroll";
            this.picScroll.Size = new System.Drawing.Size(6, 50);
            this.picScroll.TabIndex = 0;
            this.picScroll.TabStop = false;
            this.picScroll.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picScroll_MouseMove);
            this.picScroll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picScroll_MouseDown);
            this.picScroll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picScroll_MouseUp);
            this.picScroll.SizeChanged += new System.EventHandler(this.picScroll_SizeChanged);
            // 
            // ZenvolixPageScroll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.picScroll);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ZenvolixPageScroll";
            this.Size = new System.Drawing.Size(12, 607);
            this.Load += new System.EventHandler(this.ZenvolixPageScroll_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZenvolixPageScroll_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.picScroll)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
