/*
 * Models one song on the phone and the asynchronous operations run on it: parsing its tag, playing
 * it on the phone, setting it as the ringtone and deleting it. MobileMusicUIModel creates one
 * instance of each operation, bound to itself and the phone, and every operation reaches the file
 * through Music.MobileFileData. Parsing pulls the file into a temporary folder, reads an ID3v1 tag
 * from the last 128 bytes and writes the result into the shared MobileMusicEntity; Dispose removes
 * that local copy. Deleting also removes the song from the scan results and from the phone's song
 * manager.
 */
using System;
using System.IO;
using System.Text;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 歌曲信息
    /// </summary>
    public class MobileMusicEntity
    {
        /// <summary>歌名</summary>
        public string Title { get; set; }
        /// <summary>歌手</summary>
        public string Author { get; set; }
    }

    /// <summary>
    /// 手机上的一首歌曲：解析歌曲信息、在手机上试听、设为振铃、删除
    /// </summary>
    public class MobileMusicUIModel : IDisposable
    {
        /// <summary>
        /// 以手机和音乐文件创建
        /// </summary>
        public MobileMusicUIModel(MMMobileModel mobileModel, MobileFileData mobileFileData)
        {
            // File data shared by all the operations below; set only here.
            this.MobileFileData = mobileFileData;
            // Starts empty; Title and Author stay null until parsing has run.
            this.MobileMusicEntity = new MobileMusicEntity();
            // Each operation receives this instance, so all of them read the same file data, and
            // parsing fills the same entity that the UI reads.
            this.MobileMusicParsingModel = new MobileMusicParsingModel(mobileModel, this);
            this.MobileMusicPlayModel = new MobileMusicPlayModel(mobileModel, this);
            this.MobileMusicSetRingtoneModel = new MobileMusicSetRingtoneModel(mobileModel, this);
            this.MobileMusicDeleteModel = new MobileMusicDeleteModel(mobileModel, this);
        }

        /// <summary>音乐文件</summary>
        public MobileFileData MobileFileData { get; private set; }
        /// <summary>歌曲信息（解析后）</summary>
        public MobileMusicEntity MobileMusicEntity { get; private set; }
        /// <summary>解析歌曲信息</summary>
        public MobileMusicParsingModel MobileMusicParsingModel { get; private set; }
        /// <summary>在手机上试听</summary>
        public MobileMusicPlayModel MobileMusicPlayModel { get; private set; }
        /// <summary>设为振铃</summary>
        public MobileMusicSetRingtoneModel MobileMusicSetRingtoneModel { get; private set; }
        /// <summary>删除</summary>
        public MobileMusicDeleteModel MobileMusicDeleteModel { get; private set; }

        /// <summary>
        /// 删除解析时取到本机的歌曲副本
        /// </summary>
        public void Dispose()
        {
            // Only the parsing operation creates a local file, so it is the only one cleaned up
            // here. A second Dispose does nothing, because the first call clears the copy path.
            this.MobileMusicParsingModel.DeleteLocalCopy();
        }
    }

    /// <summary>
    /// 对手机上一首歌曲执行的异步模型
    /// </summary>
    public abstract class MMMusicAsynModel<TResult> : MMMobileAsynModel<TResult>
    {
        /// <summary>
        /// 以手机和歌曲创建
        /// </summary>
        protected MMMusicAsynModel(MMMobileModel mobileModel, MobileMusicUIModel music)
            : base(mobileModel)
        {
            // The song the operation acts on; fixed for the model's life.
            this.Music = music;
        }

        /// <summary>
        /// 歌曲
        /// </summary>
        public MobileMusicUIModel Music { get; private set; }
    }

    /// <summary>
    /// 把歌曲取到本机，读其 ID3v1 标签的歌名和歌手；没有标签时歌名为文件名，歌手为“未知歌手”
    /// </summary>
    public class MobileMusicParsingModel : MMMusicAsynModel<string>
    {
        /// <summary>
        /// Path of the current local copy pulled from the phone; null when there is none or after
        /// it was deleted.
        /// </summary>
        private string _localCopy;

        /// <summary>
        /// 以手机和歌曲创建
        /// </summary>
        public MobileMusicParsingModel(MMMobileModel mobileModel, MobileMusicUIModel music)
            : base(mobileModel, music)
        {
        }

        /// <summary>
        /// Pulls the file, reads the tag, stores title and author in the song's entity and returns
        /// the title it stored.
        /// </summary>
        protected override string Execute()
        {
            // Copies go to a MusicTemp folder under the program's current directory;
            // CreateDirectory does nothing if the folder already exists.
            string folder = Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "MusicTemp");
            Directory.CreateDirectory(folder);
            // Removes the copy from an earlier parse first, so parsing again leaves at most one
            // copy per song.
            this.DeleteLocalCopy();
            // A GUID name keeps songs with the same file name from clashing, and keeping the phone
            // file's extension leaves the copy recognisable by type.
            _localCopy = Path.Combine(folder, Guid.NewGuid().ToString("N") + Path.GetExtension(this.Music.MobileFileData.path));
            this.MobileModel.AndroidDevice.PullFile(this.Music.MobileFileData.path, _localCopy);
            // The whole file is read into memory because the tag sits at its end.
            byte[] data = File.ReadAllBytes(_localCopy);
            string title = Path.GetFileNameWithoutExtension(this.Music.MobileFileData.path);
            string author = "未知歌手";
            // An ID3v1 tag is the last 128 bytes and begins with the ASCII letters TAG. Files
            // shorter than 128 bytes, or without those letters, keep the file-name title and the
            // unknown-artist default.
            if (data.Length >= 128 && Encoding.ASCII.GetString(data, data.Length - 128, 3) == "TAG")
            {
                Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
                // The title is the 30 bytes starting 3 bytes into the tag, and the artist is the
                // next 30. For a 1000-byte file the tag starts at 872, the title covers 875–904
                // and the artist covers 905–934. Trailing NULs and spaces are padding and are
                // trimmed.
                string tagTitle = latin1.GetString(data, data.Length - 125, 30).TrimEnd('\0', ' ');
                string tagAuthor = latin1.GetString(data, data.Length - 95, 30).TrimEnd('\0', ' ');
                // A blank tag field keeps the default instead of replacing it with an empty
                // string.
                title = tagTitle.Length > 0 ? tagTitle : title;
                author = tagAuthor.Length > 0 ? tagAuthor : author;
            }
            this.Music.MobileMusicEntity.Title = title;
            this.Music.MobileMusicEntity.Author = author;
            return title;
        }

        /// <summary>
        /// 删除本机副本
        /// </summary>
        internal void DeleteLocalCopy()
        {
            // Clears the field before deleting, so a second call, from Dispose or from the next
            // parse, finds nothing to do.
            string copy = _localCopy;
            _localCopy = null;
            if (copy != null && File.Exists(copy))
            {
                File.Delete(copy);
            }
        }
    }

    /// <summary>
    /// 在手机上播放歌曲（试听）
    /// </summary>
    public class MobileMusicPlayModel : MMMusicAsynModel<bool>
    {
        /// <summary>
        /// 以手机和歌曲创建
        /// </summary>
        public MobileMusicPlayModel(MMMobileModel mobileModel, MobileMusicUIModel music)
            : base(mobileModel, music)
        {
        }

        protected override bool Execute()
        {
            // Opens the file on the phone with a VIEW intent and an audio MIME type. The command
            // counts as successful only when the shell output begins with Starting (ordinal
            // comparison); any other output raises the Music_PlayFailure key.
            if (!this.Shell("am start -a android.intent.action.VIEW -d " + Quote("file://" + this.Music.MobileFileData.path) + " -t audio/*").StartsWith("Starting", StringComparison.Ordinal))
            {
                throw new CommonException("Music_PlayFailure");
            }
            return true;
        }
    }

    /// <summary>
    /// 把歌曲设为手机的振铃（只支持 mp3 和 ogg）
    /// </summary>
    public class MobileMusicSetRingtoneModel : MMMusicAsynModel<bool>
    {
        /// <summary>
        /// 以手机和歌曲创建
        /// </summary>
        public MobileMusicSetRingtoneModel(MMMobileModel mobileModel, MobileMusicUIModel music)
            : base(mobileModel, music)
        {
        }

        protected override bool Execute()
        {
            string extension = Path.GetExtension(this.Music.MobileFileData.path);
            // The phone path's extension is compared ordinally and case-sensitively, so a.mp3
            // passes, but a.MP3 or a.wav raises Music_RingtoneFormat before any shell command
            // runs.
            if (extension != ".mp3" && extension != ".ogg")
            {
                throw new CommonException("Music_RingtoneFormat");
            }
            // Points the phone's system ringtone setting at the file's path on the phone.
            this.ShellQuiet("settings put system ringtone " + Quote(this.Music.MobileFileData.path), "Music_RingtoneFailure");
            return true;
        }
    }

    /// <summary>
    /// 从手机删除歌曲，并从手机的音乐中移除
    /// </summary>
    public class MobileMusicDeleteModel : MMMusicAsynModel<bool>
    {
        /// <summary>
        /// 以手机和歌曲创建
        /// </summary>
        public MobileMusicDeleteModel(MMMobileModel mobileModel, MobileMusicUIModel music)
            : base(mobileModel, music)
        {
        }

        protected override bool Execute()
        {
            // Deletes the file on the phone first; if this step throws, neither the scan results
            // nor the song list below are changed.
            this.ShellQuiet("rm " + Quote(this.Music.MobileFileData.path), "Music_DeleteFailure");
            // Removes the same MobileFileData object from the scan's music list, then removes this
            // song from the phone's song manager.
            this.MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Remove(this.Music.MobileFileData);
            this.MobileModel.MobileMusicUI.RemoveItem(this.Music);
            return true;
        }
    }
}
