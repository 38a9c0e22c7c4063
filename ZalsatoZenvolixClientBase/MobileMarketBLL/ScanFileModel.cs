/*
 * Lists every regular file under /sdcard on a phone with one shell find command and sorts the
 * results into image, music, video and book lists by lowercased extension. MobileFileSuffixs.Scan
 * does all four in one synchronous pass. ScanFileModel runs asynchronously: it fills images, music
 * and video itself, refreshes the phone's music UI, then has ScanFileModelOld fill the books. The
 * two models share one MobileFileSuffixs instance, so the book list the second writes is seen
 * through the first. Files whose extension is in none of the tables are dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 手机上按后缀分类的文件：图片、音乐、视频、图书
    /// </summary>
    public class MobileFileSuffixs
    {
        /// <summary>
        /// Entries are lowercase with the leading dot, because Select compares them against
        /// Path.GetExtension lowered with ToLowerInvariant.
        /// </summary>
        internal static readonly string[] Images = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        internal static readonly string[] Musics = { ".mp3", ".wma", ".wav", ".ogg", ".aac", ".amr", ".m4a", ".flac" };
        internal static readonly string[] Videos = { ".mp4", ".3gp", ".avi", ".rmvb", ".rm", ".flv", ".mkv", ".wmv" };
        internal static readonly string[] Books = { ".txt", ".epub", ".umd", ".pdf", ".ebk" };

        /// <summary>
        /// 以空列表创建
        /// </summary>
        public MobileFileSuffixs()
        {
            this.ImageSuffixs = new List<MobileFileData>();
            this.MusicSuffixs = new List<MobileFileData>();
            this.VideoSuffixs = new List<MobileFileData>();
            this.BookSuffixs = new List<MobileFileData>();
        }

        /// <summary>图片</summary>
        public List<MobileFileData> ImageSuffixs { get; internal set; }
        /// <summary>音乐</summary>
        public List<MobileFileData> MusicSuffixs { get; internal set; }
        /// <summary>视频</summary>
        public List<MobileFileData> VideoSuffixs { get; internal set; }
        /// <summary>图书</summary>
        public List<MobileFileData> BookSuffixs { get; internal set; }

        /// <summary>
        /// 文件中后缀（不分大小写）属于其中之一的
        /// </summary>
        internal static List<MobileFileData> Select(List<MobileFileData> files, string[] suffixes)
        {
            // Matching is exact against the lowered extension: "/sdcard/DCIM/IMG_01.JPG" gives
            // ".jpg" and lands in Images, while a file with no extension gives an empty string and
            // matches no table. FindAll returns a new list and leaves the input unchanged.
            return files.FindAll(f => Array.IndexOf(suffixes, Path.GetExtension(f.path).ToLowerInvariant()) >= 0);
        }

        /// <summary>
        /// 检索手机存储卡上的文件并分类；其他后缀的文件不计
        /// </summary>
        public static MobileFileSuffixs Scan(MMMobileModel mobileModel)
        {
            // One listing feeds all four Select calls, so the four lists reflect the same snapshot
            // of the card.
            List<MobileFileData> files = ScanFileModel.ListFiles(mobileModel, "/sdcard");
            return new MobileFileSuffixs
            {
                ImageSuffixs = Select(files, Images),
                MusicSuffixs = Select(files, Musics),
                VideoSuffixs = Select(files, Videos),
                BookSuffixs = Select(files, Books)
            };
        }
    }

    /// <summary>
    /// 检索手机存储卡上的图片、音乐和视频，然后（以旧方式）检索图书；完成后更新手机的音乐列表
    /// </summary>
    public class ScanFileModel : MMMobileAsynModel<bool>
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        public ScanFileModel(MMMobileModel mobileModel)
            : base(mobileModel)
        {
            this.MobileFileSuffixs = new MobileFileSuffixs();
            // Passing this instance's MobileFileSuffixs lets the book scan write BookSuffixs
            // straight into the result this model exposes.
            this.ScanFileModelOld = new ScanFileModelOld(mobileModel, this.MobileFileSuffixs);
        }

        /// <summary>
        /// 检索到的文件
        /// </summary>
        public MobileFileSuffixs MobileFileSuffixs { get; private set; }

        /// <summary>
        /// 检索图书
        /// </summary>
        public ScanFileModelOld ScanFileModelOld { get; private set; }

        protected override bool Execute()
        {
            List<MobileFileData> files = ListFiles(this.MobileModel, "/sdcard");
            this.MobileFileSuffixs.ImageSuffixs = MobileFileSuffixs.Select(files, MobileFileSuffixs.Images);
            this.MobileFileSuffixs.MusicSuffixs = MobileFileSuffixs.Select(files, MobileFileSuffixs.Musics);
            this.MobileFileSuffixs.VideoSuffixs = MobileFileSuffixs.Select(files, MobileFileSuffixs.Videos);
            // The music UI is reset from the fresh list before the book scan starts, so it does
            // not wait for the second listing.
            this.MobileModel.MobileMusicUI.Reset(this.MobileFileSuffixs.MusicSuffixs);
            // The book scan lists /sdcard again on its own instead of reusing files, and writes
            // BookSuffixs into the shared object.
            this.ScanFileModelOld.ZalsatoExecute();
            return true;
        }

        /// <summary>
        /// 手机上一个目录下的所有文件（含大小）
        /// </summary>
        internal static List<MobileFileData> ListFiles(MMMobileModel mobileModel, string folder)
        {
            List<MobileFileData> files = new List<MobileFileData>();
            // Each output line has the form "size-in-bytes path", for example "2048 /sdcard/My
            // Music/a b.mp3"; the output is split on '\n' only.
            foreach (string line in mobileModel.AndroidDevice.ExecuteShellCommand("find " + folder + " -type f -printf '%s %p\\n'").Split('\n'))
            {
                // Only the first space separates size from path, so paths containing spaces stay
                // whole: in the example above space is 4, size is 2048 and the path is "/sdcard/My
                // Music/a b.mp3".
                int space = line.IndexOf(' ');
                long size;
                // Lines that do not start with a number, such as error messages or the empty tail
                // after the last newline, fail this test and are skipped; space > 0 also rejects
                // lines that start with a space.
                if (space > 0 && long.TryParse(line.Substring(0, space), out size))
                {
                    // TrimEnd removes a trailing carriage return left when the shell output uses
                    // CRLF line ends.
                    files.Add(new MobileFileData { path = line.Substring(space + 1).TrimEnd('\r'), size = size });
                }
            }
            return files;
        }
    }

    /// <summary>
    /// 检索手机存储卡上的图书（逐个文件按后缀）
    /// </summary>
    public class ScanFileModelOld : MMMobileAsynModel<bool>
    {
        /// <summary>
        /// The same object the owning ScanFileModel exposes; this class only replaces its
        /// BookSuffixs list.
        /// </summary>
        private readonly MobileFileSuffixs _mobileFileSuffixs;

        /// <summary>
        /// 以手机和存放结果的分类创建
        /// </summary>
        public ScanFileModelOld(MMMobileModel mobileModel, MobileFileSuffixs mobileFileSuffixs)
            : base(mobileModel)
        {
            _mobileFileSuffixs = mobileFileSuffixs;
        }

        protected override bool Execute()
        {
            _mobileFileSuffixs.BookSuffixs = MobileFileSuffixs.Select(ScanFileModel.ListFiles(this.MobileModel, "/sdcard"), MobileFileSuffixs.Books);
            return true;
        }
    }
}
