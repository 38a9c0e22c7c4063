/*
 * Backs up one kind of phone file into a zip and restores it from that zip. The subclasses differ
 * only in their CaiyunFileType and in the delegate that picks their list from the scan result.
 * WriteBackup pulls each file to a ".part" temp path next to the zip and adds it as an entry named
 * after its phone path. ReadBackup extracts each entry to the same kind of temp path and pushes it
 * back. An IOException on one file marks only that file as Error, while other exceptions end the
 * run. Each run replaces its item list and recomputes SuccessCount and FailureCount.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup
{
    /// <summary>
    /// 一类文件（图片、音乐、视频、书籍）的备份与还原：备份文件是一个 zip，各项以手机上的路径（去掉开头的 /）为名；
    /// 还原时把各文件放回手机上原来的路径。单个文件出错只记在它的结果中。
    /// </summary>
    public abstract class FileBackupReduceModel : BackupReduceItemModel
    {
        /// <summary>
        /// Chooses the list from the MobileFileSuffixs scan, e.g. ImageSuffixs for pictures.
        /// </summary>
        private readonly Func<MobileFileSuffixs, List<MobileFileData>> _selectFiles;
        /// <summary>
        /// Replaced as a whole at the end of each run; the getters hand out copies of the list, but
        /// the item objects are shared.
        /// </summary>
        private List<ReduceFileModel> _backupItems = new List<ReduceFileModel>();
        private List<ReduceFileModel> _reduceItems = new List<ReduceFileModel>();

        /// <summary>
        /// 这一类文件：selectFiles 从扫描结果中选出它们
        /// </summary>
        protected FileBackupReduceModel(CaiyunFileType fileType, Func<MobileFileSuffixs, List<MobileFileData>> selectFiles)
            : base(fileType)
        {
            _selectFiles = selectFiles;
        }

        protected override string Extension
        {
            get { return ".zip"; }
        }

        /// <summary>
        /// 最近一次备份的各文件及结果
        /// </summary>
        public List<ReduceFileModel> GetBackupModel()
        {
            return new List<ReduceFileModel>(_backupItems);
        }

        /// <summary>
        /// 最近一次还原的各文件及结果
        /// </summary>
        public List<ReduceFileModel> GetReduceModel()
        {
            return new List<ReduceFileModel>(_reduceItems);
        }

        private void Count(List<ReduceFileModel> items)
        {
            // Example: 5 items with 3 Success gives SuccessCount 3 and FailureCount 2.
            this.SuccessCount = items.FindAll(i => i.ModelState == CommonState.Success).Count;
            this.FailureCount = items.Count - this.SuccessCount;
        }

        protected override void WriteBackup(MMMobileModel mobileModel, string file, Action<int> progress)
        {
            List<MobileFileData> files = _selectFiles(MobileFileSuffixs.Scan(mobileModel));
            List<ReduceFileModel> items = new List<ReduceFileModel>();
            // One temp path is reused for every file in the loop.
            string part = file + ".part";
            // Create mode opens the zip with FileMode.CreateNew, so the path must not already
            // exist; that IOException is outside the per-file catch and ends the backup.
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                for (int i = 0; i < files.Count; i++)
                {
                    // Starts as Success and is switched to Error only if the pull or the add
                    // throws an IOException.
                    ReduceFileModel item = new ReduceFileModel { Path = files[i].path, Size = files[i].size, ModelState = CommonState.Success };
                    try
                    {
                        mobileModel.AndroidDevice.PullFile(files[i].path, part);
                        // TrimStart removes every leading '/', so "/sdcard/DCIM/a.jpg" becomes the
                        // entry "sdcard/DCIM/a.jpg"; ReadBackup adds one '/' back.
                        zip.CreateEntryFromFile(part, files[i].path.TrimStart('/'));
                    }
                    catch (IOException)
                    {
                        item.ModelState = CommonState.Error;
                    }
                    items.Add(item);
                    // Integer percent: with 3 files it reports 33, 66, 100. With no files the loop
                    // body never runs, so there is no division and no progress call.
                    progress((i + 1) * 100 / files.Count);
                }
            }
            _backupItems = items;
            this.Count(items);
        }

        protected override void ReadBackup(MMMobileModel mobileModel, string file, Action<int> progress)
        {
            List<ReduceFileModel> items = new List<ReduceFileModel>();
            string part = file + ".part";
            using (ZipArchive zip = ZipFile.OpenRead(file))
            {
                for (int i = 0; i < zip.Entries.Count; i++)
                {
                    ZipArchiveEntry entry = zip.Entries[i];
                    // Rebuilds the phone path, e.g. entry "sdcard/Music/x.mp3" becomes
                    // "/sdcard/Music/x.mp3"; Size is the uncompressed length.
                    ReduceFileModel item = new ReduceFileModel { Path = "/" + entry.FullName, Size = entry.Length, ModelState = CommonState.Success };
                    try
                    {
                        // Overwrite is needed because the temp file from the previous entry is
                        // still there.
                        entry.ExtractToFile(part, true);
                        mobileModel.AndroidDevice.PushFile(part, item.Path);
                    }
                    catch (IOException)
                    {
                        item.ModelState = CommonState.Error;
                    }
                    items.Add(item);
                    progress((i + 1) * 100 / zip.Entries.Count);
                }
            }
            _reduceItems = items;
            this.Count(items);
        }
    }

    /// <summary>
    /// 图片的备份与还原
    /// </summary>
    public class PictureModel : FileBackupReduceModel
    {
        /// <summary>图片</summary>
        public PictureModel()
            : base(CaiyunFileType.Picture, files => files.ImageSuffixs)
        {
        }
    }

    /// <summary>
    /// 音乐的备份与还原
    /// </summary>
    public class MusicModel : FileBackupReduceModel
    {
        /// <summary>音乐</summary>
        public MusicModel()
            : base(CaiyunFileType.Music, files => files.MusicSuffixs)
        {
        }
    }

    /// <summary>
    /// 视频的备份与还原
    /// </summary>
    public class MovieModel : FileBackupReduceModel
    {
        /// <summary>视频</summary>
        public MovieModel()
            : base(CaiyunFileType.Video, files => files.VideoSuffixs)
        {
        }
    }

    /// <summary>
    /// 书籍的备份与还原
    /// </summary>
    public class BookModel : FileBackupReduceModel
    {
        /// <summary>书籍</summary>
        public BookModel()
            : base(CaiyunFileType.Book, files => files.BookSuffixs)
        {
        }
    }
}
