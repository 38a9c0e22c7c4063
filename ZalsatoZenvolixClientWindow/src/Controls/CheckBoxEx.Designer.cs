namespace Zalsato.Zenvolix.Client.Window.Controls {
    partial class CheckBoxEx {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckBoxEx));
            this.checkBoxSingle1 = new CheckBoxSingle();
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxSingle1
            // 
            this.checkBoxSingle1.BackGround = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.checkBoxSingle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(172)))), ((int)(((byte)(172)))));
            this.checkBoxSingle1.Checked = false;
            this.checkBoxSingle1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("checkBoxSingle1.CheckedImage")));
            this.checkBoxSingle1.Location = new System.Drawing.Point(3, 3);
            this.checkBoxSingle1.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxSingle1.Name = "checkBoxSingle1";
            this.checkBoxSingle1.Size = new System.Drawing.Size(14, 14);
            this.checkBoxSingle1.TabIndex = 0;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(131)))), ((int)(((byte)(131)))));
            this.lblText.Location = new System.Drawing.Point(20, 4);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(41, 12);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "no_tex";
            this.lblText.Click += new System.EventHandler(this.lblText_Click);
            // 
            // CheckBoxEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.checkBoxSingle1);
            this.Name = "CheckBoxEx";
            this.Size = new System.Drawing.Size(70, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CheckBoxSingle checkBoxSingle1;
        private System.Windows.Forms.Label lblText;
    }
}
