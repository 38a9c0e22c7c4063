using Zalsato.Android;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 市场客户端的手机模型
    /// </summary>
    public class MMMobileModel : MobileModel
    {
        public MMMobileModel(IAndroidDevice androidDevice)
            : base(androidDevice)
        {
        }
    }
}
