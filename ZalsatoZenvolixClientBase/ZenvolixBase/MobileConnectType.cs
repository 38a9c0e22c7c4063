namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机的连接方式
    /// </summary>
    public enum MobileConnectType
    {
        /// <summary>
        /// USB数据线
        /// </summary>
        Usb,

        /// <summary>
        /// 无线（扫描二维码）
        /// </summary>
        WIFI,

        /// <summary>
        /// 无线（同 WIFI）
        /// </summary>
        Wlan = WIFI,

        /// <summary>
        /// 无线（同 WIFI）
        /// </summary>
        wifi = WIFI,

        /// <summary>
        /// 苹果手机（不支持双机搬家）
        /// </summary>
        Iphone = WIFI + 1
    }
}
