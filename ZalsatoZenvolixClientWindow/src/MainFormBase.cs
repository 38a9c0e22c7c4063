using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 主窗体基类：无边框，按住顶部可拖动
    /// </summary>
    public class MainFormBase : FormBase.FormBase
    {
        /// <summary>
        /// 顶部可拖动区域的高度
        /// </summary>
        private const int TopHeight = 70;

        /// <summary>
        /// 是否全屏（最大化到工作区）
        /// </summary>
        protected bool _isFullScreen;

        /// <summary>
        /// 本机地址
        /// </summary>
        public string LocalIP { get; set; }

        /// <summary>
        /// 当前版本的显示文字
        /// </summary>
        public string NowVersion { get; set; }

        /// <summary>
        /// 设置窗体的系统操作：可从任务栏最小化，按住顶部拖动窗体
        /// </summary>
        protected void SetSystemAction()
        {
            MinimizeBox = true;
            MouseDown += (sender, args) =>
            {
                if (args.Button == MouseButtons.Left && args.Y < TopHeight && !_isFullScreen)
                {
                    FormMove(Handle);
                }
            };
        }
    }
}
