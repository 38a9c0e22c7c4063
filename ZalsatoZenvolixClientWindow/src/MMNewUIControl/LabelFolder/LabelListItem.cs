/*
 * A selectable list row showing a label name cut to at most 8 GB2312 bytes, with the full name in
 * a tooltip and an optional delete button. Clicking the row or its text sets Selected, which
 * colours the row and, through BtnMutex, clears Selected on sibling rows of the same exact type,
 * so selecting one row deselects the others in its parent. The delete button asks the LabelList
 * two levels up to remove the full name.
 */
using System;
using System.ComponentModel;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder
{
    public class LabelListItem : System.Windows.Forms.UserControl
    {
        public string LabelName
        {
            get
            {
                return _labelName;
            }

            set
            {
                _labelName = value;
                if (value != null)
                {
                    // Recomputed on every assignment: the loop tries the whole trimmed name, then
                    // drops one trailing character at a time until it fits 8 bytes, with Chinese
                    // characters taking 2 and ASCII 1. Seven Chinese characters shrink to the
                    // first four; "Quarterly" becomes "Quarterl". A blank name skips the loop and
                    // leaves the text null.
                    _labelTextCache = null;
                    if (string.IsNullOrEmpty(_labelTextCache))
                    {
                        string subString = value.Trim();
                        for (int pos = subString.Length; pos > 0; pos--)
                        {
                            string realSubString = subString.Substring(0, pos);
                            int byCount = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(realSubString);
                            if (byCount <= 8)
                            {
                                _labelTextCache = realSubString;
                                break;
                            }
                        }
                    }

                    this.lblLabelName.Text = _labelTextCache;
                    // The tooltip shows the untrimmed value so the cut-off part can still be read.
                    toolTip1.SetToolTip(this.lblLabelName, value);
                }
                else
                {
                    this.lblLabelName.Text = "";
                }
            }
        }

        public bool Selected
        {
            get
            {
                return _selected;
            }

            set
            {
                _selected = value;
                this.BackColor = value ? System.Drawing.Color.FromArgb(217, 234, 254) : System.Drawing.Color.White;
                // Siblings cleared here run this setter with false, so their BtnMutex returns at
                // once and no recursion follows.
                BtnMutex();
            }
        }
        #region 构造函数
        public LabelListItem()
        {
            InitializeComponent();
            this.Click += new EventHandler(LabelListItem_Click);
            // The label receives its own clicks, so they are routed to the same handler; clicks on
            // the delete button do not select the row.
            this.lblLabelName.Click += new EventHandler(LabelListItem_Click);
        }

        #endregion

        private void LabelListItem_Click(object sender, EventArgs e)
        {
            this.Selected = true;
        }

        /// <summary>
        /// 删除标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestDelete_Click(object sender, EventArgs e)
        {
            // Any grandparent other than a LabelList makes the click do nothing; removal uses the
            // full LabelName, not the shortened text.
            var list = Parent.Parent as LabelList;
            if (list == null) return;
            list.Remove(LabelName);
            // With LockDelete set through ShowDelete(true), the delete buttons stay visible after
            // a removal.
            if (!LockDelete)
                list.HideDelete();
        }

        /// <summary>
        /// 删除按钮的显示
        /// </summary>
        public void ShowDelete()
        {
            this.btnTestDelete.Visible = true;
        }

        public void ShowDelete(bool b)
        {
            this.btnTestDelete.Visible = true;
            this.LockDelete = b;
        }

        protected bool LockDelete { get; set; }

        /// <summary>
        /// 删除按钮的隐藏
        /// </summary>
        public void HideDelete()
        {
            this.btnTestDelete.Visible = false;
        }
        /// <summary>
        /// 互斥按钮区域
        /// </summary>
        public virtual void BtnMutex()
        {
            if (!Selected)
            {
                return;
            }
            var parent = this.Parent;
            if (this.Parent == null)
            {
                return;
            }

            var total = parent.Controls.Count;
            for (int i = 0; i < total; i++)
            {
                var one = parent.Controls[i];
                // The exact type match means rows of a derived type are not cleared by a plain
                // LabelListItem, nor the reverse.
                if (one.GetType() == this.GetType())
                {
                    var other = parent.Controls[i] as LabelListItem;
                    if (other != null && other != this)
                    {
                        other.Selected = false;
                        other.Invalidate();
                    }
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblLabelName = new System.Windows.Forms.Label();
            this.btnTestDelete = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnTestDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLabelName
            // 
            this.lblLabelName.AutoSize = true;
            this.lblLabelName.BackColor = System.Drawing.Color.Transparent;
            this.lblLabelName.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.lblLabelName.Location = new System.Drawing.Point(13, 10);
            this.lblLabelName.MaximumSize = new System.Drawing.Size(98, 17);
            this.lblLabelName.Name = "lblLabelName";
            this.lblLabelName.Size = new System.Drawing.Size(41, 12);
            this.lblLabelName.TabIndex = 0;
            this.lblLabelName.Text = "label1";
            // 
            // btnTestDelete
            // 
            this.btnTestDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTestDelete.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Pages_Collect_Delete;
            this.btnTestDelete.Location = new System.Drawing.Point(116, 11);
            this.btnTestDelete.Name = "btnTestDelete";
            this.btnTestDelete.Size = new System.Drawing.Size(11, 11);
            this.btnTestDelete.TabIndex = 2;
            this.btnTestDelete.TabStop = false;
            this.btnTestDelete.Visible = false;
            this.btnTestDelete.Click += new System.EventHandler(this.btnTestDelete_Click);
            // 
            // LabelListItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnTestDelete);
            this.Controls.Add(this.lblLabelName);
            this.Name = "LabelListItem";
            this.Size = new System.Drawing.Size(150, 32);
            ((System.ComponentModel.ISupportInitialize)(this.btnTestDelete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblLabelName;

        /// <summary>
        /// 是否选中
        /// </summary>
        bool _selected = false;
        /// <summary>
        /// 标签名字
        /// </summary>
        string _labelName;
        /// <summary>
        /// Shortened display text for the current LabelName.
        /// </summary>
        string _labelTextCache = null;
        private System.Windows.Forms.PictureBox btnTestDelete;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
