/*
 * Passes the shared UpgradeModel through the global model. Each read returns
 * UpgradeModel.Instance, and nothing is stored here.
 */
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 客户端升级
    /// </summary>
    public partial class ZenvolixGlobalModel
    {
        /// <summary>
        /// 客户端升级
        /// </summary>
        public UpgradeModel UpgradeModel
        {
            get { return UpgradeModel.Instance; }
        }
    }
}
