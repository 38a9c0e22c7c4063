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
        /// <summary>左</summary>
        Left,
        /// <summary>右</summary>
        Right
    }
}
