using Zalsato.Android;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 读取手机的基本信息：手机名、电量、存储空间和运行内存
    /// </summary>
    public class MobileBaseinfoModel : MMMobileAsynModel<bool>
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        public MobileBaseinfoModel(MMMobileModel mobileModel)
            : base(mobileModel)
        {
            this.StorageEntityModel = new StorageEntityModel(mobileModel);
        }

        /// <summary>
        /// 读取存储空间
        /// </summary>
        public StorageEntityModel StorageEntityModel { get; private set; }

        protected override bool Execute()
        {
            AndroidDeviceInfo info = this.MobileModel.AndroidDevice.GetDeviceInfo();
            this.MobileModel.MobileName = info.Model;
            this.MobileModel.MobileDeviceInfo.SetBatteryinfo(info.Battery);
            this.StorageEntityModel.ZalsatoExecute();
            this.MobileModel.MemoryCleanInfoModel.ZalsatoExecute();
            return true;
        }
    }

    /// <summary>
    /// 读取手机的存储空间，存入设备信息
    /// </summary>
    public class StorageEntityModel : MMMobileAsynModel<StorageEntity>
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        public StorageEntityModel(MMMobileModel mobileModel)
            : base(mobileModel)
        {
        }

        protected override StorageEntity Execute()
        {
            StorageEntity storage = StorageEntity.FromDeviceInfo(this.MobileModel.AndroidDevice.GetDeviceInfo());
            this.MobileModel.MobileDeviceInfo.SetStorageEntity(storage);
            return storage;
        }
    }

    /// <summary>
    /// 读取手机上的短信数
    /// </summary>
    public class SMSInitModel : MMMobileAsynModel<bool>
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        public SMSInitModel(MMMobileModel mobileModel)
            : base(mobileModel)
        {
        }

        /// <summary>
        /// 短信数
        /// </summary>
        public int SMSCount { get; private set; }

        protected override bool Execute()
        {
            this.SMSCount = CountRows(this.Shell("content query --uri content://sms"));
            return true;
        }

        /// <summary>
        /// content query 输出的行数（每行以 "Row:" 开头）
        /// </summary>
        internal static int CountRows(string output)
        {
            int rows = 0;
            foreach (string line in output.Split('\n'))
            {
                if (line.StartsWith("Row:", System.StringComparison.Ordinal))
                {
                    rows++;
                }
            }
            return rows;
        }
    }

    /// <summary>
    /// 读取手机上的联系人数
    /// </summary>
    public class ContactInitModel : MMMobileAsynModel<bool>
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        public ContactInitModel(MMMobileModel mobileModel)
            : base(mobileModel)
        {
        }

        /// <summary>
        /// 联系人数
        /// </summary>
        public int ContactCount { get; private set; }

        protected override bool Execute()
        {
            this.ContactCount = SMSInitModel.CountRows(this.Shell("content query --uri content://com.android.contacts/contacts"));
            return true;
        }
    }
}
