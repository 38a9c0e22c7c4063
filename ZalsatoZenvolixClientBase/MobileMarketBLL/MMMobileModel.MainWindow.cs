/*
 * Collects the resources added to the phone into a batch and raises ShowTotalResourceModel once
 * all of them have left the Init, Waiting and Executing states. Each added resource joins the list
 * and gets a completion handler. Each completion unhooks its handler and checks the whole list;
 * only the completion that finds nothing pending copies, clears and reports the batch. The file
 * also reports IMEI reading and the read plug-in state.
 */
using System;
using System.Collections.Generic;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 阅读插件是否装在这部手机上；IMEI 是否读到；一批资源装完后的汇总
    /// </summary>
    public partial class MMMobileModel
    {
        private MMInstallModel _mmInstallModel;
        private readonly List<IResourceModel> _resourceBatch = new List<IResourceModel>();

        /// <summary>
        /// 读取设备信息后：是否读到 IMEI
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeIsImeiSuccess;
        internal void OnChangeIsImeiSuccess(bool success)
        {
            if (ChangeIsImeiSuccess != null)
                ChangeIsImeiSuccess(this, new CommonEventArgs<bool>(success));
        }

        /// <summary>
        /// 一批资源都装完（成功或失败）：这一批的资源
        /// </summary>
        public event EventHandler<CommonEventArgs<List<IResourceModel>>> ShowTotalResourceModel;

        private void ResourceManagerModel_ChangeAddItem(object sender, CommonEventArgs<List<IResourceModel>> e)
        {
            foreach (IResourceModel model in e.Result)
            {
                lock (_resourceBatch)
                {
                    _resourceBatch.Add(model);
                }
                model.ZalsatoExecuteAsynCompleted += ResourceModel_ZalsatoExecuteAsynCompleted;
            }
        }

        private void ResourceModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            ((IResourceModel)sender).ZalsatoExecuteAsynCompleted -= ResourceModel_ZalsatoExecuteAsynCompleted;
            List<IResourceModel> batch;
            lock (_resourceBatch)
            {
                // Example: A and B are added and A finishes while B is Executing, so nothing is
                // raised. When B finishes, the event carries [A, B] and the list starts empty
                // again.
                if (_resourceBatch.Exists(model => model.ModelState == CommonState.Executing || model.ModelState == CommonState.Waiting || model.ModelState == CommonState.Init))
                {
                    return;
                }
                batch = new List<IResourceModel>(_resourceBatch);
                _resourceBatch.Clear();
            }
            // The event is raised outside the lock on a copy, so handlers can add new resources
            // without blocking.
            if (ShowTotalResourceModel != null)
                ShowTotalResourceModel(this, new CommonEventArgs<List<IResourceModel>>(batch));
        }

        /// <summary>
        /// 阅读插件的安装状态
        /// </summary>
        public MMInstallModel MMInstallModel
        {
            // Created on first access and then kept for this phone.
            get { return _mmInstallModel ?? (_mmInstallModel = new MMInstallModel(this)); }
        }
    }

    /// <summary>
    /// 阅读插件（设置 ReadPlugPackageName）的安装状态：已装为 Normal，否则为 NoAction
    /// </summary>
    public class MMInstallModel
    {
        private readonly MMMobileModel _mobileModel;

        internal MMInstallModel(MMMobileModel mobileModel)
        {
            _mobileModel = mobileModel;
        }

        /// <summary>
        /// 安装状态
        /// </summary>
        public CommonState ModelState
        {
            get
            {
                string package = MMApplicationModel.Instance.ConfigData.ReadPlugPackageName;
                // Computed on every read from the phone's current app list, matching packageName
                // exactly against ReadPlugPackageName.
                return _mobileModel.MobileDeviceInfo.MyAppInfo.Find(app => app.packageName == package) != null ? CommonState.Normal : CommonState.NoAction;
            }
        }
    }
}
