/*
 * Builds the market client's phone model for USB or WIFI connections. Both public constructors
 * funnel into one private constructor. A USB phone gets a new MobileDeviceInfo built from its
 * device and no socket; a WIFI phone brings its own device info and socket.
 */
using System.Net.Sockets;
using Zalsato.Android;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 市场客户端的手机模型
    /// </summary>
    public partial class MMMobileModel : MobileModel
    {
        /// <summary>
        /// 数据线连接的手机
        /// </summary>
        public MMMobileModel(IAndroidDevice androidDevice)
            : this(new MobileDeviceInfo(androidDevice), MobileConnectType.Usb, null)
        {
        }

        /// <summary>
        /// 无线连接的手机：设备信息与手机助手的连接
        /// </summary>
        public MMMobileModel(MobileDeviceInfo mobileDeviceInfo, Socket socket)
            : this(mobileDeviceInfo, MobileConnectType.WIFI, socket)
        {
        }

        private MMMobileModel(MobileDeviceInfo mobileDeviceInfo, MobileConnectType mobileConnectType, Socket socket)
            : base(mobileDeviceInfo.AndroidDevice, mobileConnectType, socket)
        {
            // The base receives the device taken from this info, and the info itself is kept here
            // for the concrete MMMobileDeviceInfo property.
            this.MMMobileDeviceInfo = mobileDeviceInfo;
            this.MMobileConnectModel = new MMobileConnectModel(this);
            // This subscription is what feeds the install batch tracked in the MainWindow part;
            // without it, ShowTotalResourceModel is never raised.
            this.ResourceManagerModel.ChangeAddItem += ResourceManagerModel_ChangeAddItem;
        }

        /// <summary>
        /// 设备信息
        /// </summary>
        public MobileDeviceInfo MMMobileDeviceInfo { get; private set; }

        /// <summary>
        /// 连接手机：读取设备信息，然后读取应用
        /// </summary>
        public MMobileConnectModel MMobileConnectModel { get; private set; }
    }
}
