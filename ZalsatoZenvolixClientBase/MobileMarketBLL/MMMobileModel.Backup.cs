using System;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 手机的短信、联系人、文件，彩云，与备份方式
    /// </summary>
    public partial class MMMobileModel
    {
        private readonly object _partLock = new object();
        private SMSInitModel _smsInitModel;
        private ContactInitModel _contactInitModel;
        private ScanFileModel _scanFileModel;
        private MobileCaiyunModel _mobileCaiyunModel;

        /// <summary>
        /// 设备信息
        /// </summary>
        public override MobileDeviceInfo MobileDeviceInfo
        {
            get { return this.MMMobileDeviceInfo; }
        }

        /// <summary>
        /// 手机名称（型号）
        /// </summary>
        public string MobileName
        {
            get { return this.MMMobileDeviceInfo.Model; }
        }

        /// <summary>
        /// 手机名称改变（读到设备信息时）
        /// </summary>
        public event EventHandler<CommonEventArgs<string>> ChangeMobileName;

        /// <summary>
        /// 备份方式：备份还原之前设置
        /// </summary>
        public BackupType BackupType { get; set; }

        /// <summary>
        /// 读取短信数
        /// </summary>
        public SMSInitModel SMSInitModel
        {
            get { return this.Part(ref _smsInitModel, () => new SMSInitModel(this)); }
        }

        /// <summary>
        /// 读取联系人数
        /// </summary>
        public ContactInitModel ContactInitModel
        {
            get { return this.Part(ref _contactInitModel, () => new ContactInitModel(this)); }
        }

        /// <summary>
        /// 扫描存储卡上的文件
        /// </summary>
        public ScanFileModel ScanFileModel
        {
            get { return this.Part(ref _scanFileModel, () => new ScanFileModel(this)); }
        }

        /// <summary>
        /// 这部手机的彩云：登录、备份列表
        /// </summary>
        public MobileCaiyunModel MobileCaiyunModel
        {
            get { return this.Part(ref _mobileCaiyunModel, () => new MobileCaiyunModel(this)); }
        }

        /// <summary>
        /// 读到设备信息后：报告手机名称，读取短信数、联系人数和文件（书籍另由 ScanFileModelOld 读取）
        /// </summary>
        internal void LoadPhoneData()
        {
            EventHandler<CommonEventArgs<string>> handler = this.ChangeMobileName;
            if (handler != null)
            {
                handler(this, new CommonEventArgs<string>(this.MobileName));
            }
            this.SMSInitModel.ZalsatoExecute();
            this.ContactInitModel.ZalsatoExecute();
            this.ScanFileModel.ZalsatoExecute();
            this.ScanFileModel.ScanFileModelOld.ZalsatoExecute();
        }

        private T Part<T>(ref T field, Func<T> create) where T : class
        {
            lock (_partLock)
            {
                return field ?? (field = create());
            }
        }
    }
}
