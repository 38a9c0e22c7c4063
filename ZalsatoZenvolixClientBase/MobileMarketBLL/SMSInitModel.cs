using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 读取手机上的短信数
    /// </summary>
    public class SMSInitModel : ZalsatoExecuteAsynModel<bool>
    {
        private readonly MMMobileModel _mobileModel;

        /// <summary>
        /// 这部手机的短信
        /// </summary>
        public SMSInitModel(MMMobileModel mobileModel)
        {
            _mobileModel = mobileModel;
        }

        /// <summary>
        /// 最近一次读到的短信数
        /// </summary>
        public int SMSCount { get; private set; }

        protected override bool Execute()
        {
            this.SMSCount = _mobileModel.PhoneData.GetSms().Count;
            return true;
        }
    }
}
