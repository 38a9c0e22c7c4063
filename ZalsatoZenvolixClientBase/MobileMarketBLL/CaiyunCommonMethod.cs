/*
 * Maps between cloud backup file names and CaiyunFileType values by comparing names with enum
 * names regardless of case, so "Sms", "SMS" and "sms" all give SMS.
 */
using System;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 彩云中备份文件的种类
    /// </summary>
    public enum CaiyunFileType
    {
        /// <summary>图片</summary>
        Picture,
        /// <summary>音乐</summary>
        Music,
        /// <summary>视频</summary>
        Video,
        /// <summary>短信</summary>
        SMS,
        /// <summary>联系人</summary>
        Contact,
        /// <summary>应用</summary>
        App,
        /// <summary>书籍</summary>
        Book
    }

    /// <summary>
    /// 彩云备份文件的命名：每类内容一个文件，以种类命名（短信为 "Sms"）
    /// </summary>
    public static class CaiyunCommonMethod
    {
        /// <summary>
        /// 备份文件名对应的种类（不分大小写），不是备份文件时为null
        /// </summary>
        public static CaiyunFileType? GetTypeByString(string contentName)
        {
            // Linear scan over every enum value; a null or unmatched name matches nothing and
            // gives null.
            foreach (CaiyunFileType type in Enum.GetValues(typeof(CaiyunFileType)))
            {
                if (string.Equals(type.ToString(), contentName, StringComparison.OrdinalIgnoreCase))
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>
        /// 种类的备份文件名
        /// </summary>
        public static string GetContentName(CaiyunFileType type)
        {
            // Only SMS is special-cased; other types use their enum name, e.g. Picture gives
            // "Picture", and each name maps back to its type through GetTypeByString.
            return type == CaiyunFileType.SMS ? "Sms" : type.ToString();
        }
    }
}
