/*
 * Loads interface strings from an XML table into a dictionary once, then looks them up by key,
 * falling back to the key itself.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 界面文字，按键读自 Config\Strings.xml（&lt;String Key="..."&gt;文字&lt;/String&gt;）
    /// </summary>
    public class Globalization
    {
        private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        /// <summary>
        /// 读取字符串表
        /// </summary>
        public static Globalization Load()
        {
            Globalization globalization = new Globalization();
            string path = XmlFileStore.ConfigPath("Strings.xml");
            // A missing file leaves the table empty, so every lookup returns its key.
            if (File.Exists(path))
            {
                foreach (XElement item in XDocument.Load(path).Root.Elements("String"))
                {
                    // A duplicate `Key` keeps the last element's text. An element without a `Key`
                    // attribute casts to a null key, which the dictionary rejects with an
                    // exception.
                    globalization._strings[(string)item.Attribute("Key")] = item.Value;
                }
            }
            return globalization;
        }

        /// <summary>
        /// 键对应的文字；没有时返回键本身
        /// </summary>
        public string GetString(string key)
        {
            string text;
            // A null key returns null without a lookup.
            return key != null && _strings.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// 键对应的文字，以参数格式化
        /// </summary>
        public string GetString(string key, params object[] args)
        {
            // An unknown key becomes the format string itself, so `args` are applied to the key
            // text.
            return string.Format(this.GetString(key), args);
        }
    }
}
