/*
 * A dialog that shows tag names in labelList1, lets the user create or delete tags, and lets the
 * user file a set of collected app entries under the chosen tag. The list is filled in the
 * constructors, either from passed LabelButton items or from the tag list held by the shared
 * CollectManagerModel. The new and delete buttons open child dialogs, and their completion events
 * add names to or remove names from the list. In add-collect mode, OK resolves the checked name to
 * a tag and raises SelectCompleted, which this form also handles itself. That handler writes the
 * tag id onto every entry and sends the entries through CollectAppModel's add or update call. The
 * matching completion callback unsubscribes itself, re-enables OK, and either closes the form or
 * shows the returned message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    public class LabelClassifyForm : DialogFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOk;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder.LabelList labelList1;
        private TextBoxMask tbxCreateLabel;
        private Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic btnNew;
        private PanelBasePanel panelBtnArea;
        private Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic btnDelete;
        private System.Windows.Forms.Label lblDeleteInfo;

        /// <summary>
        /// Assigned only by the LabelButton constructor. When the form is not in add-collect mode,
        /// the new and delete dialogs receive this sequence.
        /// </summary>
        public IEnumerable<LabelButton> Items;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblDeleteInfo, panelBtnArea and tbxCreateLabel sit almost on top of each other below the
        /// list. The warning label starts hidden, and labelList1_HideDeleted swaps it back out for
        /// the button panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelClassifyForm));
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnOk = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.labelList1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder.LabelList();
            this.tbxCreateLabel = new Zalsato.Zenvolix.Client.Window.Controls.TextBoxMask();
            this.panelBtnArea = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.btnDelete = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic();
            this.btnNew = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.BtnWithPic();
            this.lblDeleteInfo = new System.Windows.Forms.Label();
            this.panelBtnArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label1.Location = new System.Drawing.Point(17, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择您需要分类的标签:";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_CloseButton;
            this.btnClose.BtnText = null;
            this.btnClose.ButtonSize = new System.Drawing.Size(22, 24);
            this.btnClose.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnClose.FontColor_Click = System.Drawing.Color.White;
            this.btnClose.IsText = false;
            this.btnClose.Location = new System.Drawing.Point(264, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new System.Drawing.Size(22, 24);
            this.btnClose.TabIndex = 15;
            this.btnClose.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Ok_64_28;
            this.btnOk.BtnText = "确定";
            this.btnOk.ButtonSize = new System.Drawing.Size(64, 28);
            this.btnOk.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOk.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.FontColor_Click = System.Drawing.Color.White;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.IsText = true;
            this.btnOk.Location = new System.Drawing.Point(113, 307);
            this.btnOk.Name = "btnOk";
            this.btnOk.OffSetX = 1;
            this.btnOk.OffSetY = 0;
            this.btnOk.Selected = false;
            this.btnOk.Size = new System.Drawing.Size(64, 28);
            this.btnOk.TabIndex = 10;
            this.btnOk.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOk.TextMaxWidth = 0;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // labelList1
            // 
            this.labelList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelList1.BackColor = System.Drawing.Color.White;
            this.labelList1.Font = new System.Drawing.Font("宋体", 9F);
            this.labelList1.Location = new System.Drawing.Point(70, 78);
            this.labelList1.Margin = new System.Windows.Forms.Padding(0);
            this.labelList1.Name = "labelList1";
            this.labelList1.Padding = new System.Windows.Forms.Padding(1);
            this.labelList1.Size = new System.Drawing.Size(150, 169);
            this.labelList1.TabIndex = 16;
            // 
            // tbxCreateLabel
            // 
            this.tbxCreateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxCreateLabel.BackColor = System.Drawing.Color.White;
            this.tbxCreateLabel.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbxCreateLabel.Font = new System.Drawing.Font("宋体", 9F);
            this.tbxCreateLabel.ForeColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.tbxCreateLabel.IsFocus = false;
            this.tbxCreateLabel.IsPassword = false;
            this.tbxCreateLabel.Limit = 256;
            this.tbxCreateLabel.Location = new System.Drawing.Point(70, 246);
            this.tbxCreateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.tbxCreateLabel.MaskText = "请输入标签名称";
            this.tbxCreateLabel.Name = "tbxCreateLabel";
            this.tbxCreateLabel.NextTextBox = null;
            this.tbxCreateLabel.RightSpace = 60;
            this.tbxCreateLabel.ShowInputArea = false;
            this.tbxCreateLabel.Size = new System.Drawing.Size(150, 41);
            this.tbxCreateLabel.TabIndex = 17;
            this.tbxCreateLabel.TbxLocation = new System.Drawing.Point(16, 10);
            this.tbxCreateLabel.UserDefine = true;
            // 
            // panelBtnArea
            // 
            this.panelBtnArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBtnArea.BackColor = System.Drawing.Color.White;
            this.panelBtnArea.ChildMidleCenterPanel = null;
            this.panelBtnArea.Controls.Add(this.btnDelete);
            this.panelBtnArea.Controls.Add(this.btnNew);
            this.panelBtnArea.Location = new System.Drawing.Point(71, 248);
            this.panelBtnArea.Name = "panelBtnArea";
            this.panelBtnArea.Size = new System.Drawing.Size(147, 37);
            this.panelBtnArea.TabIndex = 19;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.BtnText = "删除";
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.Font = new System.Drawing.Font("宋体", 9F);
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnDelete.Ico = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Pages_Collect_Delete;
            this.btnDelete.Location = new System.Drawing.Point(88, 14);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(43, 14);
            this.btnDelete.TabIndex = 19;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.White;
            this.btnNew.BtnText = "新建";
            this.btnNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNew.Font = new System.Drawing.Font("宋体", 9F);
            this.btnNew.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnNew.Ico = ((System.Drawing.Bitmap)(resources.GetObject("btnNew.Ico")));
            this.btnNew.Location = new System.Drawing.Point(17, 12);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(49, 19);
            this.btnNew.TabIndex = 18;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lblDeleteInfo
            // 
            this.lblDeleteInfo.BackColor = System.Drawing.Color.White;
            this.lblDeleteInfo.Font = new System.Drawing.Font("宋体", 9F);
            this.lblDeleteInfo.ForeColor = System.Drawing.Color.FromArgb(254, 158, 6);
            this.lblDeleteInfo.Location = new System.Drawing.Point(74, 253);
            this.lblDeleteInfo.Name = "lblDeleteInfo";
            this.lblDeleteInfo.Size = new System.Drawing.Size(142, 26);
            this.lblDeleteInfo.TabIndex = 20;
            this.lblDeleteInfo.Text = "删除标签将会连同标签中的应用一起删除！";
            this.lblDeleteInfo.Visible = false;
            // 
            // LabelClassifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 364);
            this.Controls.Add(this.panelBtnArea);
            this.Controls.Add(this.lblDeleteInfo);
            this.Controls.Add(this.tbxCreateLabel);
            this.Controls.Add(this.labelList1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.Name = "LabelClassifyForm";
            this.Text = "标签分类";
            this.TextTitle = "标签分类";
            this.TopMost = false;
            this.Load += new System.EventHandler(this.LabelClassifyForm_Load);
            this.panelBtnArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 是否是添加收藏
        /// </summary>
        private bool IsAddCollect { get; set; }

        /// <summary>
        /// 是否是修改收藏
        /// </summary>
        private bool IsUpdateCollect { get; set; }

        /// <summary>
        /// 集合
        /// </summary>
        private List<CollectAppEntity> CollectAppList { get; set; }

        public LabelClassifyForm(IEnumerable<LabelButton> items)
        {
            // The controls must exist before labelList1 is cleared or filled below.
            InitializeComponent();
            IsMouseMove = false;
            this.Items = items;
            // With null items, the list keeps whatever InitializeComponent produced. IsAddCollect
            // stays false here, so OK only closes the form.
            if (this.Items != null)
            {
                labelList1.Clear();
                foreach (var item in items)
                {
                    labelList1.Add(item.LabelText);
                }
            }
            // Subscribed after filling, so the handler is attached once per form instance.
            labelList1.HideDeleted += new EventHandler(labelList1_HideDeleted);
        }

        /// <summary>
        /// 收藏列表构造函数
        /// </summary>
        /// <param name="entitylist">集合</param>
        /// <param name="isAddCollect">是否为新增</param>
        public LabelClassifyForm(List<CollectAppEntity> entitylist, bool isAddCollect)
        {
            // CollectAppList holds the entries that the OK path will tag and send. Without
            // isUpdateCollect, OK always uses the add call.
            InitializeComponent();
            IsMouseMove = false;
            IsAddCollect = isAddCollect;
            this.CollectAppList = entitylist;

            // The shared model's tags are used only when that list is non-null and non-empty;
            // otherwise the list keeps its designer content.
            if (CollectManagerModel.Instance.CategoryTagsModel.TagsList != null
                && CollectManagerModel.Instance.CategoryTagsModel.TagsList.Count > 0)
            {
                labelList1.Clear();
                foreach (var item in CollectManagerModel.Instance.CategoryTagsModel.TagsList)
                {
                    labelList1.Add(item.name);
                }
            }
            else if (this.Items != null)
            {
                labelList1.Clear();
                foreach (var item in Items)
                {
                    labelList1.Add(item.LabelText);
                }
            }
            labelList1.HideDeleted += new EventHandler(labelList1_HideDeleted);
        }

        /// <summary>
        /// 收藏列表构造函数
        /// </summary>
        /// <param name="entitylist">集合</param>
        /// <param name="isAddCollect">是否为新增</param>
        public LabelClassifyForm(List<CollectAppEntity> entitylist, bool isAddCollect, bool isUpdateCollect)
        {
            InitializeComponent();
            IsMouseMove = false;
            IsAddCollect = isAddCollect;
            this.CollectAppList = entitylist;
            // When true, the OK path calls UpdateCollectApp instead of AddCollectApp with the same
            // tagged entries.
            this.IsUpdateCollect = isUpdateCollect;

            if (CollectManagerModel.Instance.CategoryTagsModel.TagsList != null
                && CollectManagerModel.Instance.CategoryTagsModel.TagsList.Count > 0)
            {
                labelList1.Clear();
                foreach (var item in CollectManagerModel.Instance.CategoryTagsModel.TagsList)
                {
                    labelList1.Add(item.name);
                }
            }
            else if (this.Items != null)
            {
                labelList1.Clear();
                foreach (var item in Items)
                {
                    labelList1.Add(item.LabelText);
                }
            }
            labelList1.HideDeleted += new EventHandler(labelList1_HideDeleted);
        }
        
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 新建
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            LabelAddForm add = null;
            // In add-collect mode the dialog is built without Items; otherwise the caller's label
            // buttons are handed over.
            if (IsAddCollect)
            {
                add = new LabelAddForm();
            }
            else
            {
                add = new LabelAddForm(Items);
            }
            // Removing before adding guarantees that add_AddCompleted is attached exactly once to
            // this dialog.
            add.AddCompleted -= add_AddCompleted;
            add.AddCompleted += add_AddCompleted;
            add.ShowDialog(this);
        }

        void add_AddCompleted(object sender, CommonEventArgs<MsgResults> e)
        {
            // The completion event may arrive off the UI thread, so list changes are marshalled
            // through UIThread. A non-success code leaves the list untouched.
            this.UIThread(() =>
            {
                if (e.Result.Code == (int)ErrorCode.SUCCESS)
                {
                    if (e.Result.CategoryTagsList != null && e.Result.CategoryTagsList.Count > 0)
                    {
                        foreach (var item in e.Result.CategoryTagsList)
                        {
                            // Each tag name returned by the server is appended, so two new tags in
                            // one result add two rows.
                            labelList1.Add(item.name);
                        }
                    }
                }
            });
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            LabelDeleteForm deleteForm = null;
            if (IsAddCollect)
            {
                deleteForm = new LabelDeleteForm();
            }
            else
            {
                // Same mode split as btnNew_Click. In add-collect mode the delete dialog gets no
                // Items.
                deleteForm = new LabelDeleteForm(Items);
            }

            deleteForm.DeleteCompleted -= labelForm_DeleteCompleted;
            deleteForm.DeleteCompleted += labelForm_DeleteCompleted;
            deleteForm.ShowDialog(this);
        }

        private void labelForm_DeleteCompleted(object sender, CommonEventArgs<MsgResults> e)
        {
            // Mirrors add_AddCompleted but calls Remove for each returned tag name. Failures
            // change nothing on screen.
            this.UIThread(() =>
            {
                if (e.Result.Code == (int)ErrorCode.SUCCESS)
                {
                    if (e.Result.CategoryTagsList != null && e.Result.CategoryTagsList.Count > 0)
                    {
                        foreach (var item in e.Result.CategoryTagsList)
                        {
                            labelList1.Remove(item.name);
                        }
                    }
                }
            });
            
        }

        private void labelList1_HideDeleted(object sender, EventArgs e)
        {
            // Restores the new/delete panel and hides the deletion warning that shares its
            // position.
            lblDeleteInfo.Visible = false;
            panelBtnArea.Visible = true;
        }

        private void LabelClassifyForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Outside add-collect mode the selection is never read and no request is sent.
            if (IsAddCollect == false)
            {
                Close();
                return;
            }
            //选择类别
            var selItem = labelList1.GetCheckedItem();
            // With nothing checked, a prompt is shown and the form stays open.
            if (selItem == null)
            {
                MMMsg.Show("请选择标签!");
                return;
            }

            // The checked name is resolved against the shared tag model. If no tag matches, the
            // click does nothing and the form stays open.
            var tag = CollectManagerModel.Instance.CategoryTagsModel.GetCategoryTagsByName(selItem.LabelName);
            if (tag != null)
            {
                // The form listens to its own event, with -= before += so repeated OK clicks never
                // stack handlers. Outside subscribers receive the same tag id.
                this.SelectCompleted -= classifyForm_SelectCompleted;
                this.SelectCompleted += classifyForm_SelectCompleted;
                // The tag id travels as the event Result; the second argument is null.
                this.OnSelectCompleted(new CommonEventArgs<string>(tag.id, null));
            }
        }
        public event EventHandler<CommonEventArgs<string>> SelectCompleted;

        public virtual void OnSelectCompleted(CommonEventArgs<string> e)
        {
            // Copying the delegate to a local first means an unsubscription between the null check
            // and the call cannot cause a null invocation.
            EventHandler<CommonEventArgs<string>> handler = SelectCompleted;
            if (handler != null) handler(this, e);
        }

        private void classifyForm_SelectCompleted(object sender, CommonEventArgs<string> e)
        {
            this.UIThread(() =>
            {
                var loginModel = ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;
                var userid = loginModel.UserEntity.Id;
                var list = new List<CollectAppEntity>();
                // A null or empty CollectAppList still sends a request, just with an empty list.
                if (CollectAppList != null
                    && CollectAppList.Count > 0)
                {
                    foreach (var item in CollectAppList)
                    {
                        // Because m is then set to item, tagsId is written through the same
                        // reference held in CollectAppList.
                        var m = new CollectAppEntity();
                        m = item;
                        m.tagsId = e.Result;
                        list.Add(m);
                    }
                }

                // OK stays disabled until one of the completion callbacks re-enables it, which
                // blocks a second submission while a request is pending.
                btnOk.Enabled = false;
                if (IsUpdateCollect)
                {
                    // The model is a shared singleton, so the handler is detached before it is
                    // attached to keep it from running twice.
                    CollectManagerModel.Instance.CollectAppModel.UpdateCollectAppChangeCompleted -= CollectAppModel_UpdateCollectAppChangeCompleted;
                    CollectManagerModel.Instance.CollectAppModel.UpdateCollectAppChangeCompleted += CollectAppModel_UpdateCollectAppChangeCompleted;
                    CollectManagerModel.Instance.CollectAppModel.UpdateCollectApp(list);
                }
                else
                {
                    CollectManagerModel.Instance.CollectAppModel.AddCollectAppChangeCompleted -= CollectAppModel_AddCollectAppChangeCompleted;
                    CollectManagerModel.Instance.CollectAppModel.AddCollectAppChangeCompleted += CollectAppModel_AddCollectAppChangeCompleted;
                    CollectManagerModel.Instance.CollectAppModel.AddCollectApp(list);
                }
            });
        }
        
        /// <summary>
        /// 添加收藏回调函数
        /// </summary>
        void CollectAppModel_AddCollectAppChangeCompleted(object sender, CommonEventArgs<MsgResults> e)
        {
            // The callback detaches itself from the model that raised it, so later add calls do
            // not reach this form. This happens only when the sender is a CollectAppModel.
            var collectAppModel = sender as CollectAppModel;
            if (collectAppModel != null)
            {
                collectAppModel.AddCollectAppChangeCompleted -= CollectAppModel_AddCollectAppChangeCompleted;
            }
            this.UIThread(() =>
            {
                btnOk.Enabled = true;
                // On success the dialog closes. Otherwise the server message is shown, and OK is
                // already re-enabled so the user can retry.
                if (e.Result.Code == (int)ErrorCode.SUCCESS)
                {
                    this.Close();
                }
                else
                {
                    MMMsg.Show(e.Result.Message);
                }
            });
        }

        /// <summary>
        /// 修改收藏回调函数
        /// </summary>
        void CollectAppModel_UpdateCollectAppChangeCompleted(object sender, CommonEventArgs<MsgResults> e)
        {
            // Same detach-then-report flow as the add callback, applied to the update event.
            var collectAppModel = sender as CollectAppModel;
            if (collectAppModel != null)
            {
                collectAppModel.UpdateCollectAppChangeCompleted -= CollectAppModel_UpdateCollectAppChangeCompleted;
            }
            this.UIThread(() =>
            {
                btnOk.Enabled = true;
                if (e.Result.Code == (int)ErrorCode.SUCCESS)
                {
                    this.Close();
                }
                else
                {
                    MMMsg.Show(e.Result.Message);
                }
            });
        }
    }
}
