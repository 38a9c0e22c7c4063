using Zalsato.Android;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 手机的存储卡
    /// </summary>
    public class StorageEntity
    {
        /// <summary>
        /// 存储卡容量（GB），没有存储卡时为0
        /// </summary>
        public double aSDSize { get; set; }

        /// <summary>
        /// 由手机报告的信息得出
        /// </summary>
        public static StorageEntity FromDevice(AndroidDeviceInfo info)
        {
            return new StorageEntity { aSDSize = info.SDTotal / (1024.0 * 1024.0 * 1024.0) };
        }
    }
}
