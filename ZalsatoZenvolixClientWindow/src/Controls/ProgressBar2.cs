/*
 * A ProgressBar that raises an extra public ChangeProgress event each time the inherited
 * OnChangeValue runs.
 */
using System;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    /// <summary>
    /// 列表行中的小进度条：ProgressBar，进度改变时另引发 ChangeProgress
    /// </summary>
    public class ProgressBar2 : ProgressBar
    {
        /// <summary>
        /// 进度改变
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> ChangeProgress;

        protected override void OnChangeValue(CommonEventArgs<int> e)
        {
            // The base handling runs first, and then ChangeProgress handlers receive the same args
            // object with this bar as sender.
            base.OnChangeValue(e);
            if (ChangeProgress != null)
                ChangeProgress(this, e);
        }
    }
}
