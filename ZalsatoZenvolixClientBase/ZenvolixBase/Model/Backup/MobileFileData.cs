namespace Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup
{
    /// <summary>
    /// 手机上的一个文件
    /// </summary>
    public class MobileFileData
    {
        /// <summary>
        /// 手机上的路径，如 /sdcard/Music/a.mp3
        /// </summary>
        public string path { get; set; }

        /// <summary>
        /// 大小（字节）
        /// </summary>
        public long size { get; set; }
    }
}
