/*
 * The client's single global model, built when the type is initialized. The constructor creates
 * only the phone list and the USB and wireless monitors. Settings, interface text, login, the
 * offline flag and the possible-device model are assigned from outside later. The version
 * properties read ConfigData, so they need ConfigData to be set first.
 */
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 客户端的全局模型
    /// </summary>
    public partial class ZenvolixGlobalModel
    {
        /// <summary>
        /// The static readonly initializer runs once, and the private constructor means this is the
        /// only instance.
        /// </summary>
        private static readonly ZenvolixGlobalModel _instance = new ZenvolixGlobalModel();

        private ZenvolixGlobalModel()
        {
            this.MobileManagerModel = new MobileManagerModel();
            this.DeviceInfoMonitorModel = new DeviceInfoMonitorModel();
            this.WifiDeviceInfoMonitorModel = new WifiDeviceInfoMonitorModel();
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static ZenvolixGlobalModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 已连接的手机
        /// </summary>
        public MobileManagerModel MobileManagerModel { get; private set; }

        /// <summary>
        /// 程序设置
        /// </summary>
        public ConfigData ConfigData { get; set; }

        /// <summary>
        /// 界面文字
        /// </summary>
        public Globalization Globalization { get; set; }

        /// <summary>
        /// 登录
        /// </summary>
        public MMLoginModel LoginModel { get; set; }

        /// <summary>
        /// 是否离线模式
        /// </summary>
        public bool IsOffline { get; set; }

        /// <summary>
        /// 程序版本
        /// </summary>
        public string CurrentVersion
        {
            // Reading this before ConfigData is assigned throws a NullReferenceException.
            get { return this.ConfigData.Version; }
        }

        /// <summary>
        /// 显示用的版本
        /// </summary>
        public string DisplayCurrentVersion
        {
            // For example, a Version of "2.1" gives "V2.1".
            get { return "V" + this.CurrentVersion; }
        }

        /// <summary>
        /// 数据线连接的手机的监视
        /// </summary>
        public DeviceInfoMonitorModel DeviceInfoMonitorModel { get; private set; }

        /// <summary>
        /// 无线连接的手机的监视
        /// </summary>
        public WifiDeviceInfoMonitorModel WifiDeviceInfoMonitorModel { get; private set; }

        /// <summary>
        /// 可能是安卓手机的USB设备
        /// </summary>
        public PossibleAndroidDeviceModel PossibleAndroidDeviceModel { get; set; }
    }
}
