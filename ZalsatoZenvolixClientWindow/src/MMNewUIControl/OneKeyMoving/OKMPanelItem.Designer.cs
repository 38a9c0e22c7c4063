using Zalsato.Zenvolix.Client.Window.Controls;
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    partial class OKMPanelItem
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
            this.checkBoxSingle1 = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.okmPanelItemDoing1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving.OKMPanelItemDoing();
            this.SuspendLayout();
            // 
            // checkBoxSingle1
            // 
            this.checkBoxSingle1.BackGround = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(80)))), ((int)(((byte)(84)))));
            this.checkBoxSingle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(136)))), ((int)(((byte)(140)))));
            this.checkBoxSingle1.Checked = false;
            this.checkBoxSingle1.CheckedImage = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_CheckBox_Checked2;
            this.checkBoxSingle1.Location = new System.Drawing.Point(11, 16);
            this.checkBoxSingle1.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxSingle1.Name = "checkBoxSingle1";
            this.checkBoxSingle1.Size = new System.Drawing.Size(14, 14);
            this.checkBoxSingle1.TabIndex = 0;
            // 
            // okmPanelItemDoing1
            // 
            this.okmPanelItemDoing1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(68)))), ((int)(((byte)(72)))));
            this.okmPanelItemDoing1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okmPanelItemDoing1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(201)))), ((int)(((byte)(255)))));
            this.okmPanelItemDoing1.Location = new System.Drawing.Point(4, 0);
            this.okmPanelItemDoing1.Margin = new System.Windows.Forms.Padding(0);
            this.okmPanelItemDoing1.Name = "okmPanelItemDoing1";
            this.okmPanelItemDoing1.Size = new System.Drawing.Size(163, 43);
            this.okmPanelItemDoing1.TabIndex = 1;
            this.okmPanelItemDoing1.Visible = false;
            // 
            // OKMPanelItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(68)))), ((int)(((byte)(72)))));
            this.Controls.Add(this.okmPanelItemDoing1);
            this.Controls.Add(this.checkBoxSingle1);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(201)))), ((int)(((byte)(255)))));
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Name = "OKMPanelItem";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Size = new System.Drawing.Size(174, 43);
            this.ResumeLayout(false);

        }

        #endregion

        private Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle checkBoxSingle1;
        private OKMPanelItemDoing okmPanelItemDoing1; 
    }
}
