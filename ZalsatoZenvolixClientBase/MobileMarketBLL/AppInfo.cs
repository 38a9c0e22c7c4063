namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 手机上的应用
    /// </summary>
    public class AppInfo
    {
        /// <summary>包名</summary>
        public string packageName { get; set; }
        /// <summary>应用名</summary>
        public string appName { get; set; }
        /// <summary>版本名</summary>
        public string versionName { get; set; }
        /// <summary>版本号</summary>
        public int versionCode { get; set; }
        /// <summary>大小（MB）</summary>
        public string size { get; set; }
        /// <summary>是否安装在SD卡</summary>
        public bool isInstalledSD { get; set; }
        /// <summary>图标文件路径（已知时）</summary>
        public string ICOPath { get; set; }
        /// <summary>市场上的新版本，没有新版本或已忽略时为null</summary>
        public ZebraWebservice.UpgradeEntity UpgradeEntity { get; set; }
    }
}
