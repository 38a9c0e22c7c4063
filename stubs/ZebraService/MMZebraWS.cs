// Stand-in for the market's SOAP web service (a server, not rebuilt here): an in-process
// replacement that answers from the users and areas in stubs/data. It works on a copy of that
// data kept in the program's data folder (StandIn\Zebra), so runs never change tracked files.
// A wrong password is refused; an SMS code it "sends" is written to StandIn\Zebra\sms.txt;
// exception reports and uploaded usage records are kept in StandIn\Zebra\Exceptions and \Statistics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// The SOAP header: UserID is a random key, PassWord carries that key between '$' signs;
    /// both encrypted with the data key.
    /// </summary>
    public class ZalsatoSoapHeader
    {
        public string UserID { get; set; }
        public string PassWord { get; set; }
    }

    /// <summary>
    /// The market web service.
    /// </summary>
    public partial class MMZebraWS
    {
        private static readonly object DataLock = new object();
        private static readonly Dictionary<string, string> SentCodes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The service address; it must be on this machine.</summary>
        public string Url { get; set; }

        /// <summary>The SOAP header sent with each call.</summary>
        public ZalsatoSoapHeader ZalsatoSoapHeaderValue { get; set; }

        /// <summary>
        /// The folder of the service's data.
        /// </summary>
        public static string DataFolder
        {
            get { return Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "StandIn"), "Zebra"); }
        }

        /// <summary>
        /// Logs a user in: Status "0" with the user's role and area, "1" for a wrong user or
        /// password, "2" when the user's password is marked too simple.
        /// </summary>
        public UserInfoChannelEntity MMUserLogin(string userName, string password, string provinceCode, string cityCode, string authInfo)
        {
            lock (DataLock)
            {
                XElement user = this.CheckedUser(userName, authInfo);
                if (user == null || (string)user.Attribute("password") != CommonUtility.Decrypt(password))
                {
                    return new UserInfoChannelEntity { Status = "1", LoginMsg = "用户名或密码错误" };
                }
                if ((bool?)user.Attribute("simple") == true)
                {
                    return new UserInfoChannelEntity { Status = "2", LoginMsg = "密码过于简单" };
                }
                ProvinceCityCodeEntity province = this.Area((string)user.Attribute("province"));
                ProvinceCityCodeEntity city = this.Area((string)user.Attribute("city"));
                return new UserInfoChannelEntity
                {
                    Status = "0",
                    LoginMsg = "登录成功",
                    UserId = (string)user.Attribute("id"),
                    RoleName = (string)user.Attribute("role"),
                    ProvinceCode = province == null ? null : province.Code,
                    ProvinceName = province == null ? null : province.Name,
                    CityCode = city == null ? null : city.Code,
                    CityName = city == null ? null : city.Name,
                    ChannelType = (string)user.Attribute("channelType"),
                    ChannelArea = (string)user.Attribute("channelArea")
                };
            }
        }

        /// <summary>
        /// All provinces and cities.
        /// </summary>
        public ProvinceCityCodeEntity[] GetProvinceCityCode(string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                return this.Areas().ToArray();
            }
        }

        /// <summary>
        /// Sends a six-digit code to the user's phone: Status "0" sent, "1" no such user.
        /// </summary>
        public SMSCodeEntity GenSMSCode(string userName, string smsType, string areaCode, string authInfo)
        {
            lock (DataLock)
            {
                XElement user = this.CheckedUser(userName, authInfo);
                if (user == null)
                {
                    return new SMSCodeEntity { status = "1", message = "账号不存在" };
                }
                string code = new Random().Next(100000, 1000000).ToString();
                SentCodes[userName] = code;
                File.AppendAllText(Path.Combine(DataFolder, "sms.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + (string)user.Attribute("phone") + " " + userName + " " + smsType + " " + code + Environment.NewLine);
                return new SMSCodeEntity { status = "0", message = "验证码已发送到您的手机" };
            }
        }

        /// <summary>
        /// Sets a new password with the code sent by GenSMSCode: Status "0" done, "1" no such
        /// user, "2" wrong code.
        /// </summary>
        public MMUpdateUserPassVCodeEntity MMUpdateUserPassVCode(string userName, string smsCode, string newPassword, string areaCode, string authInfo)
        {
            lock (DataLock)
            {
                XElement user = this.CheckedUser(userName, authInfo);
                if (user == null)
                {
                    return new MMUpdateUserPassVCodeEntity { status = "1", message = "账号不存在" };
                }
                string sent;
                if (!SentCodes.TryGetValue(userName, out sent) || sent != smsCode)
                {
                    return new MMUpdateUserPassVCodeEntity { status = "2", message = "验证码错误，请重新输入" };
                }
                SentCodes.Remove(userName);
                this.SetPassword(user, CommonUtility.Decrypt(newPassword));
                return new MMUpdateUserPassVCodeEntity { status = "0", message = "密码已重设" };
            }
        }

        /// <summary>
        /// Changes a password when the old one is right.
        /// </summary>
        public bool MMUpdateUserPass(string userName, string oldPassword, string newPassword, ProvinceCityCodeEntity city, string authInfo)
        {
            lock (DataLock)
            {
                XElement user = this.CheckedUser(userName, authInfo);
                if (user == null || (string)user.Attribute("password") != CommonUtility.Decrypt(oldPassword))
                {
                    return false;
                }
                this.SetPassword(user, CommonUtility.Decrypt(newPassword));
                return true;
            }
        }

        /// <summary>
        /// Keeps an exception report (the user's description and the program's log) in
        /// StandIn\Zebra\Exceptions.
        /// </summary>
        public bool MMUploadException(string userName, string description, string log, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                string folder = Path.Combine(DataFolder, "Exceptions");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, DateTime.Now.Ticks + ".txt"), "User: " + userName + Environment.NewLine + "Description: " + description + Environment.NewLine + log);
                return true;
            }
        }

        /// <summary>
        /// Keeps an uploaded usage record in StandIn\Zebra\Statistics.
        /// </summary>
        public bool MMUploadStatistics(string record, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                XElement.Parse(record);
                string folder = Path.Combine(DataFolder, "Statistics");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, DateTime.Now.Ticks + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".xml"), record);
                return true;
            }
        }

        private void SetPassword(XElement user, string password)
        {
            user.SetAttributeValue("password", password);
            user.SetAttributeValue("simple", null);
            user.Document.Save(DataFile("users.xml"));
        }

        private XElement CheckedUser(string userName, string authInfo)
        {
            this.CheckCall(authInfo);
            return XDocument.Load(DataFile("users.xml")).Root.Elements("user")
                .FirstOrDefault(u => string.Equals((string)u.Attribute("name"), userName, StringComparison.OrdinalIgnoreCase));
        }

        private List<ProvinceCityCodeEntity> Areas()
        {
            return XDocument.Load(DataFile("areas.xml")).Root.Elements("area").Select(a => new ProvinceCityCodeEntity
            {
                Id = (string)a.Attribute("id"),
                Code = (string)a.Attribute("code"),
                Name = (string)a.Attribute("name"),
                SuperiorCode = (string)a.Attribute("superior")
            }).ToList();
        }

        private ProvinceCityCodeEntity Area(string code)
        {
            return string.IsNullOrEmpty(code) ? null : this.Areas().FirstOrDefault(a => a.Code == code);
        }

        /// <summary>
        /// Refuses a call to another machine, a call without a valid header or a badly signed
        /// authentication.
        /// </summary>
        private void CheckCall(string authInfo)
        {
            Uri uri;
            if (!Uri.TryCreate(this.Url, UriKind.Absolute, out uri) || !uri.IsLoopback)
            {
                throw new WebException("无法连接到服务 " + this.Url, WebExceptionStatus.ConnectFailure);
            }
            string[] password = this.ZalsatoSoapHeaderValue == null ? new string[0] : CommonUtility.Decrypt(this.ZalsatoSoapHeaderValue.PassWord).Split('$');
            if (password.Length != 3 || password[1] != CommonUtility.Decrypt(this.ZalsatoSoapHeaderValue.UserID))
            {
                throw new InvalidOperationException("SOAP 头无效");
            }
            string[] auth = (authInfo ?? string.Empty).Split('|');
            if (auth.Length != 3 || auth[2] != CommonUtility.MD5Encoding(auth[0] + "|" + auth[1] + "|" + CommonUtility.DataCryptoKey))
            {
                throw new InvalidOperationException("认证信息无效");
            }
        }

        /// <summary>
        /// A data file of the service, copied from the shipped stubs\data on first use.
        /// </summary>
        private static string DataFile(string name)
        {
            string path = Path.Combine(DataFolder, name);
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(DataFolder);
                File.Copy(Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs"), "data"), name), path);
            }
            return path;
        }
    }
}
