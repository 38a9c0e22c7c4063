using System.Collections.Generic;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Entity
{
    /// <summary>
    /// 收藏与标签操作的结果
    /// </summary>
    public class MsgResults
    {
        /// <summary>结果代码，ErrorCode 的值</summary>
        public int Code { get; set; }
        /// <summary>提示</summary>
        public string Message { get; set; }
        /// <summary>涉及的收藏应用</summary>
        public List<CollectAppEntity> CollectAppList { get; set; }
        /// <summary>涉及的标签</summary>
        public List<CategoryTagsEntity> CategoryTagsList { get; set; }
    }

    /// <summary>
    /// 下载的优先级，从高到低
    /// </summary>
    public enum PriorityType
    {
        /// <summary>最高，不在页面上显示状态</summary>
        High,
        /// <summary>页面上点击的下载或安装</summary>
        Fash,
        /// <summary>页面上点击的资源包</summary>
        Senior,
        /// <summary>收藏时排队的下载</summary>
        List,
        /// <summary>最低</summary>
        Low
    }
}
