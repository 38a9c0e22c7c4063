// Stand-in for the digital-content (billing) web service (a server, not rebuilt here), in
// process. Its contents are the music, read and anime resources of stubs/data/catalogue.xml
// (member="true": for members only; pulled="true": off the shelf). It keeps its state in the
// program's data folder (StandIn/Digital): an SMS code it "sends" is written to sms.txt as
// "<time> <phone> <code>"; members.xml holds the membership orders. Ordering a membership answers
// "unpaid": only a test's own call to SetPaid marks a user's order paid, which makes the user a
// member. Every call must come to an address on this machine and carry a valid signature.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Zalsato.FrameworkBase;
using Zalsato.StandIn;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.DigitalWebservice
{
    /// <summary>
    /// The digital-content service.
    /// </summary>
    public class DigitalContentWS
    {
        private static readonly object DataLock = new object();
        private static readonly string[] ContentTypes = { null, "music", "read", "anime" };

        /// <summary>The service address; it must be on this machine.</summary>
        public string Url { get; set; }

        /// <summary>
        /// The folder of the service's state.
        /// </summary>
        public static string DataFolder
        {
            get { return Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "StandIn"), "Digital"); }
        }

        /// <summary>
        /// Sends an SMS code to the phone when the captcha's code is right: Code 0 sent, 1 asked
        /// again within a minute, 2 wrong captcha code.
        /// </summary>
        public DigitalServiceResult GetVerifyCode(string userId, string phoneNumber, string imei, string province, string city, string brand, string model, string clientVersion, string imgVerifyID, string imgVerifyCode, string timestamp, string key)
        {
            lock (DataLock)
            {
                this.CheckCall(timestamp, key, "UserID", userId, "PhoneNumber", phoneNumber, "Imei", imei, "Province", province, "City", city, "Brand", brand, "Model", model, "ClientVersion", clientVersion, "ImgVerifyID", imgVerifyID, "ImgVerifyCode", imgVerifyCode);
                string captcha = StandInHttpServer.TakeCaptcha(imgVerifyID);
                if (captcha == null || captcha != imgVerifyCode)
                {
                    return new DigitalServiceResult { Code = 2, Text = "图形验证码错误，请重新输入" };
                }
                string[] sent = LastSent(phoneNumber);
                if (sent != null && DateTime.Now - DateTime.Parse(sent[0] + " " + sent[1]) < TimeSpan.FromMinutes(1))
                {
                    return new DigitalServiceResult { Code = 1, Text = "获取太频繁,稍后再试" };
                }
                string code = new Random().Next(100000, 1000000).ToString();
                File.AppendAllText(SmsFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + phoneNumber + " " + code + Environment.NewLine);
                return new DigitalServiceResult { Code = 0, Text = "验证码已发送到您的手机" };
            }
        }

        /// <summary>
        /// Allows an install of the content: 40 when the content is for members and the user is
        /// none, 10 without an SMS code, 21 with a wrong one, 0 allowed, 30 unknown content.
        /// </summary>
        public InstallResult InstallDigitalContent(string userId, string phoneNumber, string imei, string province, string city, string brand, string model, string clientVersion, string contentType, string contentId, string validateCode, string timestamp, string key)
        {
            lock (DataLock)
            {
                this.CheckCall(timestamp, key, "UserID", userId, "PhoneNumber", phoneNumber, "Imei", imei, "Province", province, "City", city, "Brand", brand, "Model", model, "ClientVersion", clientVersion, "ContentType", contentType, "ContentID", contentId, "ValidateCode", validateCode);
                XElement content = Content(contentId, contentType);
                if (content == null || (bool?)content.Attribute("pulled") == true)
                {
                    return new InstallResult { Code = 30, Text = "内容不存在或已下架" };
                }
                if ((bool?)content.Attribute("member") == true && !this.IsMember(userId))
                {
                    return new InstallResult { Code = (int)InstallResultCode.DigitalContentNotDredge, Text = "该内容需开通会员后下载" };
                }
                if (string.IsNullOrEmpty(validateCode))
                {
                    return new InstallResult { Code = (int)InstallResultCode.Dredge, Text = "下载需短信验证，请获取并输入短信验证码" };
                }
                if (!CodeMatches(phoneNumber, validateCode))
                {
                    return new InstallResult { Code = (int)InstallResultCode.MMImageVerifyError, Text = "短信验证码错误，请重新输入" };
                }
                return new InstallResult { Code = (int)InstallResultCode.Succeeded, Text = "验证通过" };
            }
        }

        /// <summary>
        /// Orders a membership (1 ring-back, 2 senior, 3 premium) with the SMS code: Code 2 wrong
        /// code, 1 ordered and waiting for the payment, 0 the user is a member already.
        /// </summary>
        public DigitalServiceResult OrderVip(string phoneNumber, int orderType, string validateCode, string userId, string imei, string province, string city, string brand, string model, string clientVersion, string timestamp, string key)
        {
            lock (DataLock)
            {
                this.CheckCall(timestamp, key, "PhoneNumber", phoneNumber, "OrderType", orderType.ToString(), "ValidateCode", validateCode, "UserID", userId, "Imei", imei, "Province", province, "City", city, "Brand", brand, "Model", model, "ClientVersion", clientVersion);
                if (!CodeMatches(phoneNumber, validateCode))
                {
                    return new DigitalServiceResult { Code = 2, Text = "短信验证码错误，请重新输入" };
                }
                if (this.IsMember(userId))
                {
                    return new DigitalServiceResult { Code = 0, Text = "您已开通会员" };
                }
                XDocument members = Members();
                members.Root.Elements("member").Where(member => (string)member.Attribute("user") == userId).Remove();
                members.Root.Add(new XElement("member", new XAttribute("user", userId), new XAttribute("type", orderType), new XAttribute("phone", phoneNumber), new XAttribute("paid", false)));
                members.Save(MembersFile);
                return new DigitalServiceResult { Code = 1, Text = "订购已受理，请按短信提示完成支付后开通会员" };
            }
        }

        /// <summary>
        /// The shelf status of a content: Status "0" on the shelf, "1" off it (or unknown).
        /// </summary>
        public DigitalContentStatusEntity GetContentStatus(string contentId, string type)
        {
            lock (DataLock)
            {
                this.CheckUrl();
                XElement content = Content(contentId, type);
                return new DigitalContentStatusEntity { ContentId = contentId, Type = type, Status = content == null || (bool?)content.Attribute("pulled") == true ? "1" : "0" };
            }
        }

        /// <summary>
        /// The payment of the user's membership order arrived (a test's own call only).
        /// </summary>
        public static void SetPaid(string userId)
        {
            lock (DataLock)
            {
                XDocument members = Members();
                XElement order = members.Root.Elements("member").FirstOrDefault(member => (string)member.Attribute("user") == userId);
                if (order == null)
                {
                    throw new InvalidOperationException("The user " + userId + " ordered no membership.");
                }
                order.SetAttributeValue("paid", true);
                members.Save(MembersFile);
            }
        }

        private bool IsMember(string userId)
        {
            return Members().Root.Elements("member").Any(member => (string)member.Attribute("user") == userId && (bool)member.Attribute("paid"));
        }

        /// <summary>
        /// The SMS code last sent to the phone matches.
        /// </summary>
        private static bool CodeMatches(string phoneNumber, string code)
        {
            string[] sent = LastSent(phoneNumber);
            return sent != null && sent[3] == code;
        }

        /// <summary>
        /// The last line of sms.txt for the phone (date, time, phone, code); null when none.
        /// </summary>
        private static string[] LastSent(string phoneNumber)
        {
            return (File.Exists(SmsFile) ? File.ReadAllLines(SmsFile) : new string[0]).Select(line => line.Split(' ')).LastOrDefault(parts => parts.Length == 4 && parts[2] == phoneNumber);
        }

        private static string SmsFile
        {
            get { return Path.Combine(DataFolder, "sms.txt"); }
        }

        private static XElement Content(string contentId, string type)
        {
            int index;
            return int.TryParse(type, out index) && index > 0 && index < ContentTypes.Length ? MMZebraWS.Resource(contentId, ContentTypes[index]) : null;
        }

        private static string MembersFile
        {
            get { return Path.Combine(DataFolder, "members.xml"); }
        }

        private static XDocument Members()
        {
            return File.Exists(MembersFile) ? XDocument.Load(MembersFile) : new XDocument(new XElement("members"));
        }

        /// <summary>
        /// Records the result of a download (downloads.txt: "&lt;time&gt; &lt;downId&gt; &lt;errorCode&gt; &lt;message&gt;").
        /// </summary>
        public bool DownloadBack(string downId, string errorCode, string message, string timestamp, string key)
        {
            lock (DataLock)
            {
                this.CheckCall(timestamp, key, "DownID", downId, "ErrorCode", errorCode, "Message", message);
                File.AppendAllText(Path.Combine(DataFolder, "downloads.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + downId + " " + errorCode + " " + message + Environment.NewLine);
                return true;
            }
        }

        /// <summary>
        /// Refuses a call to another machine or one whose signature does not match its parameters
        /// (given as name, value, name, value...).
        /// </summary>
        private void CheckCall(string timestamp, string key, params string[] nameValues)
        {
            this.CheckUrl();
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                parameters[nameValues[i]] = nameValues[i + 1];
            }
            if (key != EncryptModel.Sign(parameters, timestamp))
            {
                throw new InvalidOperationException("签名无效");
            }
        }

        private void CheckUrl()
        {
            Uri uri;
            if (!Uri.TryCreate(this.Url, UriKind.Absolute, out uri) || !uri.IsLoopback)
            {
                throw new WebException("无法连接到服务 " + this.Url, WebExceptionStatus.ConnectFailure);
            }
            StandInHttpServer.EnsureStarted();
            Directory.CreateDirectory(DataFolder);
        }
    }
}
