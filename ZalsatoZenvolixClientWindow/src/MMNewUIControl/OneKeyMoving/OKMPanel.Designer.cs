namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    partial class OKMPanel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelItem = new System.Windows.Forms.FlowLayoutPanel();
            this.panelMask = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelItem
            // 
            this.panelItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelItem.Location = new System.Drawing.Point(0, 0);
            this.panelItem.Name = "panelItem";
            this.panelItem.Size = new System.Drawing.Size(174, 310);
            this.panelItem.TabIndex = 0;
            this.panelItem.Paint += new System.Windows.Forms.PaintEventHandler(this.panelItem_Paint);
            this.panelItem.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panelItem_ControlAdded);
            // 
            // panelMask
            // 
            this.panelMask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMask.Location = new System.Drawing.Point(0, 0);
            this.panelMask.Name = "panelMask";
            this.panelMask.Size = new System.Drawing.Size(174, 310);
            this.panelMask.TabIndex = 0;
            this.panelMask.Visible = false;
            // 
            // OKMPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(58, 68, 72);
            this.Controls.Add(this.panelMask);
            this.Controls.Add(this.panelItem);
            this.ForeColor = System.Drawing.Color.FromArgb(152, 201, 255);
            this.Name = "OKMPanel";
            this.Size = new System.Drawing.Size(174, 310);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel panelItem;
        private System.Windows.Forms.Panel panelMask;
    }
}
