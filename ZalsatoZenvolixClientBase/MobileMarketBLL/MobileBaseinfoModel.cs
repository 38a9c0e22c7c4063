/*
 * Reads a phone's basic state. MobileBaseinfoModel stores the model name and battery from the
 * device info, then runs the storage reader and the phone's memory reader in turn.
 * StorageEntityModel can also run alone, and it stores what it reads on the phone's device info.
 * ContentCountModel counts the rows that an Android content query prints for one URI, and its two
 * subclasses expose that count for SMS and for contacts.
 */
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
            // Exposed as a property so callers can reach the same storage reader that Execute runs
            // and read what it last produced.
            this.StorageEntityModel = new StorageEntityModel(mobileModel);
        }

        /// <summary>
        /// 读取存储空间
        /// </summary>
        public StorageEntityModel StorageEntityModel { get; private set; }

        protected override bool Execute()
        {
            // The storage reader calls GetDeviceInfo again, so one run queries the device twice.
            AndroidDeviceInfo info = this.MobileModel.AndroidDevice.GetDeviceInfo();
            this.MobileModel.MobileName = info.Model;
            this.MobileModel.MobileDeviceInfo.SetBatteryinfo(info.Battery);
            // The name and battery are already stored on the phone model before these two readers
            // run.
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
            // The result is stored on the device info before it is returned, so other users of
            // MobileDeviceInfo see the same storage figures.
            StorageEntity storage = StorageEntity.FromDeviceInfo(this.MobileModel.AndroidDevice.GetDeviceInfo());
            this.MobileModel.MobileDeviceInfo.SetStorageEntity(storage);
            return storage;
        }
    }

    /// <summary>
    /// 数手机上一种内容（content query 的行数）
    /// </summary>
    public abstract class ContentCountModel : MMMobileAsynModel<bool>
    {
        private readonly string _uri;

        /// <summary>
        /// 以手机和内容的地址创建
        /// </summary>
        protected ContentCountModel(MMMobileModel mobileModel, string uri)
            : base(mobileModel)
        {
            _uri = uri;
        }

        /// <summary>
        /// 内容的条数
        /// </summary>
        protected int Count { get; private set; }

        protected override bool Execute()
        {
            int rows = 0;
            // content query prints each result row on a line that begins with Row:. Output with
            // three such lines gives 3, and output with no Row: lines gives 0.
            foreach (string line in this.Shell("content query --uri " + _uri).Split('\n'))
            {
                if (line.StartsWith("Row:", System.StringComparison.Ordinal))
                {
                    rows++;
                }
            }
            // Count is replaced only after the whole output has been scanned.
            this.Count = rows;
            return true;
        }
    }

    /// <summary>
    /// 读取手机上的短信数
    /// </summary>
    public class SMSInitModel : ContentCountModel
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        public SMSInitModel(MMMobileModel mobileModel)
            : base(mobileModel, "content://sms")
        {
        }

        /// <summary>
        /// 短信数
        /// </summary>
        public int SMSCount
        {
            get { return this.Count; }
        }
    }

    /// <summary>
    /// 读取手机上的联系人数
    /// </summary>
    public class ContactInitModel : ContentCountModel
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        public ContactInitModel(MMMobileModel mobileModel)
            : base(mobileModel, "content://com.android.contacts/contacts")
        {
        }

        /// <summary>
        /// 联系人数
        /// </summary>
        public int ContactCount
        {
            get { return this.Count; }
        }
    }
}
