namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    public abstract partial class MobileModel
    {
        /// <summary>
        /// 设备信息
        /// </summary>
        public MobileDeviceInfo MobileDeviceInfo { get; protected set; }
    }
}
