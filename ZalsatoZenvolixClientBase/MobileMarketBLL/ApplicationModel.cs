using System.Xml.Serialization;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 应用程序模型的基类：本地设置与服务器设置的类型
    /// </summary>
    /// <typeparam name="TConfigData">本地设置</typeparam>
    /// <typeparam name="TServerConfigData">服务器设置</typeparam>
    public abstract class ApplicationModel<TConfigData, TServerConfigData>
    {
        /// <summary>
        /// 客户端的全局模型
        /// </summary>
        public ZenvolixGlobalModel ZenvolixGlobalModel
        {
            get { return ZenvolixGlobalModel.Instance; }
        }

        /// <summary>
        /// 本地设置
        /// </summary>
        public TConfigData ConfigData { get; protected set; }
    }

    /// <summary>
    /// 市场客户端的本地设置（与客户端设置同存于 Config\ConfigData.xml）
    /// </summary>
    [XmlRoot("ConfigData")]
    public partial class MMConfigData : ConfigData
    {
    }

    /// <summary>
    /// 服务器下发的设置
    /// </summary>
    public class ServerConfigData
    {
    }
}
