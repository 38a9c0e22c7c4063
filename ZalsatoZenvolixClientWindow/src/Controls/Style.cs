namespace Zalsato.Zenvolix.Client.Window.Controls
{
    /// <summary>
    /// 按钮状态
    /// </summary>
    public enum Style
    {
        /// <summary>一般</summary>
        Normal,
        /// <summary>鼠标经过</summary>
        Moving,
        /// <summary>按下</summary>
        Down
    }
}
