using System.Xml.Serialization;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 商城、下载、安装与数字内容的设置
    /// </summary>
    public partial class MMConfigData
    {
        /// <summary>
        /// 当前手机是否还需提示填写号码（每次换手机时重置，填写后不再提示；不保存）
        /// </summary>
        [XmlIgnore]
        public bool IsHintInputPhoneNumer { get; set; }

        /// <summary>
        /// 安装前是否请用户填写手机号码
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
    }
}
