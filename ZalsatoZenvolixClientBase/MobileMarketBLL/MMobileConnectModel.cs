using System;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 连接手机：读取设备信息，成功后开始读取手机上的应用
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
                this.OnChangeCommonException(new CommonEventArgs<CommonException>(error, error));
                throw error;
            }
            _mobileModel.MobileAppInfoModel.ZalsatoExecuteAsyn();
            _mobileModel.LoadPhoneData();
            return true;
        }
    }
}
