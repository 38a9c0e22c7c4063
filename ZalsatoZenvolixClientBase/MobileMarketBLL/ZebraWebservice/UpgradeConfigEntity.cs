namespace Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice
{
    /// <summary>
    /// 客户端的新版本
    /// </summary>
    public class UpgradeConfigEntity
    {
        /// <summary>版本</summary>
        public string Version { get; set; }
        /// <summary>新特性</summary>
        public string Description { get; set; }
        /// <summary>提示频率："-1" 只提示一次</summary>
        public string Frequency { get; set; }
        /// <summary>升级包的下载地址</summary>
        public string DownloadUrl { get; set; }
        /// <summary>本机是否已提示过这个版本</summary>
        public bool IsPerformOver { get; set; }
    }
}
