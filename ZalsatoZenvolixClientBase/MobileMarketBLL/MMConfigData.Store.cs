using System.Xml.Serialization;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 商城、下载、安装与数字内容的设置，读自 Config\ConfigData.xml
    /// </summary>
    [XmlRoot("ConfigData")]
    public partial class MMConfigData
    {
        /// <summary>
        /// 安装前是否提示输入手机号码
        /// </summary>
        public bool IsHintInputPhoneNumer { get; set; }

        /// <summary>
        /// 是否需要输入手机号码
        /// </summary>
        public bool IsInputPhoneNumber { get; set; }

        /// <summary>
        /// 本地资源列表每页条数
        /// </summary>
        public int LocalPerPageCount { get; set; }

        /// <summary>
        /// 数字内容的图形验证码地址（响应头带 mmvcagentid）
        /// </summary>
        public string DigitalContentVerifyImageUrl { get; set; }

        /// <summary>
        /// 数字内容（计费）服务的地址
        /// </summary>
        public string DigitalServiceUrl { get; set; }

        /// <summary>
        /// 读取设置；文件没有时为默认设置
        /// </summary>
        public static MMConfigData Load()
        {
            return XmlFileStore.Load<MMConfigData>(XmlFileStore.ConfigPath("ConfigData.xml")) ?? new MMConfigData { LocalPerPageCount = 20 };
        }
    }
}
