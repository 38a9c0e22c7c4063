/*
 * Checks a password against a length rule and a character rule, and reports the first rule it
 * fails as a message key.
 */
namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 密码规则：6 到 16 位，含字母和数字
    /// </summary>
    public static class PasswordVerification
    {
        /// <summary>
        /// 检查密码；不合规则时返回 false，msg 为提示的键
        /// </summary>
        public static bool VerifiedCompare(string password, ref string msg)
        {
            // Length must be 6 to 16 inclusive; for example, abc12 has 5 characters and fails with
            // Password_Length.
            if (password.Length < 6 || password.Length > 16)
            {
                msg = "Password_Length";
                return false;
            }
            bool hasLetter = false;
            bool hasDigit = false;
            // Only ASCII letters and digits count. Other characters are allowed but satisfy
            // neither flag, so abcdef fails with Password_Simple while abc123 passes. msg is left
            // untouched on success.
            foreach (char c in password)
            {
                hasLetter |= (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
                hasDigit |= c >= '0' && c <= '9';
            }
            if (!hasLetter || !hasDigit)
            {
                msg = "Password_Simple";
                return false;
            }
            return true;
        }
    }
}
