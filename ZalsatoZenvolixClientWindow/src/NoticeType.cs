namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 信息框类型
    /// </summary>
    public enum NoticeType
    {
        /// <summary>确定</summary>
        OK,
        /// <summary>成功</summary>
        Success,
        /// <summary>警告</summary>
        Warnning,
        /// <summary>错误</summary>
        Error,
        /// <summary>失败</summary>
        Failure,
        /// <summary>帮助</summary>
        Help
    }

    /// <summary>
    /// 信息框的按钮
    /// </summary>
    public enum Buttons
    {
        /// <summary>确定</summary>
        OK,
        /// <summary>确定、取消</summary>
        OKCancel,
        /// <summary>重试、取消：两个按钮，布局同确定、取消</summary>
        RepeatCancel = OKCancel
    }
}
