using Zalsato.Zenvolix.Client.Window.Controls;
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    partial class OKMPanelItemDoing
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
            this.progressBar21 = new Zalsato.Zenvolix.Client.Window.Controls.ProgressBar2();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar21
            // 
            this.progressBar21.BackColor = System.Drawing.Color.White;
            this.progressBar21.ForeColor = System.Drawing.Color.White;
            this.progressBar21.Location = new System.Drawing.Point(38, 19);
            this.progressBar21.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar21.Name = "progressBar21";
            this.progressBar21.Size = new System.Drawing.Size(92, 6);
            this.progressBar21.TabIndex = 0;
            this.progressBar21.Value = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OKM_DoingPoint;
            this.pictureBox1.Location = new System.Drawing.Point(7, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 13);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // OKMPanelItemDoing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(68)))), ((int)(((byte)(72)))));
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.progressBar21);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(201)))), ((int)(((byte)(255)))));
            this.Name = "OKMPanelItemDoing";
            this.Size = new System.Drawing.Size(174, 43);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.Controls.ProgressBar2 progressBar21;
        private System.Windows.Forms.PictureBox pictureBox1;

        private readonly System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(152, 201, 255));
        public ProgressBar2 Progress
        {
            get { return progressBar21; }
            set { progressBar21 = value; }
        }
    }
}
