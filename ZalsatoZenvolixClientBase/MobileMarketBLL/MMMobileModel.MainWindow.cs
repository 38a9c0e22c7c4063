using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 阅读插件是否装在这部手机上
    /// </summary>
    public partial class MMMobileModel
    {
        private MMInstallModel _mmInstallModel;

        /// <summary>
        /// 阅读插件的安装状态
        /// </summary>
        public MMInstallModel MMInstallModel
        {
            get { return _mmInstallModel ?? (_mmInstallModel = new MMInstallModel(this)); }
        }
    }

    /// <summary>
    /// 阅读插件（设置 ReadPlugPackageName）的安装状态：已装为 Normal，否则为 NoAction
    /// </summary>
    public class MMInstallModel
    {
        private readonly MMMobileModel _mobileModel;

        internal MMInstallModel(MMMobileModel mobileModel)
        {
            _mobileModel = mobileModel;
        }

        /// <summary>
        /// 安装状态
        /// </summary>
        public CommonState ModelState
        {
            get
            {
                string package = MMApplicationModel.Instance.ConfigData.ReadPlugPackageName;
                return _mobileModel.MobileDeviceInfo.MyAppInfo.Find(app => app.packageName == package) != null ? CommonState.Normal : CommonState.NoAction;
            }
        }
    }
}
