namespace Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice
{
    /// <summary>
    /// 收藏的标签
    /// </summary>
    public class CategoryTagsEntity
    {
        /// <summary>
        /// 标签名
        /// </summary>
        public string name { get; set; }
    }
}
