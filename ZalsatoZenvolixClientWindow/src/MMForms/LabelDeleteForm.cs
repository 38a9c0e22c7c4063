/*
 * A dialog that lists label names for deletion. The user removes labels from labelList1, and OK
 * collects the original names no longer in the list and asks the shared CategoryTagsModel to
 * delete those tags. The model's completion event re-enables OK and either raises DeleteCompleted
 * and closes, or shows the error. Closing the form clears DeleteCompleted and drops the
 * subscription to the model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    /// <summary>
    /// 标签删除窗体：点标签上的删除图标移出列表，确定后删除移出的标签（连同其中收藏的应用）
    /// </summary>
    public class LabelDeleteForm : DialogFormBase
    {
        /// <summary>
        /// These are the names shown when the form opened. They are compared with what is still in
        /// labelList1 to find which labels the user removed.
        /// </summary>
        private readonly List<string> _names = new List<string>();
        /// <summary>
        /// The explicit backing field lets LabelDeleteForm_FormClosed drop every subscriber at
        /// once.
        /// </summary>
        private EventHandler<CommonEventArgs<MsgResults>> _deleteCompleted;
        private Label label1;
        private LabelList labelList1;
        private ControlBase.ButtonBase btnOk;
        private ControlBase.ButtonBase btnClose;

        /// <summary>
        /// 删除登录用户的标签
        /// </summary>
        public LabelDeleteForm()
            : this(CollectManagerModel.Instance.CategoryTagsModel.TagsList.ConvertAll(tag => tag.name))
        {
        }

        /// <summary>
        /// 删除这些标签按钮所示的标签
        /// </summary>
        public LabelDeleteForm(IEnumerable<LabelButton> items)
            : this(items == null ? new List<string>() : new List<LabelButton>(items).ConvertAll(item => item.LabelText))
        {
        }

        /// <summary>
        /// Both public constructors come here. The first passes the current user's tag names from
        /// the model; the second passes the texts of the given LabelButtons, or an empty list for
        /// null.
        /// </summary>
        private LabelDeleteForm(List<string> names)
        {
            this.InitializeComponent();
            // Dragging by the title bar is turned off for this dialog.
            this.IsMouseMove = false;
            foreach (string name in names)
            {
                _names.Add(name);
                labelList1.Add(name, true);
            }
        }

        /// <summary>
        /// 删除标签成功完成，结果带删除的标签
        /// </summary>
        public event EventHandler<CommonEventArgs<MsgResults>> DeleteCompleted
        {
            add { _deleteCompleted = (EventHandler<CommonEventArgs<MsgResults>>)Delegate.Combine(_deleteCompleted, value); }
            remove { _deleteCompleted = (EventHandler<CommonEventArgs<MsgResults>>)Delegate.Remove(_deleteCompleted, value); }
        }

        /// <summary>
        /// 引发 DeleteCompleted
        /// </summary>
        public virtual void OnDeleteCompleted(CommonEventArgs<MsgResults> e)
        {
            if (_deleteCompleted != null)
                _deleteCompleted(this, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            List<CategoryTagsEntity> tags = new List<CategoryTagsEntity>();
            foreach (string name in _names)
            {
                CategoryTagsEntity tag = CollectManagerModel.Instance.CategoryTagsModel.GetCategoryTagsByName(name);
                // A name is deleted only if the model still has a tag by that name and the user
                // removed it from the list. Names unknown to the model are skipped.
                if (tag != null && !labelList1.LabelListItems.Exists(item => item.LabelName == name))
                {
                    tags.Add(tag);
                }
            }
            // If nothing was removed, the form closes without a request and DeleteCompleted is not
            // raised.
            if (tags.Count == 0)
            {
                Close();
                return;
            }
            // OK stays disabled until the completion handler runs, so a second click cannot send
            // the request again.
            btnOk.Enabled = false;
            // Removing the handler before adding it keeps at most one subscription, however many
            // times OK is clicked.
            CollectManagerModel.Instance.CategoryTagsModel.DeleteCollectTagsChangeCompleted -= CategoryTagsModel_DeleteCollectTagsChangeCompleted;
            CollectManagerModel.Instance.CategoryTagsModel.DeleteCollectTagsChangeCompleted += CategoryTagsModel_DeleteCollectTagsChangeCompleted;
            CollectManagerModel.Instance.CategoryTagsModel.DeleteCollectTags(tags);
        }

        private void CategoryTagsModel_DeleteCollectTagsChangeCompleted(object sender, CommonEventArgs<MsgResults> e)
        {
            // The completion handler runs its work through UIThread because it touches the button
            // and closes the form.
            this.UIThread(() =>
            {
                btnOk.Enabled = true;
                if (e.Result.Code == (int)ErrorCode.SUCCESS)
                {
                    OnDeleteCompleted(new CommonEventArgs<MsgResults>(e.Result));
                    Close();
                }
                else
                {
                    MMMsg.Show(e.Result.Message);
                }
            });
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LabelDeleteForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _deleteCompleted = null;
            // The model is a shared singleton, so without this removal it would keep calling this
            // closed form when later deletions complete.
            CollectManagerModel.Instance.CategoryTagsModel.DeleteCollectTagsChangeCompleted -= CategoryTagsModel_DeleteCollectTagsChangeCompleted;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.labelList1 = new LabelList();
            this.btnOk = new ControlBase.ButtonBase();
            this.btnClose = new ControlBase.ButtonBase();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.FromArgb(68, 68, 68);
            this.label1.Location = new Point(17, 49);
            this.label1.Name = "label1";
            this.label1.Text = "点击删除图标移除标签，标签中的应用一并删除:";
            // 
            // labelList1
            // 
            this.labelList1.BackColor = Color.White;
            this.labelList1.Location = new Point(70, 78);
            this.labelList1.Name = "labelList1";
            this.labelList1.Padding = new Padding(1);
            this.labelList1.Size = new Size(150, 209);
            // 
            // btnOk
            // 
            this.btnOk.Background = Properties.Resources.Png_Btn_Ok_64_28;
            this.btnOk.BtnText = "确定";
            this.btnOk.ButtonSize = new Size(64, 28);
            this.btnOk.ForeColor = Color.White;
            this.btnOk.IsText = true;
            this.btnOk.Location = new Point(113, 307);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(64, 28);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Background = Properties.Resources.Png_CloseButton;
            this.btnClose.ButtonSize = new Size(22, 24);
            this.btnClose.IsText = false;
            this.btnClose.Location = new Point(264, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(22, 24);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // LabelDeleteForm
            // 
            this.ClientSize = new Size(290, 364);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelList1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClose);
            this.Name = "LabelDeleteForm";
            this.Text = "删除标签";
            this.TextTitle = "删除标签";
            this.FormClosed += new FormClosedEventHandler(this.LabelDeleteForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
