/*
 * Wraps the calls to the digital content web service: each request model gathers its arguments,
 * makes the call in Execute on the asynchronous base, and exposes the service's answer or a
 * success flag. Signed requests hash their named parameters and a timestamp through EncryptModel,
 * and the timestamp and key travel alongside the same values in the call. DigitalWebserviceModel
 * gives its subclasses a fresh service proxy pointed at the configured URL. Status lookups write
 * their answer into a shared singleton store, so other code can read the latest known shelf state
 * per content item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.DigitalWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.DigitalWebservice
{
    /// <summary>
    /// 数字内容（计费）服务的答复
    /// </summary>
    public class DigitalServiceResult
    {
        /// <summary>结果代码</summary>
        public int Code { get; set; }
        /// <summary>提示</summary>
        public string Text { get; set; }
    }
}

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 请求安装数字内容的答复，Code 为 InstallResultCode 的值
    /// </summary>
    public class InstallResult : DigitalServiceResult
    {
    }

    /// <summary>
    /// 请求安装数字内容的结果代码
    /// </summary>
    public enum InstallResultCode
    {
        /// <summary>可以安装</summary>
        Succeeded = 0,
        /// <summary>需要短信验证码</summary>
        Dredge = 10,
        /// <summary>用户未开通数字内容，需要短信验证码</summary>
        UserDigitalContentNotDredge = 11,
        /// <summary>超过数字内容的额度，需要短信验证码</summary>
        DigitalContentAmountOver = 20,
        /// <summary>验证码错误</summary>
        MMImageVerifyError = 21,
        /// <summary>会员费拦截，需要短信验证码</summary>
        MemberFeesInterception = 22,
        /// <summary>内容需要开通会员</summary>
        DigitalContentNotDredge = 40
    }
}

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent
{
    /// <summary>
    /// 请求的签名：时间戳与参数（按名称排序）、密钥的 MD5
    /// </summary>
    public class EncryptModel
    {
        /// <summary>
        /// 为这些参数签名
        /// </summary>
        public EncryptModel(Dictionary<string, string> parameters)
        {
            // Local time to the second as 14 digits; the same string goes into the hash and out
            // with the request, so the two never disagree.
            this.Timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            // Signs only after Timestamp is set, since Sign needs it; the dictionary is read once
            // here, so later edits to it are not reflected in Key.
            this.Key = Sign(parameters, this.Timestamp);
        }

        /// <summary>时间戳</summary>
        public string Timestamp { get; private set; }

        /// <summary>签名</summary>
        public string Key { get; private set; }

        /// <summary>
        /// 参数与时间戳的签名
        /// </summary>
        public static string Sign(Dictionary<string, string> parameters, string timestamp)
        {
            // Sorts by key with ordinal comparison, so upper case sorts before lower case and
            // culture plays no part, turns a null value into an empty string, and joins key=value
            // pairs with &; for example {ContentID: 7, City: null} becomes City=&ContentID=7, and
            // an empty dictionary gives an empty string.
            string text = string.Join("&", parameters.OrderBy(item => item.Key, StringComparer.Ordinal).Select(item => item.Key + "=" + (item.Value ?? string.Empty)).ToArray());
            // Appends &Timestamp= with the timestamp, then & with the shared key, before hashing;
            // the example above becomes City=&ContentID=7&Timestamp=T&K for timestamp T and key K.
            return CommonUtility.MD5Encoding(text + "&Timestamp=" + timestamp + "&" + CommonUtility.DataCryptoKey);
        }
    }

    /// <summary>
    /// 调用数字内容服务的模型的基类：由登录用户与当前手机得出请求参数
    /// </summary>
    public abstract class DigitalWebserviceModel<TResult> : ZalsatoExecuteAsynModel<TResult>
    {
        /// <summary>
        /// 创建数字内容服务
        /// </summary>
        protected static DigitalContentWS CreateService()
        {
            // A new proxy for each call, with the URL read from configuration at that moment, so a
            // changed service address applies to the next request.
            return new DigitalContentWS { Url = MMApplicationModel.Instance.ConfigData.DigitalServiceUrl };
        }
    }

    /// <summary>
    /// 请求给手机发送短信验证码（须带图形验证码），Result.Code 0 已发送，1 太频繁，其他见 Text
    /// </summary>
    public class VerifyCodeWebserviceModel : DigitalWebserviceModel<bool>
    {
        /// <summary>
        /// Arguments in the order GetVerifyCode takes them; Execute indexes them by position, so
        /// the order here and in the call must stay in step.
        /// </summary>
        private readonly string[] _args;

        /// <summary>
        /// 以请求参数与签名创建
        /// </summary>
        public VerifyCodeWebserviceModel(string userId, string phoneNumber, string imei, string province, string city, string brand, string model, string clientVersion, string imgVerifyID, string imgVerifyCode, string timestamp, string key)
        {
            _args = new[] { userId, phoneNumber, imei, province, city, brand, model, clientVersion, imgVerifyID, imgVerifyCode, timestamp, key };
        }

        /// <summary>
        /// 服务的答复
        /// </summary>
        public new DigitalServiceResult Result { get; private set; }

        /// <summary>
        /// Result is declared with new and hides the base member of the same name; code that holds
        /// this object as the base type does not see the service answer.
        /// </summary>
        protected override bool Execute()
        {
            // Stores the full answer before judging it, so the caller can read Code and Text even
            // when the request fails.
            this.Result = CreateService().GetVerifyCode(_args[0], _args[1], _args[2], _args[3], _args[4], _args[5], _args[6], _args[7], _args[8], _args[9], _args[10], _args[11]);
            // Only code 0 counts as success; any other code stays in Result for the caller to
            // inspect.
            return this.Result.Code == 0;
        }
    }

    /// <summary>
    /// 订购会员（须带短信验证码）；订单提交后要付费才开通，Result.Text 为服务的提示
    /// </summary>
    public class OrderVipWebserviceModel : DigitalWebserviceModel<bool>
    {
        private readonly string[] _args;
        /// <summary>
        /// Kept apart because it is an int; the call places it second, between phone number and
        /// validation code, while _args holds the eleven strings in call order without it.
        /// </summary>
        private readonly int _orderType;

        /// <summary>
        /// 以请求参数（会员类型 1 彩铃，2 高级会员，3 特级会员）与签名创建
        /// </summary>
        public OrderVipWebserviceModel(string phoneNumber, int orderType, string validateCode, string userId, string imei, string province, string city, string brand, string model, string clientVersion, string timestamp, string key)
        {
            _orderType = orderType;
            _args = new[] { phoneNumber, validateCode, userId, imei, province, city, brand, model, clientVersion, timestamp, key };
        }

        /// <summary>
        /// 服务的答复
        /// </summary>
        public new DigitalServiceResult Result { get; private set; }

        protected override bool Execute()
        {
            this.Result = CreateService().OrderVip(_args[0], _orderType, _args[1], _args[2], _args[3], _args[4], _args[5], _args[6], _args[7], _args[8], _args[9], _args[10]);
            // As with the verify-code request, only code 0 is success and the answer stays in
            // Result.
            return this.Result.Code == 0;
        }
    }

    /// <summary>
    /// 请求把数字内容安装到当前手机：服务检查会员与短信验证码，答复 InstallResult
    /// </summary>
    public class DigitalInstallWSModel : DigitalWebserviceModel<InstallResult>
    {
        private readonly MobileModel _mobileModel;
        /// <summary>
        /// ContentType and ContentID are read from the entity when Execute runs, not when the
        /// request is created.
        /// </summary>
        private readonly IDigitalEntity _entity;

        /// <summary>
        /// 请求把内容安装到这部手机
        /// </summary>
        public DigitalInstallWSModel(MobileModel mobileModel, IDigitalEntity entity)
        {
            _mobileModel = mobileModel;
            _entity = entity;
        }

        /// <summary>
        /// 请求安装的内容（MusicEntity、ReadEntity 或 AnimeEntity）
        /// </summary>
        public object DigitalEntity
        {
            // Returned as object, so callers cast to the concrete entity type.
            get { return _entity; }
        }

        /// <summary>
        /// 用户输入的短信验证码，没有时为空
        /// </summary>
        public string ValidateCode { get; set; }

        /// <summary>
        /// 请求已取消
        /// </summary>
        public bool IsCanceled { get; private set; }

        /// <summary>
        /// 取消这个请求
        /// </summary>
        public void Cancel()
        {
            // The flag is set before Canceled is raised, so handlers already see IsCanceled as
            // true; each call raises the event again.
            this.IsCanceled = true;
            if (Canceled != null)
            {
                Canceled(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 取消排在这个请求之后的请求
        /// </summary>
        public void RaiseCancelNextAll()
        {
            // Only raises the event; which requests count as later is up to the handlers.
            if (CancelNextAll != null)
            {
                CancelNextAll(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 请求被取消
        /// </summary>
        public event EventHandler Canceled;

        /// <summary>
        /// 要求取消之后的请求
        /// </summary>
        public event EventHandler CancelNextAll;

        /// <summary>
        /// 重新排队前清除取消的标记与验证码
        /// </summary>
        internal void Renew()
        {
            // Clearing ValidateCode means the next Execute signs and sends no code.
            this.IsCanceled = false;
            this.ValidateCode = null;
        }

        protected override InstallResult Execute()
        {
            // Login and device data are read at run time, so the request carries the state current
            // when it executes, not when it was queued.
            MMLoginModel login = ZenvolixGlobalModel.Instance.LoginModel;
            MobileDeviceInfo device = _mobileModel.MobileDeviceInfo;
            // The dictionary feeds both the signature and every call argument, so a value cannot
            // be signed one way and sent another; a missing province or city becomes an empty
            // string, and a null ValidateCode signs as an empty value but is passed to the service
            // as null.
            Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                { "UserID", login.UserEntity.Id },
                { "PhoneNumber", device.PhoneNumber },
                { "Imei", device.IMEI },
                { "Province", login.Province == null ? string.Empty : login.Province.Code },
                { "City", login.City == null ? string.Empty : login.City.Code },
                { "Brand", device.Brand },
                { "Model", device.Model },
                { "ClientVersion", ZenvolixGlobalModel.Instance.CurrentVersion },
                { "ContentType", _entity.DigitalType },
                { "ContentID", _entity.DigitalID },
                { "ValidateCode", this.ValidateCode }
            };
            // Created after the dictionary is complete; its timestamp and key go last in the call.
            EncryptModel encrypt = new EncryptModel(parameters);
            // Returns the answer unchanged; unlike the bool models, no code is treated as failure
            // here, so the caller must check Code.
            return CreateService().InstallDigitalContent(parameters["UserID"], parameters["PhoneNumber"], parameters["Imei"], parameters["Province"], parameters["City"], parameters["Brand"], parameters["Model"], parameters["ClientVersion"], parameters["ContentType"], parameters["ContentID"], parameters["ValidateCode"], encrypt.Timestamp, encrypt.Key);
        }
    }

    /// <summary>
    /// 数字内容的上架状态：Type 为内容类别，Status "0" 为上架
    /// </summary>
    public class DigitalContentStatusEntity
    {
        /// <summary>内容类别："1" 音乐，"2" 阅读，"3" 动漫</summary>
        public string Type { get; set; }
        /// <summary>内容编号</summary>
        public string ContentId { get; set; }
        /// <summary>"0" 上架，其他为已下架</summary>
        public string Status { get; set; }
    }

    /// <summary>
    /// 查过上架状态的数字内容（本次运行中）
    /// </summary>
    public class DigitalContentStatusManageModel : ManagerModel<DigitalContentStatusEntity>
    {
        /// <summary>
        /// Private, so Instance is the only store.
        /// </summary>
        private DigitalContentStatusManageModel()
        {
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static DigitalContentStatusManageModel Instance { get; } = new DigitalContentStatusManageModel();

        protected override bool IsSame(DigitalContentStatusEntity item, DigitalContentStatusEntity other)
        {
            // Type and ContentId decide a match and Status is ignored, so content 5 of type "1"
            // matches its earlier entry whatever its shelf state was.
            return item.Type == other.Type && item.ContentId == other.ContentId;
        }
    }

    /// <summary>
    /// 向数字内容服务查询内容是否已下架，结果记入 DigitalContentStatusManageModel
    /// </summary>
    public class DigitalContentStatusModel : DigitalWebserviceModel<DigitalContentStatusEntity>
    {
        private readonly string _contentId;
        private readonly string _type;

        /// <summary>
        /// 查询这个内容（类别 "1" 音乐，"2" 阅读，"3" 动漫）
        /// </summary>
        public DigitalContentStatusModel(string contentId, string type)
        {
            _contentId = contentId;
            _type = type;
        }

        /// <summary>
        /// 查到的状态
        /// </summary>
        public DigitalContentStatusEntity DigitalContentStatusEntity { get; private set; }

        protected override DigitalContentStatusEntity Execute()
        {
            // Content id and type go to the service without a signature; the answer is used as
            // returned.
            DigitalContentStatusEntity entity = CreateService().GetContentStatus(_contentId, _type);
            // Removing before adding puts the fresh answer in place of any entry that matches
            // under IsSame, so the store holds the latest status per content item.
            DigitalContentStatusManageModel.Instance.RemoveItem(entity);
            DigitalContentStatusManageModel.Instance.AddItem(entity);
            // Kept on the property as well as returned, so both give the same object.
            this.DigitalContentStatusEntity = entity;
            return entity;
        }
    }
}
