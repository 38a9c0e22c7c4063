/*
 * Copies an imported local file onto a connected phone as a phone task. Execute checks that the
 * file still exists, reports 10 percent and hands over to Deliver. The base version pushes the
 * file to a folder chosen from its category; APKInstallModel overrides Deliver to install the
 * package instead. Tasks are equal only for the same class, phone and file ID, so a push and an
 * install of one file stay distinct.
 */
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 把本机文件推送到手机：音乐到 /sdcard/Music，视频到 /sdcard/Video，图书到 /sdcard/Books，其他到 /sdcard/Download
    /// </summary>
    public class LocalFilePushModel : MobileTaskModel
    {
        /// <summary>
        /// 把文件推送到这部手机
        /// </summary>
        public LocalFilePushModel(MobileModel mobileModel, LocalFileEntity localFileEntity)
            : base(mobileModel)
        {
            this.LocalFileEntity = localFileEntity;
        }

        /// <summary>
        /// 推送的文件
        /// </summary>
        public LocalFileEntity LocalFileEntity { get; private set; }

        /// <summary>
        /// 文件在手机上的位置
        /// </summary>
        public string RemotePath
        {
            get
            {
                // Uses the file's name, not its local path; e.g. "a.mp3" of type 音乐 goes to
                // "/sdcard/Music/a.mp3", while 应用 and 其他 fall to Download.
                switch ((FileResourceType)this.LocalFileEntity.FileResourceType)
                {
                    case FileResourceType.音乐:
                        return "/sdcard/Music/" + this.LocalFileEntity.Name;
                    case FileResourceType.视频:
                        return "/sdcard/Video/" + this.LocalFileEntity.Name;
                    case FileResourceType.图书:
                        return "/sdcard/Books/" + this.LocalFileEntity.Name;
                    default:
                        return "/sdcard/Download/" + this.LocalFileEntity.Name;
                }
            }
        }

        protected override bool Execute()
        {
            if (!File.Exists(this.LocalFileEntity.FullName))
            {
                // Thrown before any progress is reported, when the file was moved or deleted after
                // import.
                throw new CommonException("Push_FileMissing");
            }
            this.SetProgress(10);
            this.Deliver();
            return true;
        }

        /// <summary>
        /// 把文件交给手机
        /// </summary>
        protected virtual void Deliver()
        {
            this.MobileModel.AndroidDevice.PushFile(this.LocalFileEntity.FullName, this.RemotePath);
        }

        /// <summary>
        /// 同一部手机上同一文件的同类任务相同
        /// </summary>
        public override bool Equals(object obj)
        {
            LocalFilePushModel other = obj as LocalFilePushModel;
            return other != null && other.GetType() == this.GetType() && other.MobileModel == this.MobileModel && other.LocalFileEntity.ID == this.LocalFileEntity.ID;
        }

        public override int GetHashCode()
        {
            // Only the ID is hashed, which agrees with Equals; a null ID hashes as the empty
            // string.
            return (this.LocalFileEntity.ID ?? string.Empty).GetHashCode();
        }
    }
}

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent
{
    /// <summary>
    /// 把本机的 APK 安装到手机
    /// </summary>
    public class APKInstallModel : LocalFilePushModel
    {
        /// <summary>
        /// 把 APK 安装到这部手机
        /// </summary>
        public APKInstallModel(MobileModel mobileModel, LocalFileEntity localFileEntity)
            : base(mobileModel, localFileEntity)
        {
        }

        protected override void Deliver()
        {
            // Passes only the local path; RemotePath plays no part in this subclass.
            this.MobileModel.InstallApk(this.LocalFileEntity.FullName);
        }
    }
}
