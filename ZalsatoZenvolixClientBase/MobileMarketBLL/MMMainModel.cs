using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 市场客户端的主模型
    /// </summary>
    public partial class MMMainModel : BaseMainModel
    {
        private static readonly MMMainModel _instance = new MMMainModel();

        private MMMainModel()
        {
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static MMMainModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 开始监视数据线连接的手机，然后同基类
        /// </summary>
        public override void Init()
        {
            ZenvolixGlobalModel.Instance.DeviceInfoMonitorModel.Init();
            base.Init();
        }
    }
}
