/*
 * Holds the log category and result-code enums, plus two helpers: one writes debug log lines
 * prefixed with a category, the other turns version text or a number into an integer version code.
 */
using System.Text;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 写日志的功能类别
    /// </summary>
    public enum FuncType
    {
        /// <summary>全部</summary>
        All,
        /// <summary>动漫</summary>
        动漫
    }

    /// <summary>
    /// 收藏与标签操作的结果代码
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>成功</summary>
        SUCCESS = 0,
        /// <summary>失败</summary>
        FAILURE = 1,
        /// <summary>已经收藏过</summary>
        COLLECTED = 2
    }

    /// <summary>
    /// 工具方法：日志、版本号转换
    /// </summary>
    public static class ToolModel
    {
        /// <summary>
        /// 写调试日志，以功能类别开头
        /// </summary>
        public static void WriteLog(FuncType? funcType, string format, params object[] args)
        {
            // The prefix is the category name in brackets, or [-] when the category is null; for
            // example, All with format "x={0}" and argument 5 writes [All] x=5.
            ZalsatoGlobalModel.Instance.Logger.WriteDebugLog("[" + (funcType.HasValue ? funcType.Value.ToString() : "-") + "] " + string.Format(format, args));
        }

        /// <summary>
        /// 版本文字转为版本号：取其中的数字，如 "1.2.3" 为 123；没有数字时为0
        /// </summary>
        public static void OutPutStr(ref int value, string text)
        {
            // Keeps only digit characters, so 1.2.3 becomes 123 and v2.10 becomes 210; null text
            // counts as empty.
            StringBuilder digits = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (char.IsDigit(c))
                {
                    digits.Append(c);
                }
            }
            int parsed;
            // No digits at all, or more digits than fit an int (such as 12345678901), make the
            // parse fail and give 0.
            value = int.TryParse(digits.ToString(), out parsed) ? parsed : 0;
        }

        /// <summary>
        /// 版本号原样取出
        /// </summary>
        public static void OutPutStr(ref int value, int code)
        {
            value = code;
        }
    }
}
