/*
 * Reports the outcome of one download back to the digital content service, signing the download
 * id, error code and message with EncryptModel. CompletedBack starts the request on the
 * asynchronous base, and Execute returns the bool the service answers.
 */
using System.Collections.Generic;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent
{
    /// <summary>
    /// 告诉数字内容服务一次下载的结果（"0" 成功，"1" 失败及提示）
    /// </summary>
    public class DownloadBackWebserviceModel : DigitalWebserviceModel<bool>
    {
        private readonly string _downId;
        private readonly string _errorCode;
        private readonly string _message;

        /// <summary>
        /// 以服务下发的下载标识、结果代码与提示创建
        /// </summary>
        public DownloadBackWebserviceModel(string downId, string errorCode, string message)
        {
            _downId = downId;
            _errorCode = errorCode;
            _message = message;
        }

        /// <summary>
        /// 在后台告诉服务
        /// </summary>
        public void CompletedBack()
        {
            this.ZalsatoExecuteAsyn();
        }

        protected override bool Execute()
        {
            // Sign sorts these by name, so their order here does not affect the key; a null
            // message signs as an empty value.
            Dictionary<string, string> parameters = new Dictionary<string, string> { { "DownID", _downId }, { "ErrorCode", _errorCode }, { "Message", _message } };
            EncryptModel encrypt = new EncryptModel(parameters);
            // The same three raw values are sent along with the timestamp and key computed from
            // them.
            return CreateService().DownloadBack(_downId, _errorCode, _message, encrypt.Timestamp, encrypt.Key);
        }
    }
}
