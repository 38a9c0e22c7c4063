/*
 * Holds the market client's single application model and the factory for its web service. Init
 * must run first. It loads MMConfigData and publishes it to ZenvolixGlobalModel, where the factory
 * later reads the service URLs. It then configures AndroidManager, loads strings, proxy and user
 * cache, creates the login models, runs InitStore and drops the cached install statistics.
 * GetAuthInfo and MMZebraWSFactory.CreateInstance build fresh credentials from the current time on
 * each call.
 */
using System;
using System.IO;
using Zalsato.Android;
using Zalsato.Windows;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 市场客户端的应用模型：设置、代理、登录
    /// </summary>
    public partial class MMApplicationModel : ApplicationModel<MMConfigData, ServerConfigData>
    {
        /// <summary>
        /// Built eagerly by the static initializer. The private constructor creates the factory, so
        /// MMZebraWSFactory is set before Init runs.
        /// </summary>
        private static readonly MMApplicationModel _instance = new MMApplicationModel();

        private MMApplicationModel()
        {
            this.MMZebraWSFactory = new MMZebraWSFactory();
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static MMApplicationModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 是否离线模式
        /// </summary>
        public bool IsOffline
        {
            // Holds no state of its own: offline mode is read from and written to
            // ZenvolixGlobalModel.
            get { return ZenvolixGlobalModel.Instance.IsOffline; }
            set { ZenvolixGlobalModel.Instance.IsOffline = value; }
        }

        /// <summary>
        /// 代理设置
        /// </summary>
        public WebProxyModel WebProxyModel { get; private set; }

        /// <summary>
        /// 自动登录
        /// </summary>
        public IAutoLoginModel AutoLoginModel { get; private set; }

        /// <summary>
        /// 市场 Web 服务
        /// </summary>
        public MMZebraWSFactory MMZebraWSFactory { get; private set; }

        /// <summary>
        /// 读取程序数据目录中的设置（含手机替身的设置）、字符串表、代理设置、用户缓存和本地资源，创建登录模型
        /// </summary>
        public void Init()
        {
            this.ConfigData = ZenvolixBase.ConfigData.Load<MMConfigData>();
            // Publishing the same object globally lets code that reads
            // ZenvolixGlobalModel.ConfigData, such as the factory, see these settings.
            ZenvolixGlobalModel.Instance.ConfigData = this.ConfigData;
            // An empty PhonesFolder leaves AndroidManager's folder as it was; otherwise the
            // setting is taken as relative to the application base directory.
            if (!string.IsNullOrEmpty(ZenvolixGlobalModel.Instance.ConfigData.PhonesFolder))
            {
                AndroidManager.PhonesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ZenvolixGlobalModel.Instance.ConfigData.PhonesFolder);
            }
            // An empty setting is passed on as null rather than as an empty string.
            AndroidManager.ConflictProcessName = string.IsNullOrEmpty(ZenvolixGlobalModel.Instance.ConfigData.AdbConflictProcessName) ? null : ZenvolixGlobalModel.Instance.ConfigData.AdbConflictProcessName;
            ZenvolixGlobalModel.Instance.Globalization = Globalization.Load();
            this.WebProxyModel = WebProxyModel.Load();
            UserCacheModel.Instance.Load();
            ZenvolixGlobalModel.Instance.LoginModel = new MMLoginModel();
            this.AutoLoginModel = new AutoLoginModel();
            this.InitStore();
            // Load on the install statistics only drops the cached counts; the XML file is read on
            // the next access.
            MMMainModel.Instance.ClientInstallInfoModel.Load();
            ShellFolders.EnsureDesktop();
        }

        /// <summary>
        /// 调用服务时的认证信息："版本|时间|签名"，签名为三者的 MD5
        /// </summary>
        public string GetAuthInfo()
        {
            string version = ZenvolixGlobalModel.Instance.CurrentVersion;
            string time = DateTime.Now.Ticks.ToString();
            // For version V and ticks T the result is V|T| followed by the MD5 of V|T| plus
            // DataCryptoKey, so the key itself appears only inside the hash.
            return version + "|" + time + "|" + CommonUtility.MD5Encoding(version + "|" + time + "|" + CommonUtility.DataCryptoKey);
        }
    }

    /// <summary>
    /// 创建设置好地址和认证头的市场 Web 服务
    /// </summary>
    public class MMZebraWSFactory
    {
        /// <summary>
        /// 创建服务
        /// </summary>
        public MMZebraWS CreateInstance()
        {
            MMZebraWS ws = new MMZebraWS();
            // The two settings are concatenated with no separator added between them.
            ws.Url = ZenvolixGlobalModel.Instance.ConfigData.ServiceBaseUrl + ZenvolixGlobalModel.Instance.ConfigData.WsUrl;
            string guid = Guid.NewGuid().ToString();
            // Example: for the GUID string 0f8fad5b-d9cb-469f-a165-70867728950e the key is 0f8fad
            // and the password source is 5b-d9c$0f8fad$ followed by the current ticks; both values
            // pass through CommonUtility.Encrypt.
            string key = guid.Substring(0, 6);
            ws.ZalsatoSoapHeaderValue = new ZalsatoSoapHeader
            {
                UserID = CommonUtility.Encrypt(key),
                PassWord = CommonUtility.Encrypt(guid.Substring(6, 6) + "$" + key + "$" + DateTime.Now.Ticks)
            };
            return ws;
        }
    }
}
