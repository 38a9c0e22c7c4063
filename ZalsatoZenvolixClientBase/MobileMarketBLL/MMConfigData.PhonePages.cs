namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    public partial class MMConfigData
    {
        /// <summary>
        /// 卸载应用前是否提示确认
        /// </summary>
        public bool UninstallPrompt { get; set; }
    }
}
