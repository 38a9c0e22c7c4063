/*
 * Encrypts and decrypts strings with Rijndael, deriving both the key and the IV from one
 * passphrase, so the same passphrase and encodings always reproduce the same cipher. Ciphertext
 * travels as Base64. One shared instance serves all callers. Each call builds its own Rijndael
 * object through Create and disposes it, so no cipher state is kept between calls.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Zalsato.Crypto
{
    /// <summary>
    /// Rijndael（AES）加密：密钥经 SHA256 得到 256 位密钥，经 MD5 得到初始向量，密文以 Base64 表示
    /// </summary>
    public class RijndaelProvider
    {
        /// <summary>
        /// Eager static instance. The class has no fields, so one instance can serve every caller.
        /// </summary>
        private static readonly RijndaelProvider _instance = new RijndaelProvider();

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static RijndaelProvider Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 加密为 Base64 字符串
        /// </summary>
        /// <param name="text">明文</param>
        /// <param name="key">密钥</param>
        /// <param name="textEncoding">明文的编码</param>
        /// <param name="keyEncoding">密钥的编码</param>
        public string Encrypto2Str(string text, string key, Encoding textEncoding, Encoding keyEncoding)
        {
            // Create sets Key and IV from the passphrase. Mode and padding stay at the library
            // defaults, so both directions agree as long as the passphrase and key encoding match.
            using (Rijndael rijndael = Create(key, keyEncoding))
            using (ICryptoTransform transform = rijndael.CreateEncryptor())
            {
                // A null text is encrypted as the empty string. With the default padding this
                // still yields one 16-byte block, which is 24 Base64 characters.
                byte[] plain = textEncoding.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(transform.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// 解密 Encrypto2Str 的结果
        /// </summary>
        public string Decrypto2Str(string cipherText, string key, Encoding textEncoding, Encoding keyEncoding)
        {
            using (Rijndael rijndael = Create(key, keyEncoding))
            using (ICryptoTransform transform = rijndael.CreateDecryptor())
            {
                // Text that is not valid Base64 throws here. A different passphrase or key
                // encoding gives another Key and IV, and decryption then usually fails on padding
                // rather than returning text.
                byte[] cipher = Convert.FromBase64String(cipherText);
                return textEncoding.GetString(transform.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Rijndael Create(string key, Encoding keyEncoding)
        {
            byte[] keyBytes = keyEncoding.GetBytes(key);
            Rijndael rijndael = Rijndael.Create();
            using (SHA256 sha = SHA256.Create())
            using (MD5 md5 = MD5.Create())
            {
                // SHA-256 gives exactly the 32 bytes a 256-bit key needs, and MD5 gives exactly
                // the 16 bytes the 128-bit IV needs, so a passphrase of any length fits.
                rijndael.Key = sha.ComputeHash(keyBytes);
                rijndael.IV = md5.ComputeHash(keyBytes);
            }
            return rijndael;
        }
    }
}
