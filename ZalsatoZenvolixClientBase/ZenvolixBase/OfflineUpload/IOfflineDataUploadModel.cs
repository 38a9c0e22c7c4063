using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload
{
    /// <summary>
    /// 上传离线数据的任务，在任务列表中显示
    /// </summary>
    public interface IOfflineDataUploadModel : IZalsatoExtensionsAsynModel<CommonState, bool>
    {
    }
}
