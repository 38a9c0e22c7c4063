/*
 * Suspends and resumes layout for one WinForms control found from a window handle. A single static
 * slot holds the control between the two calls, so calls are meant to come in lock-then-release
 * pairs. The enum at the end gives the identifiers of the offline packages.
 */
using System;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 窗口重绘的暂停与恢复（改窗口大小时避免闪烁）；用 WinForms 的布局挂起实现，各平台通用
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// Holds only the most recently locked control; a release resumes only that one.
        /// </summary>
        private static Control _locked;

        /// <summary>
        /// 暂停窗口的布局与重绘
        /// </summary>
        public static void LockWindowUpdate(IntPtr handle)
        {
            // FromHandle gives null for a handle that is not a control of this process; then
            // nothing is suspended and the release does nothing.
            _locked = Control.FromHandle(handle);
            if (_locked != null)
            {
                _locked.SuspendLayout();
            }
        }

        /// <summary>
        /// 恢复并重绘
        /// </summary>
        public static void ReleaseLockWindowUpdate()
        {
            // Clears the slot first so a repeated release does nothing. ResumeLayout(true) runs
            // pending layout, and Invalidate(true) repaints the control and its children.
            Control locked = _locked;
            _locked = null;
            if (locked != null)
            {
                locked.ResumeLayout(true);
                locked.Invalidate(true);
            }
        }
    }

    /// <summary>
    /// 离线功能：离线包的标识
    /// </summary>
    public enum OffFuncEnum
    {
        /// <summary>省级专区</summary>
        ProvincesPrefecture = 1,
        /// <summary>热门包</summary>
        HotPackage = 2
    }
}
