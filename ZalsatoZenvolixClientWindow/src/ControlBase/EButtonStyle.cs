namespace Zalsato.Zenvolix.Client.Window.ControlBase
{
    /// <summary>
    /// 按钮状态
    /// </summary>
    public enum EButtonStyle
    {
        /// <summary>一般</summary>
        Normal,
        /// <summary>一般</summary>
        EButton_Norma = Normal,
        /// <summary>鼠标经过</summary>
        Hover,
        /// <summary>按下</summary>
        Down
    }

    /// <summary>
    /// 自绘控件
    /// </summary>
    public interface IControlBase
    {
    }
}
