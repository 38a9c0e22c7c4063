namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 手机内容备份到哪里
    /// </summary>
    public enum BackupType
    {
        /// <summary>
        /// 备份到彩云
        /// </summary>
        Normal,

        /// <summary>
        /// 备份到本机（一键搬家：程序数据目录下的 Backuptemp）
        /// </summary>
        Local
    }
}
