namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 可以下载到本机的资源（应用、主题、音乐、阅读、动漫）
    /// </summary>
    public interface IDownloadEntity
    {
        /// <summary>
        /// 资源的键：类别与编号，同一资源的下载以此认定
        /// </summary>
        string DownloadKey { get; }

        /// <summary>
        /// 下载地址
        /// </summary>
        string DownloadUrl { get; }

        /// <summary>
        /// 保存在程序数据目录下的哪个目录
        /// </summary>
        string DownloadFolder { get; }

        /// <summary>
        /// 保存的文件名
        /// </summary>
        string DownloadFileName { get; }

        /// <summary>
        /// 下载后在本机的完整路径，未下载时为空
        /// </summary>
        string LocalFullPath { get; set; }
    }

    /// <summary>
    /// 数字内容（音乐、阅读、动漫）
    /// </summary>
    public interface IDigitalEntity : IDownloadEntity
    {
        /// <summary>
        /// 内容在商城中的编号
        /// </summary>
        string ResourceID { get; }

        /// <summary>
        /// 内容在计费服务中的编号
        /// </summary>
        string DigitalID { get; }

        /// <summary>
        /// 这次下载在商城中的编号，下载结束时回报
        /// </summary>
        string DigitalDownID { get; }

        /// <summary>
        /// 文件名
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// 内容类别："1" 音乐，"2" 阅读，"3" 动漫
        /// </summary>
        string DigitalType { get; }
    }
}
