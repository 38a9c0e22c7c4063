using Newtonsoft.Json;

namespace Zalsato.Json
{
    /// <summary>
    /// 页面脚本传来的 JSON 与对象的转换（Newtonsoft.Json）
    /// </summary>
    public static class JavaScriptConvert
    {
        /// <summary>
        /// JSON 转为对象
        /// </summary>
        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 对象转为 JSON
        /// </summary>
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
