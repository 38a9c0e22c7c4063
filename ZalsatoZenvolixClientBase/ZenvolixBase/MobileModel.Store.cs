/*
 * Holds a phone's task lists: running tasks and finished tasks as lists of IDisposable, plus a
 * resource task manager that is created on first use. InstallApk installs a package on the device
 * and then records the installed package in the phone's installed-app list.
 */
using System;
using Zalsato.Android;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 手机上的任务（安装、推送）：进行中的与已完成的
    /// </summary>
    public abstract partial class MobileModel
    {
        private readonly ManagerModel<IDisposable> _doingManagerModel = new ManagerModel<IDisposable>();
        private readonly ManagerModel<IDisposable> _completedManagerModel = new ManagerModel<IDisposable>();
        private TaskManagerModel<IResourceModel, ResourceEntity> _resourceManagerModel;

        /// <summary>
        /// 进行中的任务
        /// </summary>
        public ManagerModel<IDisposable> DoingManagerModel
        {
            get { return _doingManagerModel; }
        }

        /// <summary>
        /// 已完成的任务
        /// </summary>
        public ManagerModel<IDisposable> CompletedManagerModel
        {
            get { return _completedManagerModel; }
        }

        /// <summary>
        /// 安装到这部手机的资源（下载后安装）
        /// </summary>
        public TaskManagerModel<IResourceModel, ResourceEntity> ResourceManagerModel
        {
            get
            {
                // The lock on the running-task list makes sure only one manager is created when
                // several threads read this property for the first time at once. The factory
                // lambda captures this phone, so each resource model it creates is tied to this
                // phone.
                lock (_doingManagerModel)
                {
                    return _resourceManagerModel ?? (_resourceManagerModel = new TaskManagerModel<IResourceModel, ResourceEntity>(entity => GlobalFactory.Instance.ResourceModelFactory.CreateInstance(this, entity)));
                }
            }
        }

        /// <summary>
        /// 把 APK 安装到手机，并把应用加入已安装的应用
        /// </summary>
        public void InstallApk(string apkPath)
        {
            AndroidPackageInfo package = this.AndroidDevice.InstallPackage(apkPath);
            // The app is recorded only after InstallPackage returns, so a failed install leaves
            // the list unchanged. AddOrReplace first drops any entry with the same package name.
            this.MobileDeviceInfo.MyAppInfo.AddOrReplace(MyAppInfoList.ToAppInfo(package));
        }
    }
}
