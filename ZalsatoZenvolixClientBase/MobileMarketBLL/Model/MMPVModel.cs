/*
 * Sends one page-view count for an MMPVType page to the market service.
 */
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 统计的页面
    /// </summary>
    public enum MMPVType
    {
        /// <summary>手机管家</summary>
        TM,
        /// <summary>手机应用菜单</summary>
        RecommendApplicationMenu,
        /// <summary>本地资源</summary>
        LocalManage,
        /// <summary>最近下载</summary>
        RecentlyApplication,
        /// <summary>工具箱</summary>
        ToolOfBox,
        /// <summary>操作日志</summary>
        AddOperationLog
    }

    /// <summary>
    /// 向市场报告一次页面访问（离线时不报告，结果为 false）
    /// </summary>
    public class MMPVModel : ZalsatoExecuteAsynModel<bool>
    {
        /// <summary>
        /// 以页面创建
        /// </summary>
        public MMPVModel(MMPVType pvType)
        {
            this.PVType = pvType;
        }

        /// <summary>
        /// 页面
        /// </summary>
        public MMPVType PVType { get; private set; }

        protected override bool Execute()
        {
            // The offline flag is checked when Execute runs, not when the model is created.
            if (MMApplicationModel.Instance.IsOffline)
            {
                return false;
            }
            MMLoginModel login = ZenvolixGlobalModel.Instance.LoginModel;
            // Sends the enum name as the page, for example ToolOfBox, and a null user name when
            // there is no login model; the service's bool becomes the result.
            return MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().MMAddPV(login == null ? null : login.UserName, this.PVType.ToString(), MMApplicationModel.Instance.GetAuthInfo());
        }
    }
}
