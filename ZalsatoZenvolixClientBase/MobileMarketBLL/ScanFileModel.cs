using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 扫描手机存储卡上的文件，按后缀分为图片、音乐、视频和书籍
    /// </summary>
    public class ScanFileModel : ZalsatoExecuteAsynModel<bool>
    {
        private readonly MMMobileModel _mobileModel;

        /// <summary>
        /// 扫描这部手机
        /// </summary>
        public ScanFileModel(MMMobileModel mobileModel)
        {
            _mobileModel = mobileModel;
            this.MobileFileSuffixs = new MobileFileSuffixs();
            this.ScanFileModelOld = new ScanFileModelOld(this);
        }

        /// <summary>
        /// 最近一次扫描的结果
        /// </summary>
        public MobileFileSuffixs MobileFileSuffixs { get; private set; }

        /// <summary>
        /// 只重新扫描书籍
        /// </summary>
        public ScanFileModelOld ScanFileModelOld { get; private set; }

        internal MMMobileModel MobileModel
        {
            get { return _mobileModel; }
        }

        protected override bool Execute()
        {
            this.MobileFileSuffixs = MobileFileSuffixs.Scan(_mobileModel.PhoneData);
            return true;
        }
    }

    /// <summary>
    /// 只重新扫描书籍，完成后更新 ScanFileModel 的书籍列表
    /// </summary>
    public class ScanFileModelOld : ZalsatoExecuteAsynModel<bool>
    {
        private readonly ScanFileModel _scanFileModel;

        /// <summary>
        /// 为这个扫描模型重新扫描书籍
        /// </summary>
        public ScanFileModelOld(ScanFileModel scanFileModel)
        {
            _scanFileModel = scanFileModel;
        }

        protected override bool Execute()
        {
            _scanFileModel.MobileFileSuffixs.BookSuffixs = MobileFileSuffixs.Scan(_scanFileModel.MobileModel.PhoneData).BookSuffixs;
            return true;
        }
    }

    /// <summary>
    /// 按后缀分类的手机文件
    /// </summary>
    public class MobileFileSuffixs
    {
        private static readonly string[] Images = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        private static readonly string[] Musics = { ".mp3", ".wma", ".wav", ".aac", ".amr", ".ogg", ".m4a" };
        private static readonly string[] Videos = { ".mp4", ".3gp", ".avi", ".rmvb", ".mkv", ".wmv", ".flv" };
        private static readonly string[] Books = { ".txt", ".epub", ".umd", ".pdf" };

        /// <summary>
        /// 空的分类
        /// </summary>
        public MobileFileSuffixs()
        {
            this.ImageSuffixs = new List<MobileFileData>();
            this.MusicSuffixs = new List<MobileFileData>();
            this.VideoSuffixs = new List<MobileFileData>();
            this.BookSuffixs = new List<MobileFileData>();
        }

        /// <summary>图片</summary>
        public List<MobileFileData> ImageSuffixs { get; set; }

        /// <summary>音乐</summary>
        public List<MobileFileData> MusicSuffixs { get; set; }

        /// <summary>视频</summary>
        public List<MobileFileData> VideoSuffixs { get; set; }

        /// <summary>书籍</summary>
        public List<MobileFileData> BookSuffixs { get; set; }

        /// <summary>
        /// 扫描手机存储卡上的文件并分类；其他后缀的文件不计
        /// </summary>
        public static MobileFileSuffixs Scan(IAndroidPhoneData phone)
        {
            MobileFileSuffixs result = new MobileFileSuffixs();
            foreach (AndroidFileInfo file in phone.GetFiles())
            {
                string suffix = Path.GetExtension(file.Path).ToLowerInvariant();
                List<MobileFileData> kind = Images.Contains(suffix) ? result.ImageSuffixs
                    : Musics.Contains(suffix) ? result.MusicSuffixs
                    : Videos.Contains(suffix) ? result.VideoSuffixs
                    : Books.Contains(suffix) ? result.BookSuffixs
                    : null;
                if (kind != null)
                {
                    kind.Add(new MobileFileData { path = file.Path, size = file.Size });
                }
            }
            return result;
        }
    }
}
