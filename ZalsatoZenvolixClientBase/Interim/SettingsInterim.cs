// Interim, until the settings issue (MMApplicationModel, Globalization) is merged: only the
// members that the phone-connection files call, so that they compile. Delete this file when
// merging that work.
namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 市场客户端的应用程序模型（临时：只有连接手机的文件用到的成员）
    /// </summary>
    public class MMApplicationModel : ApplicationModel<MMConfigData, ServerConfigData>
    {
        private static readonly MMApplicationModel _instance = new MMApplicationModel();

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static MMApplicationModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 离线登录
        /// </summary>
        public bool IsOffline { get; set; }
    }
}

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 字符串表（临时：返回键本身及其参数）
    /// </summary>
    public class Globalization
    {
        /// <summary>
        /// 键对应的文字
        /// </summary>
        public string GetString(string key, params object[] args)
        {
            return args.Length == 0 ? key : key + ": " + string.Join(", ", args);
        }
    }

    public partial class ZenvolixGlobalModel
    {
        private readonly Globalization _globalization = new Globalization();

        /// <summary>
        /// 字符串表
        /// </summary>
        public Globalization Globalization
        {
            get { return _globalization; }
        }
    }
}
