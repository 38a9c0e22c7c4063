/*
 * Shows the running download tasks as TaskDoingItem rows in doingPanel, keeps the "进行中(n)" and
 * "已完成(n)" tab captions current, and lets the user pause, continue or cancel the checked rows.
 * Rows come from two sources: the global DownloadManagerModel's doing list, which the constructor
 * subscribes to, and the current mobile model's doing list, which is subscribed whenever
 * MobileManagerModel reports a device change. taskDoingItemList mirrors the rows in doingPanel and
 * is searched by model when a task is removed. TaskCount is the sum of the global doing count, the
 * mobile doing count and OfflineDataCount, which callers adjust through ChangeTaskCount,
 * AddTaskCount and ReduceTaskCount. Model events go through UIThread before any control is
 * touched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel
{
    /// <summary>
    /// 正在进行中的任务
    /// </summary>
    public partial class TaskDoingPanel : TableControlBase,ITaskDoingPanelView
    {

        #region 变量
        /// <summary>
        /// Rows currently shown. Handlers search it with CommonModel.Equals to find the row that
        /// belongs to a removed model.
        /// </summary>
        private List<TaskDoingItem> taskDoingItemList;
        /// <summary>
        /// Static, so one list is shared by every instance, and it is replaced with an empty list
        /// each time any panel is constructed.
        /// </summary>
        public static List<TaskDoingItem> taskDoingDeleteItemList;
        #endregion
        /// <summary>
        /// The mobile model whose doing and completed lists this panel is subscribed to, or null
        /// when no device is current. Only MobileManagerModel_ChangeCurrentMobileModel sets it.
        /// </summary>
        public MMMobileModel MMMobileModel { get; private set; }



        public TaskDoingPanel()
        {
            // Must run first, because every statement below uses controls that InitializeComponent
            // creates.
            InitializeComponent();

            taskDoingDeleteItemList = new List<TaskDoingItem>();

            taskDoingItemList = new List<TaskDoingItem>();
            ckbAll.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);

            // Skipped in the designer and while the global model does not exist yet, so the panel
            // can be built without live data.
            if (!this.DesignMode && ZenvolixGlobalModel.Instance != null)
            {
                // Binds the custom scroll bar to doingPanel. The add and remove handlers later
                // call ReSetScroll to fit it to the rows.
                this.zenvolixPageScroll1.SetPanel(this.doingPanel);
                if (ZenvolixGlobalModel.Instance.DownloadManagerModel != null)
                {
                    ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += new EventHandler<CommonEventArgs<IMobileModel>>(MobileManagerModel_ChangeCurrentMobileModel);
                }
                if (ZenvolixGlobalModel.Instance.DownloadManagerModel != null)
                {
                    // Each -= before the matching += removes a handler with the same target and
                    // method if one is already attached, so this instance stays subscribed exactly
                    // once to each event.
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeAddItem-=new EventHandler<CommonEventArgs<List<IDownloadModel>>>(DMMDoingManagerModel_ChangeAddItem);
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeRemoveItem-=new EventHandler<CommonEventArgs<List<IDownloadModel>>>(DMMDoingManagerModel_ChangeRemoveItem);
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeItemCount-=new EventHandler<CommonEventArgs<int>>(DMMDoingManagerModel_ChangeItemCount);
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeAddItem += new EventHandler<CommonEventArgs<List<IDownloadModel>>>(DMMDoingManagerModel_ChangeAddItem);
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeRemoveItem += new EventHandler<CommonEventArgs<List<IDownloadModel>>>(DMMDoingManagerModel_ChangeRemoveItem);
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeItemCount += new EventHandler<CommonEventArgs<int>>(DMMDoingManagerModel_ChangeItemCount);
                }
            }
            
        }
        /// <summary>
        /// The model reports only its own count, so the caption total is rebuilt from all three
        /// sources. For example, 3 global tasks, OfflineDataCount 2 and 1 mobile task give
        /// TaskCount 6 and the caption "进行中(6)".
        /// </summary>
        void DMMDoingManagerModel_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate()
            {
                int total = e.Result + this.OfflineDataCount;
                if(MMMobileModel != null)
                {
                    total +=((MobileModel)MMMobileModel).DoingManagerModel.ItemCount;
                }
                this.TaskCount = total;
            });
        }

        void DMMDoingManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IDownloadModel>> e)
        {
            this.UIThread(delegate()
            {

                // A null list is ignored, and the scroll bar is then left as it was.
                if (e.Result==null)
                {
                    return;
                }
                foreach (IDownloadModel item in e.Result)
                {
                    //移除TaskdoingItem
                    TaskDoingItem model = taskDoingItemList.Find(delegate(TaskDoingItem child) { return child.CommonModel.Equals(item); });
                    // Models that have no row are skipped. Global removals detach the row without
                    // calling ZenvolixDispose, while the mobile handler does call it.
                    if (model != null)
                    {
                        taskDoingItemList.Remove(model);
                        this.doingPanel.Controls.Remove(model);
                    }
                }
                this.zenvolixPageScroll1.ReSetScroll();
            });
        }

        void DMMDoingManagerModel_ChangeAddItem(object sender, CommonEventArgs<List<IDownloadModel>> e)
        {
            this.UIThread(delegate()
            {
                if (e.Result == null)
                {
                    return;
                }
                foreach (IDownloadModel item in e.Result)
                {
                    TaskDoingItem model = new TaskDoingItem((IZalsatoExtensionsAsynModel<CommonState, bool>)item);
                    this.taskDoingItemList.Add(model);
                    this.doingPanel.Controls.Add(model);
                    // Moving each new row to child index 0 puts the newest global task at the top
                    // of the flow layout.
                    this.doingPanel.Controls.SetChildIndex(model, 0);
                    model.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(doingItem_ChangeChecked);
                }
                // A new row starts unchecked, so the select-all box is cleared to match it.
                this.ckbAll.Checked = false;
                this.zenvolixPageScroll1.ReSetScroll();
            });
        }
        /// <summary>
        /// Keeps the select-all box in step with the rows. It unchecks as soon as any row unchecks,
        /// and it checks only when every TaskDoingItem in doingPanel is Selected.
        /// </summary>
        void doingItem_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(delegate()
            {
                TaskDoingItem temp = sender as TaskDoingItem;
                if (temp != null)
                {
                    temp.Selected = e.Result;
                    // Detached while ckbAll.Checked is set below, so that any ChangeChecked this
                    // raises does not reach ckbAll_ChangeChecked and rewrite every row's
                    // selection. It is reattached at the end.
                    this.ckbAll.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);
                    if (!e.Result)
                    {
                        this.ckbAll.Checked = false;
                    }
                    else
                    {
                        bool ischecked = true;
                        // For example, with three rows where two are already Selected and the
                        // third has just been checked, the loop finds no unselected row and
                        // ischecked stays true.
                        foreach (object i in this.doingPanel.Controls)
                        {
                            TaskDoingItem tdii = i as TaskDoingItem;
                            if (tdii!=null && tdii.Selected == false)
                            {
                                ischecked = false;
                                break;
                            }
                        }
                        this.ckbAll.Checked = ischecked;
                    }
                    this.ckbAll.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(ckbAll_ChangeChecked);
                }
            });
        }

        void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            this.UIThread(delegate()
            {
                // Detaches from the previous device first, so that its lists stop updating this
                // panel after the switch.
                if (MMMobileModel != null)
                {
                    ((MobileModel)MMMobileModel).DoingManagerModel.ChangeAddItem -= new EventHandler<CommonEventArgs<List<System.IDisposable>>>(MMMMDoingManagerModel_ChangeAddItem);
                    ((MobileModel)MMMobileModel).DoingManagerModel.ChangeRemoveItem -= new EventHandler<CommonEventArgs<List<System.IDisposable>>>(MMMMDoingManagerModel_ChangeRemoveItem);
                    ((MobileModel)MMMobileModel).DoingManagerModel.ChangeItemCount -= new EventHandler<CommonEventArgs<int>>(MMMMDoingManagerModel_ChangeItemCount);
                    ((MobileModel)MMMobileModel).CompletedManagerModel.ChangeItemCount -= new EventHandler<CommonEventArgs<int>>(CompletedManagerModel_ChangeItemCount);
                }
                // A null result means no device is current. The mobile rows are disposed and the
                // panel is rebuilt from the global doing list alone.
                if (e.Result == null)
                {
                    foreach (TaskDoingItem model in taskDoingItemList)
                    {
                        model.ZenvolixDispose();
                    }
                    this.Clear();
                    MMMobileModel = null;
                }
                else
                {
                    // A result that is not an MMMobileModel leaves the property null, and nothing
                    // is subscribed.
                    MMMobileModel = e.Result as MMMobileModel;
                    if (MMMobileModel != null)
                    {
                        ((MobileModel)MMMobileModel).DoingManagerModel.ChangeAddItem -= new EventHandler<CommonEventArgs<List<System.IDisposable>>>(MMMMDoingManagerModel_ChangeAddItem);
                        ((MobileModel)MMMobileModel).DoingManagerModel.ChangeRemoveItem -= new EventHandler<CommonEventArgs<List<System.IDisposable>>>(MMMMDoingManagerModel_ChangeRemoveItem);
                        ((MobileModel)MMMobileModel).DoingManagerModel.ChangeItemCount -= new EventHandler<CommonEventArgs<int>>(MMMMDoingManagerModel_ChangeItemCount);
                        ((MobileModel)MMMobileModel).CompletedManagerModel.ChangeItemCount -= new EventHandler<CommonEventArgs<int>>(CompletedManagerModel_ChangeItemCount);
                        ((MobileModel)MMMobileModel).DoingManagerModel.ChangeAddItem += new EventHandler<CommonEventArgs<List<System.IDisposable>>>(MMMMDoingManagerModel_ChangeAddItem);
                        ((MobileModel)MMMobileModel).DoingManagerModel.ChangeRemoveItem += new EventHandler<CommonEventArgs<List<System.IDisposable>>>(MMMMDoingManagerModel_ChangeRemoveItem);
                        ((MobileModel)MMMobileModel).DoingManagerModel.ChangeItemCount += new EventHandler<CommonEventArgs<int>>(MMMMDoingManagerModel_ChangeItemCount);
                        ((MobileModel)MMMobileModel).CompletedManagerModel.ChangeItemCount += new EventHandler<CommonEventArgs<int>>(CompletedManagerModel_ChangeItemCount);
                    }
                }
            });
        }
        /// <summary>
        /// Rebuilds the panel from the global model. It empties the row list and the controls,
        /// resets the count to global plus offline tasks and sets the completed caption back to
        /// zero. It then re-adds the global items by replaying them through
        /// DMMDoingManagerModel_ChangeAddItem as a single add event.
        /// </summary>
        private void Clear()
        {
            taskDoingItemList = new List<TaskDoingItem>();
            this.doingPanel.Controls.Clear();
            this.TaskCount = ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount + OfflineDataCount;
            this.btnCompleted.Text = "已完成(0)";
            DMMDoingManagerModel_ChangeAddItem(ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel, new CommonEventArgs<List<IDownloadModel>>(ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.GetAllItem(), null));
        }
        /// <summary>
        /// Writes the mobile completed count straight into the tab caption, for example "已完成(4)".
        /// </summary>
        void CompletedManagerModel_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate()
            {
                this.btnCompleted.Text = "已完成(" + e.Result + ")";
            });
        }

        /// <summary>
        /// Computes the same sum as DMMDoingManagerModel_ChangeItemCount. Here the mobile count
        /// arrives in the event and the global count is read from the model.
        /// </summary>
        void MMMMDoingManagerModel_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate()
            {
                this.TaskCount = e.Result + OfflineDataCount + ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount;
            });
        }

        /// <summary>
        /// Copies the select-all state to every row. Each row's ChangeChecked handler is removed
        /// while IsSelect is set, so the per-row handler does not recompute and overwrite ckbAll
        /// during the loop. Unlike the other handlers, this one does not go through UIThread.
        /// </summary>
        void ckbAll_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            foreach (object i in this.doingPanel.Controls)
            {
                TaskDoingItem tdii = i as TaskDoingItem;
                if (tdii != null)
                {
                    tdii.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(doingItem_ChangeChecked);
                    tdii.IsSelect = ckbAll.Checked;
                    tdii.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(doingItem_ChangeChecked);
                }
            }
        }

        /// <summary>
        /// Cancels every checked row. Rows are chosen by their nested CheckBoxSingle named "chk",
        /// not by Selected. Collecting the rows first keeps the enumeration of doingPanel.Controls
        /// apart from the Cancel calls, whose effects may remove rows.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<TaskDoingItem> select = new List<TaskDoingItem>();
            foreach (object i in this.doingPanel.Controls)
            {
                TaskDoingItem tdii = i as TaskDoingItem;
                if (tdii != null)
                {
                    CheckBoxSingle cbs = (tdii.Controls.Find("chk", true))[0] as CheckBoxSingle;
                    if (cbs != null && cbs.Checked)
                    {
                        select.Add(tdii);
                    }
                }
            }
            // When nothing is checked, the method returns without touching the select-all box.
            if (select.Count == 0)
            {
                return;
            }
            foreach (TaskDoingItem item in select)
            {
                item.CommonModel.Cancel();
            }
            // Clears select-all after acting. The rows themselves are not unchecked here.
            this.ckbAll.Checked = false;
        }

        /// <summary>
        /// Uses the same selection as btnDelete_Click, but calls Pause on each checked row's model.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            List<TaskDoingItem> select = new List<TaskDoingItem>();
            foreach (object i in this.doingPanel.Controls)
            {
                TaskDoingItem tdii = i as TaskDoingItem;
                if (tdii != null)
                {
                    CheckBoxSingle cbs = (tdii.Controls.Find("chk", true))[0] as CheckBoxSingle;
                    if (cbs != null && cbs.Checked)
                    {
                        select.Add(tdii);
                    }
                }
            }
            if (select.Count == 0)
            {
                return;
            }
            foreach (TaskDoingItem item in select)
            {
                item.CommonModel.Pause();
            }
            this.ckbAll.Checked = false;
        }

        /// <summary>
        /// Uses the same selection as btnDelete_Click, but calls Continue on each checked row's
        /// model.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            List<TaskDoingItem> select = new List<TaskDoingItem>();
            foreach (object i in this.doingPanel.Controls)
            {
                TaskDoingItem tdii = i as TaskDoingItem;
                if (tdii != null)
                {
                    CheckBoxSingle cbs = (tdii.Controls.Find("chk", true))[0] as CheckBoxSingle;
                    if (cbs != null && cbs.Checked)
                    {
                        select.Add(tdii);
                    }
                }
            }
            if (select.Count == 0)
            {
                return;
            }
            foreach (TaskDoingItem item in select)
            {
                item.CommonModel.Continue();
            }
            this.ckbAll.Checked = false;
        }

        #region 移动版
        /// <summary>
        /// Mobile removals also call ZenvolixDispose on the row before it leaves the list and the
        /// panel.
        /// </summary>
        void MMMMDoingManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IDisposable>> e)
        {
            this.UIThread(delegate()
            {
                if (e.Result == null)
                {
                    return;
                }
                foreach (IDisposable item in e.Result)
                {
                    //移除TaskdoingItem
                    TaskDoingItem model = taskDoingItemList.Find(delegate(TaskDoingItem child) { return child.CommonModel.Equals(item); });
                    if (model != null)
                    {
                        
                        model.ZenvolixDispose();
                        taskDoingItemList.Remove(model);
                        this.doingPanel.Controls.Remove(model);
                    }
                }
                this.zenvolixPageScroll1.ReSetScroll();
            });
        }
        /// <summary>
        /// Mobile rows are appended at the end of the panel, below the global rows, which are
        /// inserted at the top.
        /// </summary>
        void MMMMDoingManagerModel_ChangeAddItem(object sender, CommonEventArgs<List<IDisposable>> e)
        {
            this.UIThread(delegate()
            {
                if (e.Result == null)
                {
                    return;
                }
                foreach (IDisposable item in e.Result)
                {
                    if ((item as IZalsatoExtensionsAsynModel<CommonState, bool>) == null)
                    {
                        return;
                    }
                    TaskDoingItem model = new TaskDoingItem(item as IZalsatoExtensionsAsynModel<CommonState, bool>);
                    this.taskDoingItemList.Add(model);
                    this.doingPanel.Controls.Add(model);
                    model.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(doingItem_ChangeChecked);
                }
                this.ckbAll.Checked = false;
                this.zenvolixPageScroll1.ReSetScroll(); 
            });
        }
        #endregion

        private void btnDoing_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raises CompletedClicked with the clicked label wrapped in the event args. The listeners
        /// decide what to show.
        /// </summary>
        private void btnCompleted_Click(object sender, EventArgs e)
        {
            OnCompletedClicked(new CommonEventArgs<object>(sender));
            
        }

        /// <summary>
        /// 切换至已下载
        /// </summary>
        public event EventHandler<CommonEventArgs<object>> CompletedClicked;
        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed between the
        /// check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnCompletedClicked(CommonEventArgs<object> e)
        {
            EventHandler<CommonEventArgs<object>> handler = CompletedClicked;
            if (handler != null) handler(this, e);
        }

        #region 实现TableControlBase
        public event EventHandler<CommonEventArgs<bool>> NoticeParentHide;


        #region 父容器调用通知父容器隐藏事件
        /// <summary>
        /// 父容器调用通知父容器隐藏事件
        /// </summary>
        protected virtual void OnNoticeParentHide(CommonEventArgs<bool> e)
        {
            // Uses the same local-copy pattern as OnCompletedClicked.
            EventHandler<CommonEventArgs<bool>> handler = NoticeParentHide;
            if (handler != null) handler(this, e);
        } 
        #endregion

        #endregion
        private void TaskDoingPanel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Navigates the main form to the "应用" page through MainFormPageClickGoto, then raises
        /// NoticeParentHide with true.
        /// </summary>
        private void btnGotoRecentlyDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //跳转到下载页
            MainFormPageClickGoto.Instance.OnClickGoTo(new CommonEventArgs<string>("应用"));
            this.OnNoticeParentHide(new CommonEventArgs<bool>(true));
        }

        #region 添加更新任务模型
        /// <summary>
        /// 添加更新任务模型
        /// </summary>
        public void AddTaskModel(IZalsatoExtensionsAsynModel<CommonState, bool> CommonModel)
        {
            // Adds a row for the view interface, at the top like global adds. A null model is
            // ignored. The empty-list message is hidden directly because TaskCount does not change
            // here.
            this.UIThread(delegate()
            {
                if (CommonModel == null)
                {
                    return;
                }
                TaskDoingItem model = new TaskDoingItem(CommonModel);
                this.taskDoingItemList.Add(model);
                this.doingPanel.Controls.Add(model);
                this.doingPanel.Controls.SetChildIndex(model, 0);
                this.ckbAll.Checked = false;
                this.zenvolixPageScroll1.ReSetScroll();
                if (lblnomesg.Visible)
                {
                    this.lblnomesg.Visible = false;
                }
            });
        }
        #endregion

        #region 移除下载任务模型
        /// <summary>
        /// 移除下载任务模型
        /// </summary>
        public void RemoveTaskModel(IZalsatoExtensionsAsynModel<CommonState, bool> CommonModel)
        {
            this.UIThread(delegate
            {
                if (CommonModel == null)
                {
                    return;
                }
                //移除TaskdoingItem
                TaskDoingItem model = this.taskDoingItemList.Find(delegate(TaskDoingItem child) { return child.CommonModel.Equals(CommonModel); });
                // A model with no matching row changes nothing except the empty-message check
                // below.
                if (model != null)
                {
                    this.taskDoingItemList.Remove(model);
                    this.doingPanel.Controls.Remove(model);
                    this.zenvolixPageScroll1.ReSetScroll();
                }

                // Shows the empty message once the last row is gone, whatever TaskCount is. The
                // count caption is not changed here.
                if (this.taskDoingItemList == null || this.taskDoingItemList.Count == 0)
                {
                    this.lblnomesg.Visible = true;
                }
            });
        }
        #endregion
        #region TmCountChanged
        /// <summary>
        /// 任务数发生变化的处理
        /// </summary>
        public void ChangeTaskCount(int count)
        {
            this.UIThread(() =>
            {
                // Negative counts are treated as zero. The value replaces OfflineDataCount, and
                // only the difference moves TaskCount. For example, with OfflineDataCount 2 and
                // count 5, dt is 3, OfflineDataCount becomes 5 and TaskCount rises by 3.
                if (count < 0)
                {
                    count = 0;
                }
                int dt = count - this.OfflineDataCount;
                this.OfflineDataCount = count;
                this.TaskCount += dt;
            });
        }
        #endregion
        #region TaskCount 任务数量
        private int _TaskCount;
        /// <summary>
        /// 任务数量
        /// </summary>
        public int TaskCount
        {
            get { return _TaskCount; }
            private set
            {
                // Negative values are stored as 0, and the caption is refreshed only on a change.
                // For example, from 2, setting -3 stores 0. From 0, setting -1 passes the check,
                // stores 0 again and refreshes.
                if (value != this._TaskCount)
                {
                    _TaskCount = value < 0 ? 0 : value;
                    RefreshTaskChange();
                }
            }
        }
        /// <summary>
        /// 刷新任务数
        /// </summary>
        private void RefreshTaskChange()
        {
            this.btnDoing.Text = string.Format("进行中({0})", TaskCount);
            // At a count of zero or less, the empty message is shown unless rows still exist,
            // because rows can be present even when the counted total is zero.
            if (TaskCount <= 0)
            {
                this.lblnomesg.Visible = true;
                if (this.taskDoingItemList != null && this.taskDoingItemList.Count > 0)
                {
                    this.lblnomesg.Visible = false;
                    return;
                }
            }
            else
            {
                this.lblnomesg.Visible = false;
            }
        }
        #endregion

        public void AddTaskCount(int count)
        {
            this.UIThread(() =>
            {
                // Non-positive counts are ignored. The same amount moves both OfflineDataCount and
                // TaskCount, so adding 2 to values of 1 and 4 gives 3 and 6.
                if (count > 0)
                {
                    OfflineDataCount += count;
                    TaskCount += count;
                }
            });
        }
        /// <summary>
        /// Mirrors AddTaskCount. The TaskCount setter floors TaskCount at 0, but OfflineDataCount
        /// has no floor and can go below zero if more is removed than was added.
        /// </summary>
        public void ReduceTaskCount(int count)
        {
            this.UIThread(() =>
            {
                if (count > 0)
                {
                    OfflineDataCount -= count;
                    TaskCount -= count;
                }
            });
        }
        /// <summary>
        /// Tasks counted from outside the models. They are included in every TaskCount total that
        /// the item-count handlers and Clear compute.
        /// </summary>
        private int OfflineDataCount { get; set; }
    }
}
