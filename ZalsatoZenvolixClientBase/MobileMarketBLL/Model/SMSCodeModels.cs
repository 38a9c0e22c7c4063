/*
 * Two singleton asynchronous models call the web service for password recovery. One asks the
 * service to send a verification text message for an account; the other sends that code together
 * with a new password. Callers set the properties on the shared instance before running it, and
 * the values stay there for later runs. Each run creates a new service client from the
 * application's factory and passes the application's auth info.
 */
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 请服务向账号的手机发送短信验证码
    /// </summary>
    public class GenSMSCodeModel : ZalsatoExecuteAsynModel<SMSCodeEntity>
    {
        private static readonly GenSMSCodeModel _instance = new GenSMSCodeModel();

        /// <summary>唯一实例</summary>
        public static GenSMSCodeModel Instance
        {
            get { return _instance; }
        }

        /// <summary>账号</summary>
        public string NUserName { get; set; }
        /// <summary>账号所在地区</summary>
        public ProvinceCityCodeEntity ProvinceCityCodeEntity { get; set; }
        /// <summary>短信类型，"2" 为找回密码</summary>
        public string SmsType { get; set; }

        protected override SMSCodeEntity Execute()
        {
            // With no region set, null is sent in place of a region code; the method returns the
            // service's result unchanged.
            return MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GenSMSCode(this.NUserName, this.SmsType, this.ProvinceCityCodeEntity == null ? null : this.ProvinceCityCodeEntity.Code, MMApplicationModel.Instance.GetAuthInfo());
        }
    }

    /// <summary>
    /// 以短信验证码重设密码
    /// </summary>
    public class MMUpdateUserPassVCodeModel : ZalsatoExecuteAsynModel<MMUpdateUserPassVCodeEntity>
    {
        private static readonly MMUpdateUserPassVCodeModel _instance = new MMUpdateUserPassVCodeModel();

        /// <summary>唯一实例</summary>
        public static MMUpdateUserPassVCodeModel Instance
        {
            get { return _instance; }
        }

        /// <summary>账号</summary>
        public string NUserName { get; set; }
        /// <summary>短信验证码</summary>
        public string SmsCode { get; set; }
        /// <summary>新密码</summary>
        public string NewpPass { get; set; }
        /// <summary>账号所在地区</summary>
        public ProvinceCityCodeEntity ProvinceCityCodeEntity { get; set; }

        protected override MMUpdateUserPassVCodeEntity Execute()
        {
            // The new password is encrypted with CommonUtility.Encrypt before it is sent, while
            // the user name and code go as set.
            return MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().MMUpdateUserPassVCode(this.NUserName, this.SmsCode, CommonUtility.Encrypt(this.NewpPass), this.ProvinceCityCodeEntity == null ? null : this.ProvinceCityCodeEntity.Code, MMApplicationModel.Instance.GetAuthInfo());
        }
    }
}
