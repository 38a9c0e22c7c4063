using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace ZenvolixTests
{
    /// <summary>
    /// Runs the WinForms message loop for the tests, and clicks the program's own buttons.
    /// </summary>
    internal static class UiTestHelper
    {
        /// <summary>
        /// Pumps messages until the condition holds; false when the time runs out.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Raises Click on a control, as a mouse click does.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A private field or property of a form or control.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo field = owner.GetType().GetField(name, flags);
            return (T)(field != null ? field.GetValue(owner) : owner.GetType().GetProperty(name, flags).GetValue(owner, null));
        }

        /// <summary>
        /// Once the message loop runs, calls the action with the first open form of type T.
        /// </summary>
        public static void WhenOpen<T>(Action<T> action) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, args) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        action((T)form);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
