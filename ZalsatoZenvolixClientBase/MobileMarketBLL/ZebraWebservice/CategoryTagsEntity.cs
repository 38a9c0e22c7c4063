namespace Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice
{
    /// <summary>
    /// 收藏的标签
    /// </summary>
    public class CategoryTagsEntity
    {
        /// <summary>
        /// 标签编号
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 标签名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid { get; set; }
    }
}
