namespace Zalsato.Zenvolix.Client.Window.DrawFolder
{
    /// <summary>
    /// 绘制边框时画哪些角和边
    /// </summary>
    public enum CornerStyle
    {
        /// <summary>四角</summary>
        All,
        /// <summary>左上</summary>
        LeftTop,
        /// <summary>左下</summary>
        LeftBom,
        /// <summary>右上</summary>
        RightTop,
        /// <summary>右下</summary>
        RightBom,
        /// <summary>左下和右下</summary>
        BomLeftRight
    }
}
