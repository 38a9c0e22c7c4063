/*
 * Keeps the list of local files the user imported, stored through StoredManagerModel in
 * LocalFile.xml and keyed by ID. AddFile turns a path into a record: it picks the category from
 * the extension table, reads package name and version for APKs, and gives the record the next free
 * numeric ID. No file-deletion function is passed, so removing an entry leaves the file on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Zalsato.Android;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 导入到客户端的本机文件（Config\LocalFile.xml）；移除只移出列表，不删除文件
    /// </summary>
    public class LocalFileManagerModel : StoredManagerModel<LocalFileEntity>
    {
        /// <summary>
        /// Case-insensitive, so ".MP3" maps like ".mp3"; any extension not listed, or none at all,
        /// becomes 其他.
        /// </summary>
        private static readonly Dictionary<string, FileResourceType> Types = new Dictionary<string, FileResourceType>(StringComparer.OrdinalIgnoreCase)
        {
            { ".mp3", FileResourceType.音乐 }, { ".wma", FileResourceType.音乐 }, { ".wav", FileResourceType.音乐 }, { ".aac", FileResourceType.音乐 }, { ".m4a", FileResourceType.音乐 }, { ".ogg", FileResourceType.音乐 },
            { ".mp4", FileResourceType.视频 }, { ".3gp", FileResourceType.视频 }, { ".avi", FileResourceType.视频 }, { ".rmvb", FileResourceType.视频 }, { ".mkv", FileResourceType.视频 }, { ".wmv", FileResourceType.视频 },
            { ".txt", FileResourceType.图书 }, { ".epub", FileResourceType.图书 }, { ".pdf", FileResourceType.图书 }, { ".umd", FileResourceType.图书 },
            { ".apk", FileResourceType.应用 }
        };

        private LocalFileManagerModel()
            : base("LocalFile.xml", item => item.ID, null)
        {
            this.SearchModel = new LocalSearchModel<LocalFileEntity>(this, item => item.Name);
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static LocalFileManagerModel Instance { get; } = new LocalFileManagerModel();

        /// <summary>
        /// 按文件名搜索
        /// </summary>
        public LocalSearchModel<LocalFileEntity> SearchModel { get; private set; }

        /// <summary>
        /// 导入一个文件：类别由扩展名决定，应用读出包名与版本；已导入的文件不再导入
        /// </summary>
        public LocalFileEntity AddFile(string path)
        {
            FileInfo file = new FileInfo(path);
            // Duplicates are found by full path, ignoring case. The existing record is returned as
            // is, not refreshed with the current size.
            LocalFileEntity entity = this.Find(item => string.Equals(item.FullName, file.FullName, StringComparison.OrdinalIgnoreCase));
            if (entity != null)
            {
                return entity;
            }
            FileResourceType type;
            entity = new LocalFileEntity
            {
                ID = this.NextId(),
                Name = file.Name,
                FullName = file.FullName,
                Length = file.Length,
                FileResourceType = (int)(Types.TryGetValue(file.Extension, out type) ? type : FileResourceType.其他),
                InstallTime = DateTime.Now
            };
            if (entity.FileResourceType == (int)FileResourceType.应用)
            {
                // A package that can't be parsed is still imported, without name or version. Other
                // exception types pass out, and nothing is added.
                try
                {
                    AndroidPackageInfo package = ApkFile.Read(path);
                    entity.PackageName = package.PackageName;
                    entity.Version = package.VersionName;
                }
                catch (InvalidDataException)
                {
                    // 读不出包的文件仍可导入，安装时手机会拒绝它
                }
            }
            this.AddItem(entity);
            return entity;
        }

        private string NextId()
        {
            // The next ID is one above the largest numeric ID, and non-numeric IDs are ignored.
            // E.g. IDs "1", "3" and "x" give "4"; an empty list gives "1".
            int max = 0;
            foreach (LocalFileEntity item in this.GetAllItem())
            {
                int id;
                if (int.TryParse(item.ID, out id) && id > max)
                {
                    max = id;
                }
            }
            return (max + 1).ToString();
        }
    }
}
