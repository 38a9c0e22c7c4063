/*
 * Wraps one app on a phone with the models that fetch its icon and move, uninstall or upgrade it,
 * all built for the same phone and app. The three operation models report state changes to one
 * handler, which recomputes CanSelect from their current states. The setter raises ChangeCanSelect
 * only when the value actually changes.
 */
using System;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel
{
    /// <summary>
    /// 手机上一个应用的界面模型：应用及其移动、卸载、升级和取图标；有操作在进行时不可选
    /// </summary>
    public class AppInfoUIModel
    {
        /// <summary>
        /// Starts true because no operation has run yet.
        /// </summary>
        private bool _canSelect = true;

        /// <summary>
        /// 以手机和应用创建
        /// </summary>
        public AppInfoUIModel(MMMobileModel mobileModel, AppInfo appInfo)
        {
            this.AppInfo = appInfo;
            this.AppInfoICOModel = new AppInfoICOModel(mobileModel, appInfo);
            this.AppMoveModel = new MobileAppMoveModel(mobileModel, appInfo);
            this.AppUninstallModel = new AppUninstallModel(mobileModel, appInfo);
            this.AppUpgradeModel = new AppUpgradeModel(mobileModel, appInfo);
            // The icon model is not subscribed, so fetching an icon never changes CanSelect.
            this.AppMoveModel.ChangeModelState += this.Operation_ChangeModelState;
            this.AppUninstallModel.ChangeModelState += this.Operation_ChangeModelState;
            this.AppUpgradeModel.ChangeModelState += this.Operation_ChangeModelState;
        }

        /// <summary>
        /// 应用
        /// </summary>
        public AppInfo AppInfo { get; private set; }

        /// <summary>
        /// 取图标
        /// </summary>
        public AppInfoICOModel AppInfoICOModel { get; private set; }

        /// <summary>
        /// 移动
        /// </summary>
        public MobileAppMoveModel AppMoveModel { get; private set; }

        /// <summary>
        /// 卸载
        /// </summary>
        public IZalsatoExecuteAsynModel<CommonState, bool> AppUninstallModel { get; private set; }

        /// <summary>
        /// 升级
        /// </summary>
        public IZalsatoExecuteAsynModel<CommonState, bool> AppUpgradeModel { get; private set; }

        /// <summary>
        /// 是否可选：移动、卸载、升级进行中或已卸载时不可选
        /// </summary>
        public bool CanSelect
        {
            get { return _canSelect; }
            private set
            {
                // Skipping equal values keeps repeated state changes from raising duplicate
                // events.
                if (_canSelect == value)
                {
                    return;
                }
                _canSelect = value;
                if (ChangeCanSelect != null)
                    ChangeCanSelect(this, new CommonEventArgs<bool>(value));
            }
        }

        /// <summary>
        /// 可选改变
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeCanSelect;

        private void Operation_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            // Selection is blocked while any of the three is executing, and also once the
            // uninstall has completed. For example, an upgrade entering Executing sets false; when
            // it completes, the value returns to true unless the uninstall model is Completed.
            this.CanSelect = this.AppMoveModel.ModelState != CommonState.Executing
                && this.AppUninstallModel.ModelState != CommonState.Executing
                && this.AppUpgradeModel.ModelState != CommonState.Executing
                && this.AppUninstallModel.ModelState != CommonState.Completed;
        }
    }
}
