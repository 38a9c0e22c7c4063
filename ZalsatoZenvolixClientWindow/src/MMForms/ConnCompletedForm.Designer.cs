using Zalsato.Zenvolix.Client.Window.FormMethod;
using Zalsato.FrameworkBase;
namespace Zalsato.Zenvolix.Client.Window.MMForms {
    partial class ConnCompletedForm {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CountDownModel CountDownModel { get; set; }

        public MagneticMagnager MoveModel { get; set; }

        private void ConnCompletedForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            if (CountDownModel != null) { CountDownModel.Dispose(); }
            if (MoveModel != null) { MoveModel.Dispose(); }
        }

        private void ConnCompletedForm_Load(object sender, System.EventArgs e) {
            CountDownModel = new CountDownModel(2);
            CountDownModel.TickEnded += (o, args) => {
                // Disposed as HideConn does: under Mono a window disabled by a modal dialog
                // ignores Close, and FormClosed would not come.
                ConnCompletedForm_FormClosed(this, null);
                this.Dispose();
            };
            MoveModel = new MagneticMagnager(MainForm, this);
            CountDownModel.Start();
        }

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ConnCompletedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224, ((int)((byte)(224))), ((int)((byte)(224))));
            this.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_HasConnCompleted_316_47;
            this.ClientSize = new System.Drawing.Size(316, 47);
            this.Name = "ConnCompletedForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ConnCompletedForm";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Load += new System.EventHandler(this.ConnCompletedForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConnCompletedForm_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
