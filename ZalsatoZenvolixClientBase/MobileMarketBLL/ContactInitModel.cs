using Zalsato.Zenvolix.Client.ZenvolixBase.Model;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 读取手机通讯录中的联系人数
    /// </summary>
    public class ContactInitModel : MobileCountModel
    {
        /// <summary>
        /// 这部手机的通讯录
        /// </summary>
        public ContactInitModel(MMMobileModel mobileModel)
            : base(mobileModel)
        {
        }

        /// <summary>
        /// 最近一次读到的联系人数
        /// </summary>
        public int ContactCount
        {
            get { return this.Count; }
        }

        protected override int ReadCount()
        {
            return new ZenvolixAddrBookModel(this.MobileModel).GetContacts().Count;
        }
    }
}
