/*
 * Single instance that exposes the client package settings from the global configuration and
 * relays install requests to the InstallCaiyun subscribers; it holds no state of its own and reads
 * the configuration on each access.
 */
using System;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 彩云客户端在市场中的安装包，与"安装彩云客户端"的请求
    /// </summary>
    public class CaiyunResourceHistoryModel
    {
        /// <summary>
        /// Created once when the type is initialized; the private constructor keeps others from
        /// making more.
        /// </summary>
        private static readonly CaiyunResourceHistoryModel _instance = new CaiyunResourceHistoryModel();

        private CaiyunResourceHistoryModel()
        {
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static CaiyunResourceHistoryModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 彩云客户端的安装包（来自程序设置）
        /// </summary>
        public CaiyunApkConfig CaiyunApkConfig
        {
            get { return ZenvolixGlobalModel.Instance.ConfigData.CaiyunApkConfig; }
        }

        /// <summary>
        /// 用户要安装彩云客户端
        /// </summary>
        public event EventHandler<CommonEventArgs<string>> InstallCaiyun;

        /// <summary>
        /// 请求安装彩云客户端
        /// </summary>
        public void OnInstallCaiyun(CommonEventArgs<string> e)
        {
            // The delegate is copied so it cannot become null between the check and the call; with
            // no subscriber the request is dropped.
            EventHandler<CommonEventArgs<string>> handler = this.InstallCaiyun;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
