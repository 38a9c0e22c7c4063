/*
 * Base class for a phone model. It stores the device, the connection type and a SocketModel for
 * the assistant link. The USB constructor passes a null socket.
 */
using System.Net.Sockets;
using Zalsato.Android;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机模型的基类
    /// </summary>
    public abstract partial class MobileModel : IMobileModel
    {
        /// <summary>
        /// 以数据线连接的手机设备创建
        /// </summary>
        protected MobileModel(IAndroidDevice androidDevice)
            : this(androidDevice, MobileConnectType.Usb, null)
        {
        }

        /// <summary>
        /// 以手机设备、连接方式和与手机助手的连接创建
        /// </summary>
        protected MobileModel(IAndroidDevice androidDevice, MobileConnectType mobileConnectType, Socket socket)
        {
            this.AndroidDevice = androidDevice;
            this.MobileConnectType = mobileConnectType;
            // A SocketModel is always created, so this property is never null. Only a non-null
            // socket starts the background disconnect watch.
            this.SocketModel = new SocketModel(socket);
            // This is created last because it receives this, so the fields above are already set
            // when it is built.
            this.MobileAppInfoModel = new MobileAppInfoModel(this);
        }

        /// <summary>
        /// 手机设备
        /// </summary>
        public IAndroidDevice AndroidDevice { get; private set; }

        /// <summary>
        /// 连接方式
        /// </summary>
        public MobileConnectType MobileConnectType { get; private set; }

        /// <summary>
        /// 与手机助手的连接
        /// </summary>
        public SocketModel SocketModel { get; private set; }

        /// <summary>
        /// 手机应用信息
        /// </summary>
        public MobileAppInfoModel MobileAppInfoModel { get; private set; }
    }
}
