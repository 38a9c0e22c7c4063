using System;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机上的安装任务
    /// </summary>
    public partial interface IMobileModel
    {
        /// <summary>
        /// 安装到手机的资源
        /// </summary>
        TaskManagerModel<IResourceModel, ResourceEntity> ResourceManagerModel { get; }

        /// <summary>
        /// 已完成的任务
        /// </summary>
        ManagerModel<IDisposable> CompletedManagerModel { get; }
    }
}
