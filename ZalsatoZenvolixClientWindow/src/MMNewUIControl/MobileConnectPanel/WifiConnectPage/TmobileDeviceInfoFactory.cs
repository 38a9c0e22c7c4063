/*
 * Builds a MobileDeviceInfo from a Socket, as the IZalsatoFactory implementation for that pair of
 * types.
 */
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.FrameworkBase;
using System.Net.Sockets;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage
{
    /// <summary>
    /// MobileDeviceInfo构造工厂
    /// </summary>
    public class TMobileDeviceInfoFactory : IZalsatoFactory<MobileDeviceInfo, Socket>
    {
        /// <summary>
        /// 创建实例
        /// </summary>
        public MobileDeviceInfo CreateInstance(Socket parameter)
        {
            // The socket goes straight to the constructor, and nothing here checks it or keeps a
            // reference to it.
            var s = new MobileDeviceInfo(parameter);
            return s;
        }
    }
}
