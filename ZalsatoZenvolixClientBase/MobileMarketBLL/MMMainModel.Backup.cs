/*
 * Exposes the current phone and the CaiyunResourceHistoryModel singleton through MMMainModel.
 */
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 当前手机与彩云客户端的安装
    /// </summary>
    public partial class MMMainModel
    {
        /// <summary>
        /// 当前手机，没有时为null
        /// </summary>
        public MMMobileModel CurrentMobileModel
        {
            // The as-cast yields null both when no phone is current and when the current phone is
            // not an MMMobileModel.
            get { return ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel as MMMobileModel; }
        }

        /// <summary>
        /// 安装彩云客户端的请求
        /// </summary>
        public CaiyunResourceHistoryModel CaiyunInstallModel
        {
            get { return CaiyunResourceHistoryModel.Instance; }
        }
    }
}
