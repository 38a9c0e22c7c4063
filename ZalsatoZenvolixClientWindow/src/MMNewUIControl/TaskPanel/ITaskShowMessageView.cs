namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel
{
    /// <summary>
    /// 显示任务的执行结果通知
    /// </summary>
    public interface ITaskShowMessageView
    {
        /// <summary>
        /// 显示通知
        /// </summary>
        void ShowMessage(string Message);
    }
}
