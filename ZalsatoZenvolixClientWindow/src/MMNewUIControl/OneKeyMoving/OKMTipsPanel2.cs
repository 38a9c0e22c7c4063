/*
 * A prompt panel built on OKMWaitingBase's framed background. It shows one centred message line
 * and a Cancel button. Callers set the message through Info and listen to BtnClicked, which fires
 * on each Cancel click with this panel as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    /// <summary>
    /// 提示匹配2
    /// </summary>
    public class OKMTipsPanel2 : OKMWaitingBase
    {
        #region 变量

        private System.ComponentModel.IContainer components = null;

        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnCancel;
        private Label lblInfo;
        #endregion
        /// <summary>
        /// 清理UI
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnCancel.BtnText = "取消";
            this.btnCancel.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnCancel.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.btnCancel.IsMutex = false;
            this.btnCancel.IsOpenSelected = false;
            this.btnCancel.IsText = true;
            this.btnCancel.Location = new System.Drawing.Point(159, 117);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffSetX = 0;
            this.btnCancel.OffSetY = 0;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(64, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.TextAlign = System.Drawing.StringAlignment.Center;
            // 
            // lblInfo
            // 
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblInfo.Location = new System.Drawing.Point(3, 43);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(380, 23);
            this.lblInfo.TabIndex = 12;
            this.lblInfo.Text = "label1";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OKMTipsPanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnCancel);
            this.Name = "OKMTipsPanel2";
            this.ResumeLayout(false);

        }

        #region 构造函数
        //构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public OKMTipsPanel2()
        {
            InitializeComponent();
            // The lambda drops the button's own sender and args, so listeners always see this
            // panel and EventArgs.Empty.
            btnCancel.Click += (sender, args) => OnBtnClicked();
        }
        #endregion

        #region 属性

        /// <summary>
        /// 提示文本
        /// </summary>
        public string Info
        {
            get
            {
                // Info reads and writes lblInfo.Text directly. Until a caller sets it, the label
                // keeps its designer text.
                return lblInfo.Text;
            }
            set
            {
                lblInfo.Text = value;
            }
        }
        #endregion
        #region 外部事件
        //外部事件
        public event EventHandler BtnClicked;

        protected virtual void OnBtnClicked()
        {
            // The check matters because with no subscribers the event field is null, and invoking
            // it would throw.
            if(BtnClicked!=null)
            {
                BtnClicked(this,EventArgs.Empty);
            }
        }
        #endregion

    }
}
