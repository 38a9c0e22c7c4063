/*
 * Holds a phone's storage sizes in whole megabytes, converted from the byte counts in
 * AndroidDeviceInfo; card 1 copies the card totals and card 2 stays at zero.
 */
using Zalsato.Android;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 手机的存储空间（MB）：手机内存，SD卡合计，SD卡1与SD卡2；m为总量，a为可用
    /// </summary>
    public class StorageEntity
    {
        /// <summary>手机内存总量</summary>
        public int mSize { get; set; }
        /// <summary>手机内存可用</summary>
        public int aSize { get; set; }
        /// <summary>SD卡总量（两张卡合计）</summary>
        public int mSDSize { get; set; }
        /// <summary>SD卡可用（两张卡合计）</summary>
        public int aSDSize { get; set; }
        /// <summary>SD卡1总量</summary>
        public int mSD1Size { get; set; }
        /// <summary>SD卡1可用</summary>
        public int aSD1Size { get; set; }
        /// <summary>SD卡2总量</summary>
        public int mSD2Size { get; set; }
        /// <summary>SD卡2可用</summary>
        public int aSD2Size { get; set; }

        /// <summary>
        /// 由手机报告的空间（字节）换算；手机只报告一张SD卡
        /// </summary>
        public static StorageEntity FromDeviceInfo(AndroidDeviceInfo info)
        {
            // Integer division truncates: 8589934592 bytes give 8192 MB, and 1572863 bytes give 1.
            const long MB = 1024 * 1024;
            return new StorageEntity
            {
                mSize = (int)(info.MemoryTotal / MB),
                aSize = (int)(info.MemoryFree / MB),
                mSDSize = (int)(info.SDTotal / MB),
                aSDSize = (int)(info.SDFree / MB),
                mSD1Size = (int)(info.SDTotal / MB),
                aSD1Size = (int)(info.SDFree / MB)
            };
        }
    }
}
