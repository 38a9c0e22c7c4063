using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel
{
    /// <summary>
    /// 连接窗体中的一页：按连接状态显示或隐藏自己
    /// </summary>
    public interface IConnPage
    {
        /// <summary>
        /// 页的标题
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// 按状态设置显示的文字，并显示或隐藏本页
        /// </summary>
        void SetInfo(MobileConnState state);

        /// <summary>
        /// 恢复初始的显示
        /// </summary>
        void Init();
    }
}
