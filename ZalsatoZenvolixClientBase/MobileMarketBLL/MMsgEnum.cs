namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 提示框的特殊属性
    /// </summary>
    public class MMsgEnum
    {
        /// <summary>
        /// 手机移除时自动关闭
        /// </summary>
        public bool AutoClose { get; set; }

        /// <summary>
        /// 当前手机的应用读取完成后关闭
        /// </summary>
        public bool NeedAppCompleted { get; set; }
    }
}
