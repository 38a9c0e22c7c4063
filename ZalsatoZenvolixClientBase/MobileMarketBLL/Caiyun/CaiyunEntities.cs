namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun
{
    /// <summary>
    /// 获取短信动态密码的结果：resultCode "0" 已发送
    /// </summary>
    public class GetDyncPasswdResEntity
    {
        /// <summary>结果码，"0" 为成功</summary>
        public string resultCode { get; set; }
        /// <summary>结果说明</summary>
        public string desc { get; set; }
        /// <summary>彩云帐号（手机号码）</summary>
        public string msisdn { get; set; }
    }

    /// <summary>
    /// 以动态密码登录（第三方登录）的结果：resultCode "0" 时带有令牌
    /// </summary>
    public class GetThirdResEntity
    {
        /// <summary>结果码，"0" 为成功</summary>
        public string resultCode { get; set; }
        /// <summary>结果说明</summary>
        public string desc { get; set; }
        /// <summary>彩云帐号（手机号码）</summary>
        public string msisdn { get; set; }
        /// <summary>之后调用所用的令牌</summary>
        public string token { get; set; }
    }

    /// <summary>
    /// 彩云中的目录
    /// </summary>
    public class CatalogInfoEntity
    {
        /// <summary>目录编号</summary>
        public string catalogID { get; set; }
        /// <summary>目录名</summary>
        public string catalogName { get; set; }
        /// <summary>上级目录编号</summary>
        public string parentCatalogId { get; set; }
    }

    /// <summary>
    /// 彩云中的文件
    /// </summary>
    public class ContentInfoEntity
    {
        /// <summary>文件编号</summary>
        public string contentID { get; set; }
        /// <summary>文件名</summary>
        public string contentName { get; set; }
        /// <summary>所在目录编号</summary>
        public string parentCatalogId { get; set; }
    }

    /// <summary>
    /// 目录列表的结果：一页子目录与文件
    /// </summary>
    public class GetDiskResEntity
    {
        /// <summary>结果码，"0" 为成功</summary>
        public string resultCode { get; set; }
        /// <summary>结果说明</summary>
        public string desc { get; set; }
        /// <summary>子目录</summary>
        public CatalogInfoEntity[] catalogList { get; set; }
        /// <summary>文件</summary>
        public ContentInfoEntity[] contentList { get; set; }
        /// <summary>目录中的子目录与文件总数</summary>
        public int nodeCount { get; set; }
    }

    /// <summary>
    /// 手机备份目录的列表，并说明是否备份过短信和联系人
    /// </summary>
    public class MMDiskResEntity : GetDiskResEntity
    {
        /// <summary>备份过短信</summary>
        public bool IsHaveSms { get; set; }
        /// <summary>备份过联系人</summary>
        public bool IsHaveContact { get; set; }
    }
}
