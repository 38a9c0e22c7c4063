namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 备份还原与一键搬家用到的手机信息
    /// </summary>
    public partial interface IMobileModel
    {
        /// <summary>
        /// 设备信息
        /// </summary>
        MobileDeviceInfo MobileDeviceInfo { get; }

        /// <summary>
        /// 连接方式
        /// </summary>
        MobileConnectType MobileConnectType { get; }
    }
}
