using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 读取手机通讯录中的联系人数
    /// </summary>
    public class ContactInitModel : ZalsatoExecuteAsynModel<bool>
    {
        private readonly MMMobileModel _mobileModel;

        /// <summary>
        /// 这部手机的通讯录
        /// </summary>
        public ContactInitModel(MMMobileModel mobileModel)
        {
            _mobileModel = mobileModel;
        }

        /// <summary>
        /// 最近一次读到的联系人数
        /// </summary>
        public int ContactCount { get; private set; }

        protected override bool Execute()
        {
            this.ContactCount = new ZenvolixAddrBookModel(_mobileModel).GetContacts().Count;
            return true;
        }
    }
}
