namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 客户端的全局模型
    /// </summary>
    public class ZenvolixGlobalModel
    {
        private static readonly ZenvolixGlobalModel _instance = new ZenvolixGlobalModel();

        private ZenvolixGlobalModel()
        {
            this.MobileManagerModel = new MobileManagerModel();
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
    }
}
