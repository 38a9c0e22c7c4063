using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 信息框：显示 MMMsgBox，返回用户按下的按钮
    /// </summary>
    public static class MMMsg
    {
        /// <summary>
        /// 信息框的关闭方式
        /// </summary>
        public enum MMDialogParam
        {
            /// <summary>
            /// 当前手机的应用读取完成或手机移除时自动关闭
            /// </summary>
            AppGettedAutoClose
        }

        /// <summary>
        /// 默认标题
        /// </summary>
        private const string DefaultCaption = "提示";

        /// <summary>
        /// 显示警告信息，只有确定按钮
        /// </summary>
        public static DialogResult Show(string msg)
        {
            return ShowBox(null, NoticeType.Warnning, msg, DefaultCaption, Buttons.OK, null, null);
        }

        /// <summary>
        /// 显示警告信息，只有确定按钮
        /// </summary>
        public static DialogResult Show(string msg, string caption)
        {
            return ShowBox(null, NoticeType.Warnning, msg, caption, Buttons.OK, null, null);
        }

        /// <summary>
        /// 显示警告信息，选择按钮
        /// </summary>
        public static DialogResult Show(string msg, Buttons buttons)
        {
            return ShowBox(null, NoticeType.Warnning, msg, DefaultCaption, buttons, null, null);
        }

        /// <summary>
        /// 显示警告信息；autoClose 为 true 时手机移除即关闭
        /// </summary>
        public static DialogResult Show(string msg, bool autoClose)
        {
            return ShowBox(null, NoticeType.Warnning, msg, DefaultCaption, Buttons.OK, new MMsgEnum { AutoClose = autoClose }, null);
        }

        /// <summary>
        /// 显示警告信息，按 param 自动关闭
        /// </summary>
        public static DialogResult Show(string msg, string caption, MMDialogParam param)
        {
            return ShowBox(null, NoticeType.Warnning, msg, caption, Buttons.OK, new MMsgEnum { AutoClose = true, NeedAppCompleted = true }, null);
        }

        /// <summary>
        /// 显示信息，只有确定按钮
        /// </summary>
        public static DialogResult Show(IWin32Window owner, NoticeType type, string msg, string caption)
        {
            return ShowBox(owner, type, msg, caption, Buttons.OK, null, null);
        }

        /// <summary>
        /// 显示信息；autoClose 为 true 时手机移除即关闭
        /// </summary>
        public static DialogResult Show(IWin32Window owner, NoticeType type, string msg, string caption, bool autoClose)
        {
            return ShowBox(owner, type, msg, caption, Buttons.OK, new MMsgEnum { AutoClose = autoClose }, null);
        }

        /// <summary>
        /// 显示信息，带特殊属性
        /// </summary>
        public static DialogResult Show(IWin32Window owner, NoticeType type, string msg, string caption, MMsgEnum mMsg)
        {
            return ShowBox(owner, type, msg, caption, Buttons.OK, mMsg, null);
        }

        /// <summary>
        /// 显示信息，选择按钮，可改按钮文字
        /// </summary>
        public static DialogResult Show(IWin32Window owner, NoticeType type, string msg, string caption, Buttons buttons, params string[] btnTexts)
        {
            return ShowBox(owner, type, msg, caption, buttons, null, btnTexts);
        }

        private static DialogResult ShowBox(IWin32Window owner, NoticeType type, string msg, string caption, Buttons buttons, MMsgEnum mMsg, string[] btnTexts)
        {
            using (MMMsgBox box = new MMMsgBox())
            {
                box.SetType(type, msg, caption, buttons);
                if (btnTexts != null)
                {
                    box.SetBtnText(btnTexts);
                }
                if (mMsg != null)
                {
                    box.SetMMsg(mMsg);
                }
                // Without an owner the box opens over the active window, as Windows centres it;
                // Mono would put it in the screen's corner.
                return box.ShowDialog(owner ?? ActiveWindow());
            }
        }

        /// <summary>
        /// The active window; under Mono without a window manager none is known, and the last
        /// opened window that takes input (tips stay on top) stands for it.
        /// </summary>
        private static Form ActiveWindow()
        {
            Form active = Form.ActiveForm;
            for (int i = Application.OpenForms.Count - 1; active == null && i >= 0; i--)
            {
                Form form = Application.OpenForms[i];
                if (form.Visible && form.Enabled && !form.TopMost)
                {
                    active = form;
                }
            }
            return active;
        }
    }
}
