/*
 * A base Windows Forms user control that scales by DPI from a 96-dpi design baseline and has no
 * outer margin. It turns on user painting with double buffering, so derived controls can draw
 * everything in OnPaint without flicker.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.DrawFolder;

namespace Zalsato.Zenvolix.Client.Window.ControlBase
{
    /// <summary>
    /// 用户控件的基础类（不支持在设计界面使用）
    /// </summary>
    public class UserControlBase : UserControl
    {
        private System.ComponentModel.IContainer components;

        public UserControlBase()
        {
            this.InitializeComponent();
            // With these flags, background erase and paint both happen in WM_PAINT and are
            // composed in an offscreen buffer, so partial frames never show.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserControlBase";
            this.ResumeLayout(false);
        }
    }
}
