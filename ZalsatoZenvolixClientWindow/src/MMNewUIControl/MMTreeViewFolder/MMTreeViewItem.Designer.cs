namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MMTreeViewFolder
{
    public partial class MMTreeViewItem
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDelete = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OffPackagePage_BtnDelete_16_16;
            this.btnDelete.BtnText = null;
            this.btnDelete.ButtonSize = new System.Drawing.Size(18, 20);
            this.btnDelete.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnDelete.FontColor_Click = System.Drawing.Color.White;
            this.btnDelete.IsText = false;
            this.btnDelete.Location = new System.Drawing.Point(148, 10);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.OffSetX = 1;
            this.btnDelete.OffSetY = 0;
            this.btnDelete.Selected = false;
            this.btnDelete.Size = new System.Drawing.Size(18, 20);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnDelete.TextMaxWidth = 0;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // MMTreeViewItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnDelete);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "MMTreeViewItem";
            this.Size = new System.Drawing.Size(169, 40);
            this.ResumeLayout(false);

        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnDelete;
    }
}
