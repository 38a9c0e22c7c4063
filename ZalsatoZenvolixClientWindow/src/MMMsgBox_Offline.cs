namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 离线状态下打开不可用的页面时的提示
    /// </summary>
    public class MMMsgBox_Offline : MMMsgBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MMMsgBox_Offline"/> class.
        /// </summary>
        public MMMsgBox_Offline()
        {
            SetType(NoticeType.Warnning, "离线状态下不能使用该功能，请导出离线包或联网登录后使用。", "离线提示", Buttons.OK);
        }
    }
}
