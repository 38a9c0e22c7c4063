namespace Zalsato.Zenvolix.Client.Window.Controls {
    partial class LabelButtonArea {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.btnNext = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnPre = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.panelMain = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_LabelBtn_Next_5_10;
            this.btnNext.BtnText = null;
            this.btnNext.ButtonSize = new System.Drawing.Size(6, 10);
            this.btnNext.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnNext.FontColor_Click = System.Drawing.Color.White;
            this.btnNext.IsText = false;
            this.btnNext.Location = new System.Drawing.Point(313, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.OffSetX = 1;
            this.btnNext.OffSetY = 0;
            this.btnNext.Selected = false;
            this.btnNext.Size = new System.Drawing.Size(6, 10);
            this.btnNext.TabIndex = 2;
            this.btnNext.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnNext.TextMaxWidth = 0;
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPre
            // 
            this.btnPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPre.BackColor = System.Drawing.Color.Transparent;
            this.btnPre.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_LabelBtn_Pre_5_10;
            this.btnPre.BtnText = null;
            this.btnPre.ButtonSize = new System.Drawing.Size(6, 10);
            this.btnPre.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnPre.FontColor_Click = System.Drawing.Color.White;
            this.btnPre.IsText = false;
            this.btnPre.Location = new System.Drawing.Point(300, 6);
            this.btnPre.Name = "btnPre";
            this.btnPre.OffSetX = 1;
            this.btnPre.OffSetY = 0;
            this.btnPre.Selected = false;
            this.btnPre.Size = new System.Drawing.Size(6, 10);
            this.btnPre.TabIndex = 1;
            this.btnPre.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnPre.TextMaxWidth = 0;
            this.btnPre.Visible = false;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.ChildMidleCenterPanel = null;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(297, 22);
            this.panelMain.TabIndex = 0;
            // 
            // LabelButtonArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPre);
            this.Controls.Add(this.panelMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LabelButtonArea";
            this.Size = new System.Drawing.Size(322, 22);
            this.SizeChanged += new System.EventHandler(this.LabelButtonArea_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel panelMain;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnPre;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnNext;
    }
}
