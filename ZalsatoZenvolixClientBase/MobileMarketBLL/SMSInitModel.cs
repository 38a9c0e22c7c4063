using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 数一部手机上的某种内容（短信、联系人）
    /// </summary>
    public abstract class MobileCountModel : ZalsatoExecuteAsynModel<bool>
    {
        /// <summary>
        /// 数这部手机
        /// </summary>
        protected MobileCountModel(MMMobileModel mobileModel)
        {
            this.MobileModel = mobileModel;
        }

        /// <summary>
        /// 数的手机
        /// </summary>
        protected MMMobileModel MobileModel { get; private set; }

        /// <summary>
        /// 最近一次数得的个数
        /// </summary>
        protected int Count { get; private set; }

        /// <summary>
        /// 向手机数
        /// </summary>
        protected abstract int ReadCount();

        protected override bool Execute()
        {
            this.Count = this.ReadCount();
            return true;
        }
    }

    /// <summary>
    /// 读取手机上的短信数
    /// </summary>
    public class SMSInitModel : MobileCountModel
    {
        /// <summary>
        /// 这部手机的短信
        /// </summary>
        public SMSInitModel(MMMobileModel mobileModel)
            : base(mobileModel)
        {
        }

        /// <summary>
        /// 最近一次读到的短信数
        /// </summary>
        public int SMSCount
        {
            get { return this.Count; }
        }

        protected override int ReadCount()
        {
            return this.MobileModel.PhoneData.GetSms().Count;
        }
    }
}
