/*
 * Shows the current phone's completed tasks as rows in a scrollable flow panel and lets the user
 * install, pause or delete the checked rows in bulk. The constructor subscribes to the global
 * phone-change and global running-count events. Each time the current phone changes, the handler
 * moves four subscriptions to that phone's completed list and running count. The phone's add and
 * remove events then create and drop TaskCompleteItem rows on the UI thread, keeping
 * taskCompleteItemList in step with the panel. The select-all box and the row boxes update each
 * other, and clicking the running label raises DoingClicked for the host.
 */
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel
{
    using Zalsato.Zenvolix.Client.ZenvolixBase;
    using Zalsato.Zenvolix.Client.MobileMarketBLL;
    using Zalsato.Zenvolix.Client.Window.Controls;
    using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
    using Zalsato.Zenvolix.Client.Window.Properties;
    using Zalsato.FrameworkBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The buttons never change the rows directly. They act on the models of rows whose "chk" box
    /// is checked, and the rows change only when the model reports back.
    /// </summary>
    public class TaskCompletedPanel : TableControlBase
    {
        private Button btnTestAddItem;
        private BtnWithPic btnContinue;
        private BtnWithPic btnPause;
        private BtnWithPic btnDelete;
        /// <summary>
        /// Holds one TaskCompleteItem per completed task, newest first. Each bulk button scans its
        /// Controls to find the checked rows.
        /// </summary>
        private FlowLayoutPanel completePanel;
        private ZenvolixPageScroll zenvolixPageScroll1;
        private Label label13;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private IContainer components = null;
        /// <summary>
        /// Within this class the field is only read, by the add handler, to decide whether
        /// completePanel takes focus after new rows arrive.
        /// </summary>
        public bool IsShown = false;
        /// <summary>
        /// Toggling this box sets IsSelect on every row. A row's own toggle can in turn set this
        /// box, so each side detaches the other's handler while it writes.
        /// </summary>
        private CheckBoxSingle ckbAll;
        private Label label1;
        /// <summary>
        /// A clickable label rather than a button. Its text shows the running count: global tasks,
        /// plus the current phone's tasks while a phone is current.
        /// </summary>
        private Label btnDoing;
        /// <summary>
        /// A label whose text shows the completed count for the current phone. It reads "已完成(0)"
        /// while no phone is current.
        /// </summary>
        private Label btnCompleted;
        /// <summary>
        /// Mirrors the TaskCompleteItem rows in completePanel. It is used for duplicate checks on
        /// add and lookups on remove, so it must change together with the panel.
        /// </summary>
        private List<TaskCompleteItem> taskCompleteItemList;

        /// <summary>
        /// Raised when the running label is clicked. The args carry that label as their payload and
        /// a null exception.
        /// </summary>
        public event EventHandler<CommonEventArgs<object>> DoingClicked;

        /// <summary>
        /// InitializeComponent must run first, because the lines that follow use ckbAll and the
        /// scroll control it creates. The phone's own events are not subscribed here but on the
        /// first phone change, so until then the panel stays empty.
        /// </summary>
        public TaskCompletedPanel()
        {
            this.InitializeComponent();
            this.taskCompleteItemList = new List<TaskCompleteItem>();
            this.ckbAll.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(this.ckbAll_ChangeChecked);
            // Subscriptions happen only at run time with a global model, never in the designer.
            if ((!base.DesignMode && (ZenvolixGlobalModel.Instance != null)) && (ZenvolixGlobalModel.Instance != null))
            {
                // Binds the scroll control to completePanel; InitializeComponent leaves its Panel
                // as null.
                this.zenvolixPageScroll1.SetPanel(this.completePanel);
                if (ZenvolixGlobalModel.Instance.DownloadManagerModel != null)
                {
                    ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeCurrentMobileModel += new EventHandler<CommonEventArgs<IMobileModel>>(this.MobileManagerModel_ChangeCurrentMobileModel);
                }
                if (ZenvolixGlobalModel.Instance.DownloadManagerModel != null)
                {
                    ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ChangeItemCount += new EventHandler<CommonEventArgs<int>>(this.DMMDoingManagerModel_ChangeItemCount);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Deleting goes through the phone's completed model, so a row stays visible until that
        /// model raises its remove event.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The selection is gathered before anything is removed, because the removal handler
            // takes controls out of completePanel.Controls.
            List<TaskCompleteItem> list = new List<TaskCompleteItem>();
            foreach (Control control in this.completePanel.Controls)
            {
                TaskCompleteItem item = control as TaskCompleteItem;
                if (item != null)
                {
                    // Every item must contain a control named "chk"; an empty Find result makes
                    // the [0] index throw.
                    CheckBoxSingle single = item.Controls.Find("chk", true)[0] as CheckBoxSingle;
                    if ((single != null) && single.Checked)
                    {
                        list.Add(item);
                    }
                }
            }
            // With nothing selected, no action is taken and select-all keeps its state.
            if (list.Count != 0)
            {
                // Without a current phone nothing is removed, but select-all is still cleared.
                // Rows leave the panel only through the model's remove event.
                if (this.MMMobileModel != null)
                {
                    foreach (TaskCompleteItem selected in list)
                    {
                        this.MMMobileModel.CompletedManagerModel.RemoveItem(selected.CommonModel);
                    }
                }
                this.ckbAll.Checked = false;
            }
        }

        /// <summary>
        /// Only forwards the click: the host decides what showing running tasks means.
        /// </summary>
        private void btnDoing_Click(object sender, EventArgs e)
        {
            this.OnDoingClicked(new CommonEventArgs<object>(sender, (CommonException) null));
        }

        /// <summary>
        /// Runs from btnContinue, whose button text is "安装". Unlike delete, it needs no current
        /// phone, because each row carries its own model. For example, two checked rows start two
        /// installs side by side, and select-all is then cleared.
        /// </summary>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            List<TaskCompleteItem> list = new List<TaskCompleteItem>();
            foreach (Control control in this.completePanel.Controls)
            {
                TaskCompleteItem item = control as TaskCompleteItem;
                if (item != null)
                {
                    CheckBoxSingle single = item.Controls.Find("chk", true)[0] as CheckBoxSingle;
                    if ((single != null) && single.Checked)
                    {
                        list.Add(item);
                    }
                }
            }
            if (list.Count != 0)
            {
                foreach (TaskCompleteItem selected in list)
                {
                    // Each install starts asynchronously; the loop does not wait for any to
                    // finish.
                    selected.CommonModel.ZalsatoExecuteAsyn();
                }
                this.ckbAll.Checked = false;
            }
        }

        /// <summary>
        /// btnPause is created disabled, so this runs only after something enables it. It pauses
        /// each checked row through that row's install model, not through the phone's model.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            List<TaskCompleteItem> list = new List<TaskCompleteItem>();
            foreach (Control control in this.completePanel.Controls)
            {
                TaskCompleteItem item = control as TaskCompleteItem;
                if (item != null)
                {
                    CheckBoxSingle single = item.Controls.Find("chk", true)[0] as CheckBoxSingle;
                    if ((single != null) && single.Checked)
                    {
                        list.Add(item);
                    }
                }
            }
            if (list.Count != 0)
            {
                foreach (TaskCompleteItem selected in list)
                {
                    selected.IResourceInstallModel.Pause();
                }
                this.ckbAll.Checked = false;
            }
        }

        /// <summary>
        /// e.Result holds the newly completed task models. Each model is wrapped in a fresh row
        /// before the duplicate check, because the check compares rows by Equals.
        /// </summary>
        private void CompletedManagerModel_ChangeAddItem(object sender, CommonEventArgs<List<IDisposable>> e)
        {
            // Control changes go through UIThread, so they run on the thread that owns the panel.
            this.UIThread(delegate {
                foreach (IDisposable disposable in e.Result)
                {
                    TaskCompleteItem item = new TaskCompleteItem();
                    item.SetCompletedResourceModel(disposable as IZalsatoExtensionsAsynModel<CommonState, bool>);
                    // An item already in the list by Equals is skipped, so a repeated add event
                    // does not show the same task twice. The new item is then discarded.
                    TaskCompleteItem existing = this.taskCompleteItemList.Find(child => child.Equals(item));
                    if (existing == null)
                    {
                        this.completePanel.Controls.Add(item);
                        // Index 0 puts the newest task at the top of the flow panel.
                        this.completePanel.Controls.SetChildIndex(item, 0);
                        // Only kept rows are wired. A discarded duplicate gets no handler and
                        // never reaches the list.
                        item.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(this.completeItem_ChangeChecked);
                        this.taskCompleteItemList.Add(item);
                    }
                }
                if (this.IsShown)
                {
                    this.completePanel.Focus();
                }
                // New rows make any earlier select-all state out of date, so it is cleared and the
                // scroll bar is recalculated.
                this.ckbAll.Checked = false;
                this.zenvolixPageScroll1.ReSetScroll();
            });
        }

        /// <summary>
        /// Changes only the label text. The rows are managed separately by the add and remove
        /// events.
        /// </summary>
        private void CompletedManagerModel_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate {
                // For example, a count of 3 becomes "已完成(3)".
                this.btnCompleted.Text = "已完成(" + e.Result.ToString() + ")";
            });
        }

        /// <summary>
        /// While no phone is current the whole event is ignored, which leaves the panel and the
        /// list untouched.
        /// </summary>
        private void CompletedManagerModel_ChangeRemoveItem(object sender, CommonEventArgs<List<IDisposable>> e)
        {
            this.UIThread(delegate {
                if (this.MMMobileModel != null)
                {
                    foreach (IDisposable disposable in e.Result)
                    {
                        IDisposable rmodel = disposable;
                        // The row is matched by its model, not by the control. A removed model
                        // with no row is ignored.
                        TaskCompleteItem control = this.taskCompleteItemList.Find(child => child.CommonModel.Equals(rmodel));
                        if (control != null)
                        {
                            // The control and its list entry are removed together, so later
                            // duplicate checks and lookups stay consistent with what is shown.
                            this.completePanel.Controls.Remove(control);
                            this.taskCompleteItemList.Remove(control);
                        }
                    }
                    // When the model reports no items left, every control is cleared, including
                    // any row not matched above.
                    if (this.MMMobileModel.CompletedManagerModel.ItemCount == 0)
                    {
                        this.completePanel.Controls.Clear();
                    }
                    this.zenvolixPageScroll1.ReSetScroll();
                }
            });
        }

        /// <summary>
        /// Keeps the select-all box consistent with the rows after one row is toggled.
        /// item.Selected is the state that the select-all scan reads.
        /// </summary>
        private void completeItem_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(delegate {
                TaskCompleteItem item = sender as TaskCompleteItem;
                if (item != null)
                {
                    item.Selected = e.Result;
                    // Without detaching, setting ckbAll below would run ckbAll_ChangeChecked and
                    // push its value onto every row. For example, unchecking one of three rows
                    // would then uncheck all three.
                    this.ckbAll.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(this.ckbAll_ChangeChecked);
                    // Unchecking any row always clears select-all. The other rows keep their
                    // state.
                    if (!e.Result)
                    {
                        this.ckbAll.Checked = false;
                    }
                    else
                    {
                        // Select-all turns on only if no row is left unselected. The sender is
                        // already selected, so the panel is not empty here.
                        bool allSelected = true;
                        foreach (Control control in this.completePanel.Controls)
                        {
                            TaskCompleteItem row = control as TaskCompleteItem;
                            if ((row != null) && !row.Selected)
                            {
                                allSelected = false;
                                break;
                            }
                        }
                        // For example, with three rows of which two are already selected, checking
                        // the third sets select-all; if one were still unselected, it would stay
                        // off.
                        this.ckbAll.Checked = allSelected;
                    }
                    this.ckbAll.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(this.ckbAll_ChangeChecked);
                }
            });
        }

        /// <summary>
        /// Subscribed once in the constructor. It fires when the global running count changes and
        /// recomputes the label from both sources.
        /// </summary>
        private void DMMDoingManagerModel_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate {
                int result = e.Result;
                if (this.MMMobileModel != null)
                {
                    // The shown count adds the global task count to the current phone's count. For
                    // example, 2 global and 3 on the phone shows "进行中(5)".
                    result += this.MMMobileModel.DoingManagerModel.ItemCount;
                }
                this.btnDoing.Text = "进行中(" + result.ToString() + ")";
            });
        }

        /// <summary>
        /// Subscribed only while its phone is current. It mirrors the global handler, with the
        /// roles of event value and looked-up count swapped.
        /// </summary>
        private void DoingManagerModel_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate {
                int result = e.Result;
                // This runs for the phone's own count. The global count is added only while a
                // phone is current.
                if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel != null)
                {
                    result += ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount;
                }
                this.btnDoing.Text = "进行中(" + result.ToString() + ")";
            });
        }

        /// <summary>
        /// Creates, places and styles the controls. It wires the click handlers for btnDoing and
        /// the three bulk buttons, and Load. btnContinue and btnPause are given the same location,
        /// and btnTestAddItem is added hidden with no click handler. The header labels sit above
        /// completePanel, and the panel starts below them at the same height as the scroll control.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TaskCompletedPanel));
            this.label1 = new Label();
            this.label11 = new Label();
            this.label13 = new Label();
            this.label10 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.btnCompleted = new Label();
            this.btnDoing = new Label();
            this.ckbAll = new CheckBoxSingle();
            this.zenvolixPageScroll1 = new ZenvolixPageScroll();
            this.completePanel = new FlowLayoutPanel();
            this.btnContinue = new BtnWithPic();
            this.btnPause = new BtnWithPic();
            this.btnDelete = new BtnWithPic();
            this.btnTestAddItem = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label1.Location = new Point(0x21, 0x2a);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x35, 12);
            this.label1.TabIndex = 40;
            this.label1.Text = "应用名称";
            this.label11.AutoSize = true;
            this.label11.BackColor = Color.Transparent;
            this.label11.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label11.Location = new Point(0x17b, 0x2a);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x35, 12);
            this.label11.TabIndex = 0x25;
            this.label11.Text = "安装时间";
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label13.Location = new Point(0x1fc, 0x2b);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x1d, 12);
            this.label13.TabIndex = 0x26;
            this.label13.Text = "操作";
            this.label10.AutoSize = true;
            this.label10.BackColor = Color.Transparent;
            this.label10.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label10.Location = new Point(0x146, 0x2a);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x1d, 12);
            this.label10.TabIndex = 0x24;
            this.label10.Text = "大小";
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label9.Location = new Point(0x11c, 0x2a);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x1d, 12);
            this.label9.TabIndex = 0x23;
            this.label9.Text = "来源";
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label8.Location = new Point(240, 0x2a);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x1d, 12);
            this.label8.TabIndex = 0x22;
            this.label8.Text = "类型";
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label7.Location = new Point(0xb2, 0x2b);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x1d, 12);
            this.label7.TabIndex = 0x21;
            this.label7.Text = "版本";
            this.btnCompleted.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCompleted.BackColor = Color.FromArgb(0xd9, 0xea, 0xfe);
            this.btnCompleted.Cursor = Cursors.Hand;
            this.btnCompleted.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnCompleted.ForeColor = Color.FromArgb(0x44, 0x44, 0x44);
            this.btnCompleted.Location = new Point(0x1d2, 0);
            this.btnCompleted.Name = "btnCompleted";
            this.btnCompleted.Size = new Size(100, 0x25);
            this.btnCompleted.TabIndex = 0x2c;
            this.btnCompleted.Text = "已完成(0)";
            this.btnCompleted.TextAlign = ContentAlignment.MiddleCenter;
            this.btnDoing.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDoing.BackColor = Color.White;
            this.btnDoing.Cursor = Cursors.Hand;
            this.btnDoing.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnDoing.ForeColor = Color.FromArgb(0x44, 0x44, 0x44);
            this.btnDoing.Location = new Point(0x16d, 0);
            this.btnDoing.Name = "btnDoing";
            this.btnDoing.Size = new Size(100, 0x25);
            this.btnDoing.TabIndex = 0x2d;
            this.btnDoing.Text = "进行中(0)";
            this.btnDoing.TextAlign = ContentAlignment.MiddleCenter;
            this.btnDoing.Click += new EventHandler(this.btnDoing_Click);
            this.ckbAll.BackColor = Color.White;
            this.ckbAll.BackGround = Color.White;
            this.ckbAll.BorderColor = Color.FromArgb(0xac, 0xac, 0xac);
            this.ckbAll.Checked = false;
            this.ckbAll.CheckedImage = (Bitmap) resources.GetObject("ckbAll.CheckedImage");
            this.ckbAll.Location = new Point(0x10, 0x2b);
            this.ckbAll.Margin = new Padding(0);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new Size(13, 13);
            this.ckbAll.TabIndex = 0x27;
            this.zenvolixPageScroll1.BackColor = Color.Transparent;
            this.zenvolixPageScroll1.BackgroundImageLayout = ImageLayout.Stretch;
            this.zenvolixPageScroll1.IsDrawBorder = false;
            this.zenvolixPageScroll1.Location = new Point(0x238, 0x3b);
            this.zenvolixPageScroll1.Margin = new Padding(0);
            this.zenvolixPageScroll1.MaxCount = 0;
            this.zenvolixPageScroll1.Name = "zenvolixPageScroll1";
            this.zenvolixPageScroll1.PageCount = 1;
            this.zenvolixPageScroll1.Panel = null;
            this.zenvolixPageScroll1.Size = new Size(10, 0x146);
            this.zenvolixPageScroll1.TabIndex = 0;
            this.zenvolixPageScroll1.Visible = false;
            this.completePanel.AutoScroll = true;
            this.completePanel.Location = new Point(0, 0x3b);
            this.completePanel.Name = "completePanel";
            this.completePanel.Size = new Size(0x263, 0x146);
            this.completePanel.TabIndex = 0x2e;
            this.btnContinue.BackColor = Color.White;
            this.btnContinue.BtnText = "安装";
            this.btnContinue.Cursor = Cursors.Hand;
            this.btnContinue.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnContinue.ForeColor = Color.FromArgb(0x44, 0x44, 0x44);
            this.btnContinue.Ico = Resources.Png_Task_Install_16_16;
            this.btnContinue.Location = new Point(20, 12);
            this.btnContinue.Margin = new Padding(0);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(0x2d, 0x10);
            this.btnContinue.TabIndex = 0x2b;
            this.btnContinue.Click += new EventHandler(this.btnInstall_Click);
            this.btnPause.BackColor = Color.White;
            this.btnPause.BtnText = "暂停";
            this.btnPause.Cursor = Cursors.Hand;
            this.btnPause.Enabled = false;
            this.btnPause.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnPause.ForeColor = Color.FromArgb(0x44, 0x44, 0x44);
            this.btnPause.Ico = Resources.Png_Task_Pause_16_16;
            this.btnPause.Location = new Point(20, 12);
            this.btnPause.Margin = new Padding(0);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new Size(0x2d, 0x10);
            this.btnPause.TabIndex = 0x2a;
            this.btnPause.Click += new EventHandler(this.btnPause_Click);
            this.btnDelete.BackColor = Color.White;
            this.btnDelete.BtnText = "删除";
            this.btnDelete.Cursor = Cursors.Hand;
            this.btnDelete.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnDelete.ForeColor = Color.FromArgb(0x44, 0x44, 0x44);
            this.btnDelete.Ico = Resources.Png_Pages_Uninstall;
            this.btnDelete.Location = new Point(0x5f, 12);
            this.btnDelete.Margin = new Padding(0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(0x2d, 0x10);
            this.btnDelete.TabIndex = 0x29;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnTestAddItem.Location = new Point(0xe3, 7);
            this.btnTestAddItem.Name = "btnTestAddItem";
            this.btnTestAddItem.Size = new Size(0x4b, 0x17);
            this.btnTestAddItem.TabIndex = 0x31;
            this.btnTestAddItem.Text = "测试滚动条";
            this.btnTestAddItem.UseVisualStyleBackColor = true;
            this.btnTestAddItem.Visible = false;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(0xf9, 0xf9, 0xf9);
            base.Controls.Add(this.btnTestAddItem);
            base.Controls.Add(this.zenvolixPageScroll1);
            base.Controls.Add(this.completePanel);
            base.Controls.Add(this.btnDoing);
            base.Controls.Add(this.btnCompleted);
            base.Controls.Add(this.btnContinue);
            base.Controls.Add(this.btnPause);
            base.Controls.Add(this.btnDelete);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.ckbAll);
            base.Controls.Add(this.label11);
            base.Controls.Add(this.label13);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.label7);
            this.ForeColor = Color.FromArgb(0x77, 0x77, 0x77);
            this.MinimumSize = new Size(0x243, 0x193);
            base.Name = "TaskCompletedPanel";
            base.Size = new Size(0x243, 0x193);
            base.SplitWidth = new int[] { 0xae, 0xed, 0x118, 0x143, 0x178, 0x1f8 };
            base.TopHeight = 0x25;
            base.Load += new EventHandler(this.TaskCompletedPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Raised by the global mobile manager. It keeps MMMobileModel and the four phone
        /// subscriptions pointing at the same phone, because the remove and running-count handlers
        /// read MMMobileModel on each call.
        /// </summary>
        private void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            this.UIThread(delegate {
                // The old phone's events are detached first, so they stop updating this panel once
                // another phone is current.
                if (this.MMMobileModel != null)
                {
                    this.MMMobileModel.CompletedManagerModel.ChangeAddItem -= new EventHandler<CommonEventArgs<List<IDisposable>>>(this.CompletedManagerModel_ChangeAddItem);
                    this.MMMobileModel.CompletedManagerModel.ChangeRemoveItem -= new EventHandler<CommonEventArgs<List<IDisposable>>>(this.CompletedManagerModel_ChangeRemoveItem);
                    this.MMMobileModel.CompletedManagerModel.ChangeItemCount -= new EventHandler<CommonEventArgs<int>>(this.CompletedManagerModel_ChangeItemCount);
                    this.MMMobileModel.DoingManagerModel.ChangeItemCount -= new EventHandler<CommonEventArgs<int>>(this.DoingManagerModel_ChangeItemCount);
                }
                // With no phone, the rows are cleared, the running count shows only global tasks,
                // and the completed count resets to zero.
                if (e.Result == null)
                {
                    this.completePanel.Controls.Clear();
                    this.btnDoing.Text = "进行中(" + ZenvolixGlobalModel.Instance.DownloadManagerModel.DoingManagerModel.ItemCount + ")";
                    this.btnCompleted.Text = "已完成(0)";
                    // A fresh list matches the emptied panel, so a later add of the same task is
                    // not rejected as a duplicate of a row that is gone.
                    this.taskCompleteItemList = new List<TaskCompleteItem>();
                    // The null value makes the remove handler ignore late events and the
                    // running-count handler show only the global count.
                    this.MMMobileModel = null;
                    this.zenvolixPageScroll1.ReSetScroll();
                }
                else
                {
                    this.MMMobileModel = e.Result as MMMobileModel;
                    // Removing before adding keeps exactly one subscription when the same phone is
                    // selected again. Removing a handler that was never added does nothing. A
                    // non-null result must be an MMMobileModel, or the cast yields null and this
                    // line throws.
                    this.MMMobileModel.CompletedManagerModel.ChangeAddItem -= new EventHandler<CommonEventArgs<List<IDisposable>>>(this.CompletedManagerModel_ChangeAddItem);
                    this.MMMobileModel.CompletedManagerModel.ChangeRemoveItem -= new EventHandler<CommonEventArgs<List<IDisposable>>>(this.CompletedManagerModel_ChangeRemoveItem);
                    this.MMMobileModel.CompletedManagerModel.ChangeItemCount -= new EventHandler<CommonEventArgs<int>>(this.CompletedManagerModel_ChangeItemCount);
                    this.MMMobileModel.DoingManagerModel.ChangeItemCount -= new EventHandler<CommonEventArgs<int>>(this.DoingManagerModel_ChangeItemCount);
                    this.MMMobileModel.CompletedManagerModel.ChangeAddItem += new EventHandler<CommonEventArgs<List<IDisposable>>>(this.CompletedManagerModel_ChangeAddItem);
                    this.MMMobileModel.CompletedManagerModel.ChangeRemoveItem += new EventHandler<CommonEventArgs<List<IDisposable>>>(this.CompletedManagerModel_ChangeRemoveItem);
                    this.MMMobileModel.CompletedManagerModel.ChangeItemCount += new EventHandler<CommonEventArgs<int>>(this.CompletedManagerModel_ChangeItemCount);
                    this.MMMobileModel.DoingManagerModel.ChangeItemCount += new EventHandler<CommonEventArgs<int>>(this.DoingManagerModel_ChangeItemCount);
                }
            });
        }

        /// <summary>
        /// Declared virtual, so a derived control can change how or whether the event is raised.
        /// </summary>
        protected virtual void OnDoingClicked(CommonEventArgs<object> e)
        {
            // Copying to a local keeps a handler removed after the null check from being called
            // through null.
            EventHandler<CommonEventArgs<object>> doingClicked = this.DoingClicked;
            if (doingClicked != null)
            {
                doingClicked(this, e);
            }
        }

        /// <summary>
        /// Repaints once the control has loaded.
        /// </summary>
        private void TaskCompletedPanel_Load(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Reads ckbAll.Checked rather than e.Result, so each row gets whatever the box holds when
        /// this runs. An empty panel makes this a no-op.
        /// </summary>
        private void ckbAll_ChangeChecked(object sender, CommonEventArgs<bool> e)
        {
            foreach (Control control in this.completePanel.Controls)
            {
                TaskCompleteItem item = control as TaskCompleteItem;
                if (item != null)
                {
                    // Each item's handler is detached while IsSelect is set, so any ChangeChecked
                    // this raises does not run completeItem_ChangeChecked and write ckbAll back
                    // during the loop.
                    item.ChangeChecked -= new EventHandler<CommonEventArgs<bool>>(this.completeItem_ChangeChecked);
                    item.IsSelect = this.ckbAll.Checked;
                    item.ChangeChecked += new EventHandler<CommonEventArgs<bool>>(this.completeItem_ChangeChecked);
                }
            }
        }

        /// <summary>
        /// This is set only when the current phone changes, and is null while no phone is current.
        /// </summary>
        public MMMobileModel MMMobileModel { get; private set; }

        private void completePanel_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
