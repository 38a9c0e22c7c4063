using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    public partial class MMMainModel
    {
        /// <summary>
        /// 当前手机，没有手机时为null
        /// </summary>
        public MMMobileModel CurrentMobileModel
        {
            get { return ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel as MMMobileModel; }
        }
    }
}
