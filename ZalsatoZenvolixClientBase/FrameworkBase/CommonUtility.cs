/*
 * Helpers that hash a string to MD5 hex and encrypt or decrypt text with the Rijndael provider
 * under a built-in passphrase. Encrypt and Decrypt invert each other only because both pass the
 * same passphrase, UTF-8 for the text and ASCII for the key.
 */
using System.Security.Cryptography;
using System.Text;
using Zalsato.Crypto;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public static class CommonUtility
    {
        /// <summary>
        /// 数据加密的密钥
        /// </summary>
        public static string DataCryptoKey
        {
            // Changing this value leaves data encrypted earlier undecryptable by Decrypt.
            get { return "Zenvolix-Client-Data"; }
        }

        /// <summary>
        /// 字符串（UTF-8）的 MD5，32 位小写十六进制
        /// </summary>
        public static string MD5Encoding(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder builder = new StringBuilder();
                // Null is hashed as the empty string. Each of the 16 digest bytes becomes two
                // lowercase hex digits, so the result is 32 characters.
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)))
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// 以 DataCryptoKey 加密
        /// </summary>
        public static string Encrypt(string text)
        {
            return RijndaelProvider.Instance.Encrypto2Str(text, DataCryptoKey, Encoding.UTF8, Encoding.ASCII);
        }

        /// <summary>
        /// 以 DataCryptoKey 解密
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            return RijndaelProvider.Instance.Decrypto2Str(cipherText, DataCryptoKey, Encoding.UTF8, Encoding.ASCII);
        }
    }
}
