/*
 * Copies a phone's contacts to and from an XML backup file through the model's PhoneData. Every
 * call therefore throws CommonException when the device provides no personal data.
 */
using System.Collections.Generic;
using Zalsato.Android;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.ZenvolixBase.Model
{
    /// <summary>
    /// 手机通讯录：读出联系人、存为备份文件、把备份文件中的联系人加入手机
    /// </summary>
    public class ZenvolixAddrBookModel
    {
        private readonly MobileModel _mobileModel;

        /// <summary>
        /// 这部手机的通讯录
        /// </summary>
        public ZenvolixAddrBookModel(MobileModel mobileModel)
        {
            _mobileModel = mobileModel;
        }

        /// <summary>
        /// 手机上的联系人
        /// </summary>
        public List<AndroidContact> GetContacts()
        {
            return _mobileModel.PhoneData.GetContacts();
        }

        /// <summary>
        /// 把备份文件中手机还没有的联系人加入手机，返回备份文件中的联系人
        /// </summary>
        public List<AndroidContact> AddFromFile(string file)
        {
            // A null result from Load is treated as an empty list. AddContacts then still runs,
            // with no contacts, and the empty list is returned.
            List<AndroidContact> contacts = XmlFileStore.Load<List<AndroidContact>>(file) ?? new List<AndroidContact>();
            _mobileModel.PhoneData.AddContacts(contacts);
            return contacts;
        }

        /// <summary>
        /// 把手机上的联系人存为备份文件，返回存下的联系人
        /// </summary>
        public List<AndroidContact> SaveToFile(string file)
        {
            List<AndroidContact> contacts = this.GetContacts();
            // The contacts are read from the phone before the file is written, so a failed read
            // leaves the existing file untouched.
            XmlFileStore.Save(file, contacts);
            return contacts;
        }
    }
}
