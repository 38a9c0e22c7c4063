/*
 * Gives the application model one offline-data upload manager, created with the model and returned
 * on each read, plus a flag that skips the folder prompt when exporting an offline package.
 */
using Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 离线数据的上传与离线包的导出
    /// </summary>
    public partial class MMApplicationModel
    {
        private readonly OfflineDataUploadManageModel _offlineDataUploadModel = new OfflineDataUploadManageModel();

        /// <summary>
        /// 上传离线数据的任务
        /// </summary>
        public OfflineDataUploadManageModel OfflineDataUploadModel
        {
            get { return _offlineDataUploadModel; }
        }

        /// <summary>
        /// 导出离线包时不再询问目录，直接导出到上次的目录
        /// </summary>
        public bool notShowSettingPath { get; set; }
    }
}
