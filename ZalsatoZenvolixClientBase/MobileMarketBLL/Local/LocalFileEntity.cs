/*
 * Defines the categories a file imported into the client can have and the record kept for each
 * such file. It also adds a size formatter and a builder that turns a downloaded music, reading or
 * animation item into such a record.
 */
using System;
using System.IO;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 本机文件的类别
    /// </summary>
    public enum FileResourceType
    {
        /// <summary>其他</summary>
        其他 = -1,
        /// <summary>音乐</summary>
        音乐 = 1,
        /// <summary>视频</summary>
        视频 = 2,
        /// <summary>图书</summary>
        图书 = 3,
        /// <summary>应用</summary>
        应用 = 4
    }

    /// <summary>
    /// 导入到客户端的本机文件
    /// </summary>
    public class LocalFileEntity
    {
        /// <summary>编号</summary>
        public string ID { get; set; }
        /// <summary>文件名</summary>
        public string Name { get; set; }
        /// <summary>完整路径</summary>
        public string FullName { get; set; }
        /// <summary>大小（字节）</summary>
        public long Length { get; set; }
        /// <summary>类别，FileResourceType 的值</summary>
        public int FileResourceType { get; set; }
        /// <summary>导入时间</summary>
        public DateTime InstallTime { get; set; }
        /// <summary>应用的包名</summary>
        public string PackageName { get; set; }
        /// <summary>应用的版本</summary>
        public string Version { get; set; }
        /// <summary>应用的图标</summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// 以 MB 表示的大小，如 "1.50MB"
        /// </summary>
        public string GetMBSize()
        {
            // Converts bytes to megabytes with two decimals; e.g. 1572864 bytes gives "1.50MB".
            // The decimal separator follows the current culture.
            return (this.Length / 1024.0 / 1024.0).ToString("f2") + "MB";
        }

        /// <summary>
        /// 下载到本机的数字内容作为本机文件
        /// </summary>
        public static LocalFileEntity FromDigital(IDigitalEntity entity, MobileMarketBLL.FileResourceType type)
        {
            // The ID reuses the download key. Length is 0 when the downloaded file is missing, and
            // package name, version and icon stay unset.
            return new LocalFileEntity
            {
                ID = entity.DownloadKey,
                Name = entity.FileName,
                FullName = entity.LocalFullPath,
                Length = File.Exists(entity.LocalFullPath) ? new FileInfo(entity.LocalFullPath).Length : 0,
                FileResourceType = (int)type,
                InstallTime = DateTime.Now
            };
        }
    }
}
