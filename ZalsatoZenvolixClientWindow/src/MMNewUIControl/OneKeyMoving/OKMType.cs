namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving
{
    /// <summary>
    /// 备份、还原、搬家的内容种类
    /// </summary>
    public enum OKMType
    {
        /// <summary>短信</summary>
        SMS,
        /// <summary>联系人</summary>
        Contact,
        /// <summary>应用</summary>
        App,
        /// <summary>图片</summary>
        Picture,
        /// <summary>音乐</summary>
        Music,
        /// <summary>视频</summary>
        Video,
        /// <summary>书籍</summary>
        Book
    }
}
