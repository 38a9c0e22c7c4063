/*
 * Holds the downloadable digital content items (music, reading, anime) and presents them to the
 * downloader through the explicit IDownloadEntity and IDigitalEntity members. Each subclass sets a
 * type code and a folder, and anime also replaces the local file name with ResourceID + ".apk".
 * The derived and interface members are marked XmlIgnore, so only the plain data properties are
 * serialized. VideoEntity stands apart and holds only a file name.
 */
using System;
using System.Xml.Serialization;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent
{
    /// <summary>
    /// 数字内容的公共信息：商城页面给出编号、文件名、下载地址与下载编号
    /// </summary>
    public abstract class DigitalEntityBase : IDigitalEntity
    {
        /// <summary>
        /// Null means not given; the getter then falls back to ResourceID.
        /// </summary>
        private string _digitalId;

        /// <summary>内容在商城中的编号</summary>
        public string ResourceID { get; set; }

        /// <summary>内容在计费服务中的编号，未给出时同 ResourceID</summary>
        public string DigitalID
        {
            // Example: with ResourceID "R1" and DigitalID never set, this gives "R1"; setting it
            // back to null restores the fallback.
            get { return _digitalId ?? this.ResourceID; }
            set { _digitalId = value; }
        }

        /// <summary>这次下载在商城中的编号</summary>
        public string DownID { get; set; }

        /// <summary>文件名</summary>
        public string FileName { get; set; }

        /// <summary>下载地址</summary>
        public string FilePath { get; set; }

        /// <summary>下载后在本机的完整路径</summary>
        public string LocalFullPath { get; set; }

        /// <summary>下载时间</summary>
        public DateTime DownTime { get; set; }

        /// <summary>文件大小（字节）</summary>
        public double Size { get; set; }

        /// <summary>内容类别："1" 音乐，"2" 阅读，"3" 动漫</summary>
        [XmlIgnore]
        public abstract string DigitalType { get; }

        /// <summary>保存在程序数据目录下的哪个目录</summary>
        protected abstract string Folder { get; }

        [XmlIgnore]
        string IDigitalEntity.DigitalDownID
        {
            get { return this.DownID; }
        }

        [XmlIgnore]
        string IDownloadEntity.DownloadKey
        {
            // Example: music with ResourceID "R1" gives "digital1:R1"; the type code keeps the
            // same ResourceID in different categories apart.
            get { return "digital" + this.DigitalType + ":" + this.ResourceID; }
        }

        [XmlIgnore]
        string IDownloadEntity.DownloadUrl
        {
            get { return this.FilePath; }
        }

        [XmlIgnore]
        string IDownloadEntity.DownloadFolder
        {
            get { return this.Folder; }
        }

        [XmlIgnore]
        string IDownloadEntity.DownloadFileName
        {
            // Goes through the virtual LocalFileName, so a subclass can change the saved name
            // without changing FileName.
            get { return this.LocalFileName; }
        }

        /// <summary>
        /// 下载到本机的文件名（默认为 FileName）
        /// </summary>
        protected virtual string LocalFileName
        {
            get { return this.FileName; }
        }
    }

    /// <summary>
    /// 音乐，下载到 MP3 目录
    /// </summary>
    public class MusicEntity : DigitalEntityBase
    {
        public override string DigitalType
        {
            get { return "1"; }
        }

        protected override string Folder
        {
            get { return "MP3"; }
        }
    }

    /// <summary>
    /// 阅读，下载到 READ 目录
    /// </summary>
    public class ReadEntity : DigitalEntityBase
    {
        public override string DigitalType
        {
            get { return "2"; }
        }

        protected override string Folder
        {
            get { return "READ"; }
        }
    }

    /// <summary>
    /// 动漫：一个应用，下载到 ANIME 目录，以编号为文件名
    /// </summary>
    public class AnimeEntity : DigitalEntityBase
    {
        /// <summary>图片</summary>
        public string ImagePath { get; set; }

        /// <summary>应用的包名</summary>
        public string PackageName { get; set; }

        /// <summary>版本</summary>
        public string Version { get; set; }

        public override string DigitalType
        {
            get { return "3"; }
        }

        protected override string Folder
        {
            get { return "ANIME"; }
        }

        protected override string LocalFileName
        {
            // Example: ResourceID "A7" is saved as "A7.apk", whatever FileName says.
            get { return this.ResourceID + ".apk"; }
        }
    }

    /// <summary>
    /// 视频（不能下载，任务列表中只显示名称）
    /// </summary>
    public class VideoEntity
    {
        /// <summary>文件名</summary>
        public string FileName { get; set; }
    }
}
