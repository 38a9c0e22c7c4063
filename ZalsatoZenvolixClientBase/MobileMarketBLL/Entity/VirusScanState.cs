namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Entity
{
    /// <summary>
    /// 病毒扫描页面的状态
    /// </summary>
    public enum VirusScanState
    {
        /// <summary>默认（未扫描）</summary>
        默认,
        /// <summary>正在扫描</summary>
        正在扫描,
        /// <summary>停止扫描</summary>
        停止扫描,
        /// <summary>扫描完成，未发现可疑应用</summary>
        正常_未发现可疑应用,
        /// <summary>扫描完成，发现可疑应用</summary>
        发现可疑应用_等待清理,
        /// <summary>扫描失败</summary>
        扫描失败,
        /// <summary>清除了所有可疑应用</summary>
        清除所有可疑应用_正常,
        /// <summary>清理失败，仍有可疑应用</summary>
        清理所有软件失败_还有存在可疑应用,
        /// <summary>清理了部分可疑应用</summary>
        st_已清理部分可疑应用但是还有可疑软件存在,
        /// <summary>扫描被取消</summary>
        取消扫描_已发现可疑应用
    }
}
