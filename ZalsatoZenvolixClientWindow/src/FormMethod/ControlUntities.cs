/*
 * Static helpers for the client window: a phone-number shape check, a cut that fits a string into
 * eight GB2312 bytes, and daily text logging of messages and exceptions. Both log methods build
 * the same per-day file path under ZebraLog in the current directory, create the folder if it is
 * absent, and append one line each. The two DEBUG-only methods run a backup of a BookModel for the
 * current mobile model and take debug output.
 */
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup;
using Zalsato.FrameworkBase;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Zalsato.Zenvolix.Client.Window.FormMethod
{
    public class ControlUntities
    {
        /// <summary>
        /// Set once by the static constructor before first use, but the public setter lets callers
        /// replace it.
        /// </summary>
        public static ControlUntities Instance { get; set; }

        static ControlUntities()
        {
            Instance = new ControlUntities();
        }

        public void ClassifyApp()
        {

        }
        public Regex DeterminePhoneRegex = new Regex(@"^1(3[0-9]|4[7]|5[0-9]|8[0-9])\d{8}$");
        public bool Determine_Phone(string phone)
        {
            if (string.IsNullOrEmpty(phone))
            {
                return false;
            }

            // Only the length and the leading '1' are checked, so "12345678901" passes while
            // "22345678901" and any 10-digit string fail.
            if (phone.Length == 11)
            {
                if (phone[0] != '1')
                {
                    return false;
                }

                return true;
            }
            return false;


        }


        /// <summary>
        /// 截取八个字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string SpliteEightChar(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                // Starts from the first eight characters and drops one at a time until the GB2312
                // byte count is at most 8; Chinese characters take two bytes, so a six-character
                // Chinese name (12 bytes) comes back as its first four characters.
                int count = str.Length >= 8 ? 8 : str.Length;
                for (int i = count; i > 0; i--)
                {
                    var newstr = str.Substring(0, i);

                    int bytecount = Encoding.GetEncoding("GB2312").GetByteCount(newstr);
                    if (bytecount <= 8)
                    {
                        return newstr;
                    }
                }
            }

            // Null or empty input is returned unchanged.
            return str;
        }


        /// <summary>
        /// 写Log
        /// </summary>
        /// <param name="str"></param>
        public void WriteLog(string str)
        {
            string _FilePath = ZalsatoGlobalModel.Instance.CurrentDirectory + "\\ZebraLog\\";
               
            // The folder is created outside the try, so a failure here reaches the caller, unlike
            // a failed write below.
            if (!Directory.Exists(_FilePath))
            {
                Directory.CreateDirectory(_FilePath);
            }
            // One file per day, named by the yyyy-MM-dd date, so messages and exceptions from the
            // same day share a file.
            string strFileName = _FilePath + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";


            try
            {
                using (StreamWriter sw = File.AppendText(strFileName))
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " -- Message -- "
                      + " -- " + str);
                }
            }
            catch { }
        }
        public void WriteException(Exception ex)
        {
            string _FilePath = ZalsatoGlobalModel.Instance.CurrentDirectory + "\\ZebraLog\\";

            if (!Directory.Exists(_FilePath))
            {
                Directory.CreateDirectory(_FilePath);
            }
            string strFileName = _FilePath + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            try
            {
                using (StreamWriter sw = File.AppendText(strFileName))
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " -- Error -- "
                        + " -- " + ex.Message + "---StackTrace:" + ex.StackTrace);
                }
            }
            catch { }
        }



        /// <summary>
        /// Calls to this method are left out of builds where DEBUG is not defined.
        /// </summary>
        [Conditional("DEBUG")]
        public void Test_BackupSMS()
        {
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }

            ReduceModel rm = new ReduceModel(MMMainModel.Instance.CurrentMobileModel);
            rm.AddBackupReduceModel(new BookModel());
            // The handler is attached before the run starts and disposes the ReduceModel when it
            // reports completion.
            rm.ZalsatoExecuteAsynCompleted += (sender, args) =>
            {
                rm.Dispose();
            };
            rm.ZalsatoExecuteAsyn();
        }

        [Conditional("DEBUG")]
        public void Debug_Out(string id, string func, string msg, params string[] msgs)
        {
            if (msgs == null)
            {
                return;
            }

            // do nothing
            foreach (var item in msgs)
            {
            }
        }
    }
}
