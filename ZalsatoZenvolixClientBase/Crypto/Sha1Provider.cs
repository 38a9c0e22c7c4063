/*
 * Computes the SHA-1 of a file's contents as a lowercase hex string. The file is read through a
 * stream, so it is not loaded into memory all at once.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Zalsato.Crypto
{
    /// <summary>
    /// SHA1 摘要
    /// </summary>
    public class Sha1Provider
    {
        private static readonly Sha1Provider _instance = new Sha1Provider();

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static Sha1Provider Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 文件内容的 SHA1，40 位小写十六进制
        /// </summary>
        public string HashFile2Str(string path)
        {
            using (SHA1 sha1 = SHA1.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                StringBuilder builder = new StringBuilder();
                foreach (byte b in sha1.ComputeHash(stream))
                {
                    // "x2" writes each byte as two lowercase digits with a leading zero, e.g. 0x0A
                    // gives "0a", so the 20 hash bytes always give 40 characters.
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
