/*
 * Tests the window library's parts one at a time: message boxes, the text-box hint, page-scroll
 * mapping, the count-down, magnetic windows, exception handling and the asynchronous model's
 * failure path. Modal dialogs are answered by a WhenOpen callback registered before the blocking
 * Show. Timed behavior is awaited with PumpUntil, which keeps the WinForms message loop running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.FormMethod;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;

namespace ZenvolixTests
{
    /// <summary>
    /// The window library's base: message box, dialogs, controls, count-down, and the framework
    /// models they rest on.
    /// </summary>
    public class WindowBaseTests
    {
        [Fact]
        public void MMMsgAnswersWithTheButtonPressed()
        {
            // MMMsg.Show blocks until the box closes, so the cancel click is registered first and
            // runs from WhenOpen's timer.
            UiTestHelper.WhenOpen<MMMsgBox>(box => UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnCancel")));
            Assert.Equal(DialogResult.Cancel, MMMsg.Show(null, NoticeType.Warnning, "确定要删除吗？", "提示", Buttons.OKCancel));

            string shownText = null;
            UiTestHelper.WhenOpen<MMMsgBox>(box =>
            {
                // The OK button's caption and the message text are read before OK is clicked,
                // because clicking closes the box.
                shownText = UiTestHelper.Field<ButtonBase>(box, "btnOK").BtnText + "|" + UiTestHelper.Field<Label>(box, "lblInfo").Text;
                UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK"));
            });
            // RepeatCancel with two captions puts the first caption on btnOK, and pressing it
            // returns OK.
            Assert.Equal(DialogResult.OK, MMMsg.Show(null, NoticeType.Help, "重试吗？", "提示", Buttons.RepeatCancel, "重试", "取消"));
            Assert.Equal("重试|重试吗？", shownText);
        }

        [Fact]
        public void TextBoxMaskShowsItsHintOnlyForEmptyText()
        {
            using (Form form = new Form())
            {
                TextBoxMask box = new TextBoxMask { MaskText = "请输入用户名" };
                form.Controls.Add(box);
                form.Show();
                Label hint = box.MaskLbl;

                // Whitespace-only text still shows the hint.
                box.SetText("  ");
                Assert.True(hint.Visible);
                box.SetText("zhangsan");
                Assert.False(hint.Visible);
                // An empty MaskText keeps the hint hidden even when the text is empty.
                box.MaskText = "";
                box.SetText("");
                Assert.False(hint.Visible);
            }
        }

        [Fact]
        public void PageScrollMapsThePageToTheThumbAndBack()
        {
            using (Form form = new Form { ClientSize = new Size(100, 700) })
            {
                ZenvolixPageScroll scroll = new ZenvolixPageScroll { Height = 600 };
                form.Controls.Add(scroll);
                form.Show();
                // Five pages on a 600-pixel scroll; page 3 maps to the thumb and reads back as 3.
                scroll.Init(5);
                scroll.SetPageIndex(3);
                Assert.Equal(3, scroll.PageIndex());
                // Index 6 with five pages leaves the page at 3.
                scroll.SetPageIndex(6);
                Assert.Equal(3, scroll.PageIndex());
            }
        }

        [Fact]
        public void CountDownReportsEachSecondDownToZeroThenEnds()
        {
            // Starting at 1, the test expects a report of 1, a final report of 0, then TickEnded,
            // all within a 5 s pump.
            CountDownModel countDown = new CountDownModel(1);
            List<int> ticks = new List<int>();
            bool ended = false;
            countDown.CurrentTicked += (sender, args) => ticks.Add(args.Result);
            countDown.TickEnded += (sender, args) => ended = true;
            Stopwatch watch = Stopwatch.StartNew();
            countDown.Start();
            Assert.True(UiTestHelper.PumpUntil(() => ended, 5000));
            countDown.Dispose();

            // Counting 1 down to 0 and then ending must take at least 2000 ms.
            Assert.True(watch.ElapsedMilliseconds >= 2000);
            Assert.Equal(1, ticks[0]);
            Assert.Equal(0, ticks[ticks.Count - 1]);
        }

        [Fact]
        public void MagneticChildFollowsItsParent()
        {
            using (Form parent = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) })
            using (Form child = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(300, 150) })
            {
                parent.Show();
                child.Show();
                // From creation on, the child keeps its offset from the parent: moving the parent
                // by (+30, −10) moves the child from (300, 150) to (330, 140).
                MagneticMagnager magnet = new MagneticMagnager(parent, child);
                parent.Location = new Point(130, 90);
                Assert.Equal(new Point(330, 140), child.Location);
                // After Dispose, moving the parent no longer moves the child.
                magnet.Dispose();
                parent.Location = new Point(0, 0);
                Assert.Equal(new Point(330, 140), child.Location);
            }
        }

        [Fact]
        public void HandledExceptionIsLoggedAndHandedOnUnlessSilent()
        {
            // A unique temp folder becomes CurrentDirectory, so the log file is written there; the
            // finally block restores the old value and deletes the folder.
            string folder = Path.Combine(Path.GetTempPath(), "zlog-" + Guid.NewGuid().ToString("N"));
            string old = ZalsatoGlobalModel.Instance.CurrentDirectory;
            ZalsatoGlobalModel.Instance.CurrentDirectory = folder;
            List<string> handedOn = new List<string>();
            EventHandler<CommonEventArgs<List<ZalsatoException>>> listener = (sender, args) => handedOn.Add(args.Result[0].ExceptionCode);
            ZalsatoGlobalModel.Instance.ZalsatoExceptionManagerModel.ChangeAddItem += listener;
            try
            {
                // An Error-level exception is written to the log and passed to ChangeAddItem
                // listeners.
                ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(new ZalsatoException("Test", "Shown_Error", ZalsatoExceptionLevel.Error, new IOException("disk")));
                // A Sleep-level exception is written to the log but not passed to listeners.
                ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(new ZalsatoException("Test", "Silent_Error", ZalsatoExceptionLevel.Sleep));

                Assert.Equal(new[] { "Shown_Error" }, handedOn);
                string log = File.ReadAllText(ZalsatoGlobalModel.Instance.Logger.LogFilePath);
                Assert.Contains("Shown_Error", log);
                Assert.Contains("Silent_Error", log);
            }
            finally
            {
                ZalsatoGlobalModel.Instance.ZalsatoExceptionManagerModel.ChangeAddItem -= listener;
                ZalsatoGlobalModel.Instance.CurrentDirectory = old;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Execute always throws CommonException "Load_Error", so the asynchronous run always
        /// fails.
        /// </summary>
        private class FailingModel : ZalsatoExecuteAsynModel<int>
        {
            protected override int Execute()
            {
                throw new CommonException("Load_Error");
            }
        }

        [Fact]
        public void AsynModelReportsItsFailureThroughCompletion()
        {
            FailingModel model = new FailingModel();
            List<CommonState> states = new List<CommonState>();
            CommonEventArgs<int> completed = null;
            // The state sequence must be exactly Executing then Faulted, and the completion event
            // still fires, carrying the exception.
            model.ChangeModelState += (sender, args) => states.Add(args.Result);
            model.ZalsatoExecuteAsynCompleted += (sender, args) => completed = args;
            model.ZalsatoExecuteAsyn();
            Assert.True(UiTestHelper.PumpUntil(() => completed != null));

            Assert.Equal("Load_Error", completed.Exception.ExceptionCode);
            Assert.Equal(new[] { CommonState.Executing, CommonState.Faulted }, states.ToArray());
        }
    }
}
