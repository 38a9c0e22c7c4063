/*
 * Window that shows running and finished tasks on two tabs below the title image, with its own
 * close button. When the user closes it while the main form stays open, the window is only hidden.
 * Every hide also clears the main form's TaskManagerIsShow flag, so the main form knows the window
 * is no longer shown. The running-task panel is exposed as a view so other code can show tasks in
 * it.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    /// <summary>
    /// 任务管理：进行中的与已完成的任务；关闭时只隐藏
    /// </summary>
    public class MMTaskManagerForm : DialogFormBase
    {
        private readonly MM_MainForm _mainForm;
        private readonly TaskDoingPanel _taskDoingPanel = new TaskDoingPanel();
        private readonly TaskCompletedPanel _taskCompletedPanel = new TaskCompletedPanel();
        /// <summary>
        /// This button is needed because closing the window only hides it. Its 26 x 24 size
        /// determines the position set in the constructor.
        /// </summary>
        private readonly Button _btnClose = new Button { Text = "×", FlatStyle = FlatStyle.Flat, Size = new Size(26, 24) };

        /// <summary>
        /// 以主窗体创建
        /// </summary>
        public MMTaskManagerForm(MM_MainForm mainForm)
        {
            _mainForm = mainForm;
            TextTitle = "任务管理";
            Text = "任务管理";
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            // With a client width of 640, the button sits at x = 610, so its 26 pixels end at 636,
            // 4 pixels from the right edge.
            _btnClose.Location = new Point(ClientSize.Width - 30, 3);
            _btnClose.Click += (sender, args) => HideManager();
            // The running-task panel can ask the window to hide through NoticeParentHide, and that
            // hide path also clears the main form's flag.
            _taskDoingPanel.NoticeParentHide += (sender, args) => HideManager();
            // The tab control starts just below PngTitle and leaves a 1-pixel border on the left,
            // right and bottom. That makes it 638 wide and 480 minus the title height minus 1
            // high.
            TabControl tabs = new TabControl { Location = new Point(1, PngTitle.Height), Size = new Size(ClientSize.Width - 2, ClientSize.Height - PngTitle.Height - 1) };
            TabPage doing = new TabPage("进行中");
            TabPage completed = new TabPage("已完成");
            _taskDoingPanel.Dock = DockStyle.Fill;
            _taskCompletedPanel.Dock = DockStyle.Fill;
            doing.Controls.Add(_taskDoingPanel);
            completed.Controls.Add(_taskCompletedPanel);
            tabs.TabPages.Add(doing);
            tabs.TabPages.Add(completed);
            // Each panel can switch to the other tab through its own event. The lambdas capture
            // the local tabs and pages.
            _taskDoingPanel.CompletedClicked += (sender, args) => tabs.SelectedTab = completed;
            _taskCompletedPanel.DoingClicked += (sender, args) => tabs.SelectedTab = doing;
            Controls.Add(tabs);
            Controls.Add(_btnClose);
            // This keeps the close button above the tab control wherever the two overlap.
            _btnClose.BringToFront();
        }

        /// <summary>
        /// 进行中的任务（离线数据的上传也显示在这里）
        /// </summary>
        public ITaskDoingPanelView TaskDoingPanelView
        {
            get { return _taskDoingPanel; }
        }

        /// <summary>
        /// 关闭时只隐藏，主窗体关闭时随之释放
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close while the main form is still open is turned into a hide. Any other
            // close reason, or a close once the main form is closing, goes ahead.
            if (e.CloseReason == CloseReason.UserClosing && !_mainForm.IsClose)
            {
                e.Cancel = true;
                HideManager();
            }
            // The base handler still runs after Cancel is set, so other FormClosing handlers see
            // the cancelled close.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// 隐藏，任务按钮可再次显示
        /// </summary>
        private void HideManager()
        {
            Hide();
            // Clearing this flag tells the main form that the window is hidden, so its task button
            // can show it again.
            _mainForm.TaskManagerIsShow = false;
        }
    }
}
