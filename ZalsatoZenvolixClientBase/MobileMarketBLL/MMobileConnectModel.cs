/*
 * Connects to a phone by loading its device info, then runs the follow-up readers in order: base
 * info, apps, SMS count, contact count and files. If the load fails, the error is wrapped as
 * MobileConnect_ReadDeviceInfoError, reported through ChangeCommonException and rethrown. In that
 * case none of the readers run.
 */
using System;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 连接手机：读取设备信息，成功后读取基本信息、应用、短信数、联系人数和文件
    /// </summary>
    public class MMobileConnectModel : ZalsatoExecuteAsynModel<bool>
    {
        private readonly MMMobileModel _mobileModel;

        /// <summary>
        /// 连接指定的手机
        /// </summary>
        public MMobileConnectModel(MMMobileModel mobileModel)
        {
            _mobileModel = mobileModel;
        }

        /// <summary>
        /// 连接出错（在完成事件之前引发）
        /// </summary>
        public event EventHandler<CommonEventArgs<CommonException>> ChangeCommonException;
        protected virtual void OnChangeCommonException(CommonEventArgs<CommonException> e)
        {
            if (ChangeCommonException != null)
                ChangeCommonException(this, e);
        }

        protected override bool Execute()
        {
            try
            {
                _mobileModel.MMMobileDeviceInfo.Load();
            }
            catch (Exception ex)
            {
                CommonException error = new CommonException("MobileConnect_ReadDeviceInfoError", ex);
                // Listeners get the error through this event before the exception leaves Execute.
                this.OnChangeCommonException(new CommonEventArgs<CommonException>(error, error));
                throw error;
            }
            // True only when the IMEI was read as a non-empty string.
            _mobileModel.OnChangeIsImeiSuccess(!string.IsNullOrEmpty(_mobileModel.MMMobileDeviceInfo.IMEI));
            _mobileModel.MobileBaseinfoModel.ZalsatoExecute();
            _mobileModel.MobileAppInfoModel.ZalsatoExecute();
            _mobileModel.SMSInitModel.ZalsatoExecute();
            _mobileModel.ContactInitModel.ZalsatoExecute();
            _mobileModel.ScanFileModel.ZalsatoExecute();
            return true;
        }
    }
}
