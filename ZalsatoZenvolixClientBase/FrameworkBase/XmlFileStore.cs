/*
 * Reads and writes a single object as an XML file using XmlSerializer, and builds paths under the
 * Config folder of the program's data directory.
 */
using System.IO;
using System.Xml.Serialization;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 以 XML 文件保存对象
    /// </summary>
    public static class XmlFileStore
    {
        /// <summary>
        /// 读取；文件不存在时返回 null
        /// </summary>
        public static T Load<T>(string path) where T : class
        {
            // A missing file gives null. An unreadable or malformed file throws from OpenRead or
            // Deserialize.
            if (!File.Exists(path))
            {
                return null;
            }
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// 保存，目录不存在时创建
        /// </summary>
        public static void Save<T>(string path, T value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // File.Create replaces any existing content.
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
            }
        }

        /// <summary>
        /// 程序数据目录下 Config 目录中的文件
        /// </summary>
        public static string ConfigPath(string fileName)
        {
            // For example, with data directory C:\App, "a.xml" becomes C:\App\Config\a.xml.
            return Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "Config"), fileName);
        }
    }
}
