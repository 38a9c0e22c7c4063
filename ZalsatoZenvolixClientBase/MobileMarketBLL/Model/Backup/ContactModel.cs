/*
 * Backs up and restores contacts through the base item's WriteBackup and ReadBackup hooks, leaving
 * the file format to ZenvolixAddrBookModel. SuccessCount is set from the size of the collection
 * that SaveToFile or AddFromFile returns, and ContactCount only exposes it.
 */
using System;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup
{
    /// <summary>
    /// 联系人的备份与还原；还原只加入通讯录中还没有的联系人
    /// </summary>
    public class ContactModel : BackupReduceItemModel
    {
        /// <summary>
        /// 联系人
        /// </summary>
        public ContactModel()
            : base(CaiyunFileType.Contact)
        {
        }

        /// <summary>
        /// 最近一次备份或还原的联系人数
        /// </summary>
        public int ContactCount
        {
            get { return this.SuccessCount; }
        }

        protected override void WriteBackup(MMMobileModel mobileModel, string file, Action<int> progress)
        {
            this.SuccessCount = new ZenvolixAddrBookModel(mobileModel).SaveToFile(file).Count;
        }

        protected override void ReadBackup(MMMobileModel mobileModel, string file, Action<int> progress)
        {
            // Counts what AddFromFile returns, not the number of contacts in the file.
            this.SuccessCount = new ZenvolixAddrBookModel(mobileModel).AddFromFile(file).Count;
        }
    }
}
