namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Entity
{
    /// <summary>
    /// 手机运行内存的情况
    /// </summary>
    public class MemoryCleanInfo
    {
        /// <summary>
        /// 可用运行内存（字节）
        /// </summary>
        public long availaber_memory { get; set; }

        /// <summary>
        /// 运行中的应用数
        /// </summary>
        public double running_app_number { get; set; }
    }
}
