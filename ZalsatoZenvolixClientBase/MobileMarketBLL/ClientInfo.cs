namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 给页面脚本的客户端信息：用户、地区、渠道、手机与阅读插件的状态
    /// </summary>
    public class ClientInfo
    {
        /// <summary>用户标识</summary>
        public string UserID { get; set; }
        /// <summary>省代码</summary>
        public string Province { get; set; }
        /// <summary>市代码</summary>
        public string City { get; set; }
        /// <summary>渠道类型</summary>
        public string channelType { get; set; }
        /// <summary>渠道地区</summary>
        public string channelArea { get; set; }
        /// <summary>客户端版本</summary>
        public string ClientVersion { get; set; }
        /// <summary>手机状态：NoMobile、MobileConnecting、NoSD、MobileConnected</summary>
        public string StateCode { get; set; }
        /// <summary>阅读插件："0" 已装，"1" 未装</summary>
        public string ReadPlugState { get; set; }
        /// <summary>手机 IMEI</summary>
        public string Imei { get; set; }
        /// <summary>手机品牌</summary>
        public string Brand { get; set; }
        /// <summary>手机型号</summary>
        public string Model { get; set; }
    }
}
