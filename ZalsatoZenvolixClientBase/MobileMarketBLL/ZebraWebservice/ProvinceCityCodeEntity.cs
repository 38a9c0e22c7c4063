/*
 * Holds a province or city row returned by the service, displayed by its name.
 */
namespace Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice
{
    /// <summary>
    /// 省或市；省的上级代码为 "0000"
    /// </summary>
    public class ProvinceCityCodeEntity
    {
        /// <summary>标识</summary>
        public string Id { get; set; }
        /// <summary>代码</summary>
        public string Code { get; set; }
        /// <summary>名称</summary>
        public string Name { get; set; }
        /// <summary>上级代码</summary>
        public string SuperiorCode { get; set; }

        /// <summary>
        /// 列表中显示名称
        /// </summary>
        public override string ToString()
        {
            // List controls call `ToString` for display text, so they show `Name`; a null `Name`
            // yields null.
            return this.Name;
        }
    }
}
