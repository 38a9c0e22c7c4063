/*
 * Dialog for creating tags. The list shows existing tag names, taken either from the caller's
 * buttons or from the loaded model. The save icon adds typed names to the list after a length and
 * duplicate check. OK submits every listed name the model does not know yet through
 * AddCollectTags. The model's completion event closes the dialog on success and raises
 * AddCompleted. Names are limited to 256 bytes in GB2312. On close, the form drops its subscribers
 * and unhooks from the model.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.FormMethod;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    /// <summary>
    /// 标签添加窗体
    /// </summary>
    public partial class LabelAddForm : DialogFormBase
    {
        /// <summary>
        /// This is the backing delegate for AddCompleted. It is cleared in LabelAddForm_FormClosed.
        /// </summary>
        private EventHandler<CommonEventArgs<MsgResults>> _addCompleted;

        /// <summary>
        /// 标签添加窗体
        /// </summary>
        public LabelAddForm(IEnumerable<LabelButton> items)
        {
            InitializeComponent();
            IsMouseMove = false;
            // The list is emptied before it is filled from the given buttons, and a null sequence
            // leaves it empty.
            labelList1.Clear();
            if (items != null)
            {
                foreach (var item in items)
                {
                    labelList1.Add(item.LabelText);
                }
            }
        }

        /// <summary>
        /// 标签添加窗体
        /// </summary>
        public LabelAddForm()
        {          
            InitializeComponent();
            IsMouseMove = false;
            // The list is refilled only once the model has finished loading. Otherwise it keeps
            // its designer state.
            if (CollectManagerModel.Instance.CategoryTagsModel.ModelState == CommonState.LoadCompleted)
            {
                labelList1.Clear();
                foreach (CategoryTagsEntity item in CollectManagerModel.Instance.CategoryTagsModel.TagsList)
                {
                    labelList1.Add(item.name);
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LabelAddForm_Load(object sender, EventArgs e)
        {
            textBoxMask1.SetFoucs();
        }


        /// <summary>
        /// 按钮 - 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            List<CategoryTagsEntity> tagList = new List<CategoryTagsEntity>();

            //检索当前用户
            MMLoginModel loginmodel = ZenvolixBase.ZenvolixGlobalModel.Instance.LoginModel as MMLoginModel;
            // The user id is stamped on each new tag built below.
            string userId = loginmodel.UserEntity.Id;

            string labelText = textBoxMask1.Text.Trim();
            // The limit counts GB2312 bytes, not characters: ASCII takes 1 byte and a Chinese
            // character 2. So 128 Chinese characters reach 256.
            int num = Encoding.GetEncoding("GB2312").GetByteCount(labelText);
            try
            {
                // Empty input skips adding and goes straight to submitting the names already
                // listed.
                if (num <= 256 && num > 0)
                {
                    labelList1.Add(labelText);
                    textBoxMask1.Text = "";
                }
                else if (num > 256)
                {
                    ControlUntities.Instance.WriteLog("我的收藏 - 新建标签 - [" + labelText + "] - 长度" + num + "超限");
                    // The throw is caught just below, which shows the message and stops the
                    // submit.
                    throw new Exception("您输入的标签长度已超过限制，请删除部分标签名后重试！");
                }
            }
            catch (Exception ex)
            {
                MMMsg.Show(ex.Message);
                return;
            }

            //读取现在列表
            foreach (LabelListItem item in labelList1.LabelListItems)
            {
                // Only names the model cannot find by name become new entities.
                CategoryTagsEntity tag = CollectManagerModel.Instance.CategoryTagsModel.GetCategoryTagsByName(item.LabelName);
                if (tag == null)
                {
                    tag = new CategoryTagsEntity
                    {
                        name = item.LabelName,
                        userid = userId
                    };
                    tagList.Add(tag);
                }
            }

            //添加标签
            if(tagList.Count > 0)
            {
                // Removing before adding keeps a single subscription if OK is pressed again.
                CollectManagerModel.Instance.CategoryTagsModel.AddCollectTagsChangeCompleted -= new EventHandler<CommonEventArgs<MsgResults>>(CategoryTagsModel_AddCollectTagsChangeCompleted);
                CollectManagerModel.Instance.CategoryTagsModel.AddCollectTagsChangeCompleted += new EventHandler<CommonEventArgs<MsgResults>>(CategoryTagsModel_AddCollectTagsChangeCompleted);
                CollectManagerModel.Instance.CategoryTagsModel.AddCollectTags(tagList);
            }
            else
            {
                // With nothing new to send, the dialog closes without raising AddCompleted.
                Close();
            }
        }

        void CategoryTagsModel_AddCollectTagsChangeCompleted(object sender, CommonEventArgs<MsgResults> e)
        {
            this.UIThread(() =>
            {
                // SUCCESS closes the dialog. Any other code keeps the dialog open so the user can retry.
                if (e.Result.Code == (int)ErrorCode.SUCCESS)
                {
                    //刷新UI
                    OnAddCompleted(new CommonEventArgs<MsgResults>(e.Result));
                    // AddCompleted is raised before Close, so listeners run while the form is
                    // still open.
                    Close();
                }
                else
                {
                    MMMsg.Show("新建标签失败,请您稍后重试!");
                }
            });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.UIThread(()=>
                {
                    try
                    {
                        // Both empty and whitespace-only input return without a message.
                        if (string.IsNullOrEmpty(textBoxMask1.Text)) return;
                        string labelText = textBoxMask1.Text.Trim();
                        if (string.IsNullOrEmpty(labelText)) return;
                        int num = Encoding.GetEncoding("GB2312").GetByteCount(labelText);

                        if (num > 256)
                        {
                            throw new Exception("您标签名已超过限制，请删除部分标签名后重试！");
                        }

                        // The trimmed name is compared exactly with each listed name, so matching
                        // is case-sensitive.
                        foreach (LabelListItem item in labelList1.LabelListItems)
                        {
                            if (labelText == item.LabelName)
                                throw new Exception("该标签已存在，请您重新输入!");
                        }
                        labelList1.Add(labelText);
                        textBoxMask1.Text = "";
                        // Scrolls the list down after the new name is added to it.
                        labelList1.VerticalScrollDown();
                    }
                    catch (Exception ex)
                    {
                        MMMsg.Show(ex.Message);
                    }
                });
        } 

        #region 接口

        /// <summary>
        /// 新增标签成功完成事件
        /// </summary>
        public event EventHandler<CommonEventArgs<MsgResults>> AddCompleted
        {
            // Delegate.Combine and Delegate.Remove keep a multicast list of handlers in
            // _addCompleted.
            add { _addCompleted = (EventHandler<CommonEventArgs<MsgResults>>)Delegate.Combine(_addCompleted, value); }
            remove { _addCompleted = (EventHandler<CommonEventArgs<MsgResults>>)Delegate.Remove(_addCompleted, value); }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 触发接口：新增标签成功完成事件
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnAddCompleted(CommonEventArgs<MsgResults> e)
        {
            // The delegate is null when nothing is subscribed or after the form has closed.
            if (_addCompleted != null)
                _addCompleted(this, e);
        }

        private void LabelAddForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _addCompleted = null;
            // Unhooking stops the model from calling this handler after the form has closed.
            CollectManagerModel.Instance.CategoryTagsModel.AddCollectTagsChangeCompleted -= new EventHandler<CommonEventArgs<MsgResults>>(CategoryTagsModel_AddCollectTagsChangeCompleted);
        }

        #endregion       
    }
}
