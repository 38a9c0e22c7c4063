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
        /// 本地设置，程序启动时读自设置文件
        /// </summary>
        public TConfigData ConfigData { get; protected set; }
    }

    /// <summary>
    /// 市场客户端的本地设置：客户端设置（ConfigData）加上商城与手机页面的设置，同读自
    /// Config\ConfigData.xml，是 ZenvolixGlobalModel.ConfigData 的同一个对象
    /// </summary>
    [XmlRoot("ConfigData")]
    public partial class MMConfigData : ConfigData
    {
        /// <summary>
        /// 默认设置：本地资源每页 20 条；当前手机需提示填写号码
        /// </summary>
        public MMConfigData()
        {
            this.LocalPerPageCount = 20;
            this.IsHintInputPhoneNumer = true;
        }
    }

    /// <summary>
    /// 服务器下发的设置
    /// </summary>
    public class ServerConfigData
    {
    }
}
