using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel
{
    /// <summary>
    /// 进行中任务的面板：离线数据上传的任务由外部加入与移除
    /// </summary>
    public interface ITaskDoingPanelView
    {
        /// <summary>
        /// 加入任务
        /// </summary>
        void AddTaskModel(IZalsatoExtensionsAsynModel<CommonState, bool> CommonModel);

        /// <summary>
        /// 移除任务
        /// </summary>
        void RemoveTaskModel(IZalsatoExtensionsAsynModel<CommonState, bool> CommonModel);

        /// <summary>
        /// 离线数据的任务数改变
        /// </summary>
        void ChangeTaskCount(int count);
    }
}
