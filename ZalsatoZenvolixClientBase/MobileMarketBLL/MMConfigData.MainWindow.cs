/*
 * Adds the main window's page addresses and user options to MMConfigData. SaveSettings writes back
 * only five options, two of which (UninstallPrompt and IsInputPhoneNumber) come from other parts
 * of the class. It does this by editing the loaded XML in place, so every other element of
 * Config\ConfigData.xml is kept as read.
 */
using System.Xml.Linq;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 主窗口的设置：商城各栏目的页面地址、后台管理系统地址，以及用户在设置窗口中改的选项
    /// </summary>
    public partial class MMConfigData
    {
        /// <summary>首页</summary>
        public string IndexUrl { get; set; }
        /// <summary>省级专区</summary>
        public string ProvinceCityUrl { get; set; }
        /// <summary>热门包</summary>
        public string HotPackageUrl { get; set; }
        /// <summary>应用中心</summary>
        public string ResourceSoftwareUrl { get; set; }
        /// <summary>音乐</summary>
        public string MusicUrl { get; set; }
        /// <summary>阅读</summary>
        public string ReadUrl { get; set; }
        /// <summary>动漫</summary>
        public string AnimeUrl { get; set; }
        /// <summary>视频</summary>
        public string VideoUrl { get; set; }
        /// <summary>后台管理系统</summary>
        public string ManagementUrl { get; set; }
        /// <summary>页面地址签名的密钥</summary>
        public string InnerUrlKey { get; set; }
        /// <summary>阅读插件的包名</summary>
        public string ReadPlugPackageName { get; set; }

        /// <summary>关闭主窗口时最小化到托盘</summary>
        public bool IsMinClose { get; set; }
        /// <summary>开机启动</summary>
        public bool RunComputerStart { get; set; }
        /// <summary>退出时确认</summary>
        public bool ExitPrompt { get; set; }

        /// <summary>
        /// 把设置窗口中改的选项写回 Config\ConfigData.xml（文件中的其他设置不变）
        /// </summary>
        public void SaveSettings()
        {
            string path = XmlFileStore.ConfigPath("ConfigData.xml");
            // The file must already exist; XDocument.Load throws when it is missing.
            XDocument document = XDocument.Load(path);
            // SetElementValue replaces the element's value, or adds the element under the root
            // when it is absent. Values are written as lowercase true or false, the form
            // XmlSerializer reads for a bool.
            document.Root.SetElementValue("IsMinClose", this.IsMinClose ? "true" : "false");
            document.Root.SetElementValue("RunComputerStart", this.RunComputerStart ? "true" : "false");
            document.Root.SetElementValue("ExitPrompt", this.ExitPrompt ? "true" : "false");
            document.Root.SetElementValue("UninstallPrompt", this.UninstallPrompt ? "true" : "false");
            document.Root.SetElementValue("IsInputPhoneNumber", this.IsInputPhoneNumber ? "true" : "false");
            // Saving rewrites the whole file with the edited tree.
            document.Save(path);
        }
    }
}
