/*
 * Carries a store resource (an app or a theme) as returned by the service, plus its local download
 * and import details, and a favorite-app record that links a resource to a tag. For downloads,
 * `ResourceEntity` acts as `IDownloadEntity` through explicit interface members whose key, folder
 * and file name are derived from `Id` and whose URL is `DownloadURL`. These members are marked
 * `XmlIgnore`, so XML serialization of the entity leaves them out. `GetIamage` chooses which image
 * to show.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice
{
    /// <summary>
    /// 商城的资源（应用或主题）：服务返回的信息，以及下载、导入到本机后的信息
    /// </summary>
    public class ResourceEntity : IDownloadEntity
    {
        /// <summary>资源编号</summary>
        public string Id { get; set; }
        /// <summary>资源名称</summary>
        public string ResourceName { get; set; }
        /// <summary>应用的包名</summary>
        public string ApkPackageName { get; set; }
        /// <summary>版本名</summary>
        public string Version { get; set; }
        /// <summary>版本号</summary>
        public int VersionCode { get; set; }
        /// <summary>文件大小（字节）</summary>
        public double FileSize { get; set; }
        /// <summary>显示用的文件大小，空时由 FileSize 算出</summary>
        public string FileSizeStr { get; set; }
        /// <summary>分类名称</summary>
        public string FcatName { get; set; }
        /// <summary>资源类别："app" 应用，"theme" 主题</summary>
        public string TypeId { get; set; }
        /// <summary>资源类别名称</summary>
        public string TypeName { get; set; }
        /// <summary>来源：0 服务器，1 本地，2 离线包</summary>
        public int ApkLocation { get; set; }
        /// <summary>下载地址</summary>
        public string DownloadURL { get; set; }
        /// <summary>文件地址</summary>
        public string FilePathUrl { get; set; }
        /// <summary>下载或导入后在本机的完整路径</summary>
        public string LocalFullPath { get; set; }
        /// <summary>本机的图标文件</summary>
        public string LocalIcoPath { get; set; }
        /// <summary>图片地址</summary>
        public string PictureUrl { get; set; }
        /// <summary>小图片地址</summary>
        public string PictureSmallUrl { get; set; }
        /// <summary>文件的 SHA1，服务上的文件更新时改变</summary>
        public string HashValue { get; set; }
        /// <summary>下载或导入到本机的时间</summary>
        public DateTime ImportTime { get; set; }
        /// <summary>安装方式："1" 用户安装，"2" 自动安装</summary>
        public string InstallType { get; set; }
        /// <summary>上架状态："0" 上架，其他为已下架</summary>
        public string Status { get; set; }
        /// <summary>运行环境</summary>
        public string Environment { get; set; }
        /// <summary>创建时间</summary>
        public string CreateTimeStr { get; set; }
        /// <summary>说明</summary>
        public string Remark { get; set; }
        /// <summary>简要说明</summary>
        public string SimpleRemark { get; set; }
        /// <summary>详情页地址</summary>
        public string DetailUrl { get; set; }
        /// <summary>手机上的安装包名</summary>
        public string MobileApkName { get; set; }
        /// <summary>页面上的资源包编号</summary>
        public string MMPackageID { get; set; }
        /// <summary>积分</summary>
        public int Score { get; set; }
        /// <summary>栏目编号</summary>
        public int ColumnId { get; set; }

        /// <summary>
        /// 显示用的图片：本机图标存在时用它，否则用图片地址
        /// </summary>
        public string GetIamage()
        {
            // The local icon is used only when its path is set and the file exists at the time of
            // the call; it is checked again on every call.
            if (!string.IsNullOrEmpty(this.LocalIcoPath) && File.Exists(this.LocalIcoPath))
            {
                return this.LocalIcoPath;
            }
            // With `PictureSmallUrl` empty the result is `PictureUrl`, for example when only the
            // full-size picture is known; `PictureUrl` may itself be empty.
            return string.IsNullOrEmpty(this.PictureSmallUrl) ? this.PictureUrl : this.PictureSmallUrl;
        }

        [XmlIgnore]
        string IDownloadEntity.DownloadKey
        {
            // With `Id` "123" the key is "resource:123". Entities with the same `Id` share one
            // key.
            get { return "resource:" + this.Id; }
        }

        [XmlIgnore]
        string IDownloadEntity.DownloadUrl
        {
            get { return this.DownloadURL; }
        }

        [XmlIgnore]
        string IDownloadEntity.DownloadFolder
        {
            // The same folder is used for every resource, themes included.
            get { return "APK"; }
        }

        [XmlIgnore]
        string IDownloadEntity.DownloadFileName
        {
            // With `Id` "123" the file is "123.apk". The name depends only on `Id`, so a newer
            // version of the same resource gets the same file name.
            get { return this.Id + ".apk"; }
        }
    }

    /// <summary>
    /// 收藏的应用
    /// </summary>
    public class CollectAppEntity
    {
        /// <summary>资源编号</summary>
        public string ResourceId { get; set; }
        /// <summary>标签编号</summary>
        public string tagsId { get; set; }
        /// <summary>资源的信息，服务返回收藏结果时填写</summary>
        public ResourceEntity ResourceEntity { get; set; }
    }
}
