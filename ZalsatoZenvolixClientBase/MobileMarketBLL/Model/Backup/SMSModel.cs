/*
 * Backs up SMS by serializing the phone's message list to an XML file, and restores by
 * deserializing that list and passing it to PhoneData.AddSms. In both directions SuccessCount is
 * the number of messages in the list, and SMSCount only exposes it.
 */
using System;
using System.Collections.Generic;
using Zalsato.Android;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup
{
    /// <summary>
    /// 短信的备份与还原；还原只加入手机上还没有的短信
    /// </summary>
    public class SMSModel : BackupReduceItemModel
    {
        /// <summary>
        /// 短信
        /// </summary>
        public SMSModel()
            : base(CaiyunFileType.SMS)
        {
        }

        /// <summary>
        /// 最近一次备份或还原的短信数
        /// </summary>
        public int SMSCount
        {
            get { return this.SuccessCount; }
        }

        protected override void WriteBackup(MMMobileModel mobileModel, string file, Action<int> progress)
        {
            List<AndroidSms> messages = mobileModel.PhoneData.GetSms();
            XmlFileStore.Save(file, messages);
            this.SuccessCount = messages.Count;
        }

        protected override void ReadBackup(MMMobileModel mobileModel, string file, Action<int> progress)
        {
            List<AndroidSms> messages = XmlFileStore.Load<List<AndroidSms>>(file);
            mobileModel.PhoneData.AddSms(messages);
            // Counts every message read from the file, not the number AddSms actually added.
            this.SuccessCount = messages.Count;
        }
    }
}
