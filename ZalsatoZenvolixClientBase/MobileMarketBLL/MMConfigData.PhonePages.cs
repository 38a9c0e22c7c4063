using System.Xml.Serialization;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    public partial class MMConfigData
    {
        /// <summary>
        /// 初始为提示
        /// </summary>
        public MMConfigData()
        {
            this.IsHintInputPhoneNumer = true;
        }

        /// <summary>
        /// 卸载应用前是否提示确认
        /// </summary>
        public bool UninstallPrompt { get; set; }

        /// <summary>
        /// 安装前是否请用户填写手机号码
        /// </summary>
        public bool IsInputPhoneNumber { get; set; }

        /// <summary>
        /// 当前手机是否还需提示填写号码（每次换手机时重置，填写后不再提示；不保存）
        /// </summary>
        [XmlIgnore]
        public bool IsHintInputPhoneNumer { get; set; }
    }
}
