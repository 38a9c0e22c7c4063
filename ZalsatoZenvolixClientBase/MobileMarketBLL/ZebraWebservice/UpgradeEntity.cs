namespace Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice
{
    /// <summary>
    /// 手机上应用的新版本（市场的资源）
    /// </summary>
    public class UpgradeEntity
    {
        /// <summary>包名</summary>
        public string PackageName { get; set; }
        /// <summary>资源ID</summary>
        public string ResourceId { get; set; }
        /// <summary>新版本名</summary>
        public string Version { get; set; }
        /// <summary>新版本号</summary>
        public int VersionCode { get; set; }
        /// <summary>大小（字节）</summary>
        public long Size { get; set; }
    }
}
