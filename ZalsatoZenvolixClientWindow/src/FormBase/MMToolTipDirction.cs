namespace Zalsato.Zenvolix.Client.Window.FormBase
{
    /// <summary>
    /// 气泡提示箭头的方向
    /// </summary>
    public enum MMToolTipDirction
    {
        /// <summary>上</summary>
        Top,
        /// <summary>下</summary>
        Bottom,
        /// <summary>左：标题栏上控件的提示，显示在控件下方，同上</summary>
        Left = Top,
        /// <summary>右：标题栏上控件的提示，显示在控件下方，同上</summary>
        Right = Top
    }
}
