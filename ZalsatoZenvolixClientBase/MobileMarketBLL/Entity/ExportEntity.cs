using System.Collections.Generic;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Entity
{
    /// <summary>
    /// 离线包：页面要求导出的包，及其两个菜单、两张广告图和应用
    /// </summary>
    public class ExportEntity
    {
        /// <summary>包标识，即离线功能（OffFuncEnum）的值</summary>
        public string PackageID { get; set; }
        /// <summary>包名</summary>
        public string PackageName { get; set; }
        /// <summary>菜单一</summary>
        public string MenuName_1 { get; set; }
        /// <summary>菜单二</summary>
        public string MenuName_2 { get; set; }
        /// <summary>广告图一</summary>
        public string ADImageUrl_1 { get; set; }
        /// <summary>广告图二</summary>
        public string ADImageUrl_2 { get; set; }
        /// <summary>包中应用的资源标识</summary>
        public List<string> ResourceIDs { get; set; }
    }
}
