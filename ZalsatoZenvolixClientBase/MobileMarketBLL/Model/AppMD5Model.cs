/*
 * Scans a phone's installed apps one at a time. For each package it gets the APK path from the
 * shell, hashes the file with md5sum, and sends the package name and hash to the market service,
 * which answers whether the app is toxic. Three result lists are cleared at the start of each run,
 * and TimeCountModel reports the elapsed time every second during the scan. Cancel sets a flag
 * that is read between apps, and the completion hook then changes a Completed state to Canceled.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 扫描手机上的可疑应用：逐个取应用安装包的 MD5，请市场判断是否有毒。可取消（结束后状态为
    /// Canceled）；进度为已扫描的百分比
    /// </summary>
    public class AppMD5Model : MMMobileAsynModel<bool>
    {
        /// <summary>
        /// Volatile so that the scan loop sees a Cancel made from another thread.
        /// </summary>
        private volatile bool _isCanceled;

        /// <summary>
        /// 以手机创建
        /// </summary>
        public AppMD5Model(MMMobileModel mobileModel)
            : base(mobileModel)
        {
            this.CountModel = new TimeCountModel();
            this.ManagerScanApp = new ManagerModel<AppInfoUIModel>();
            this.ManagerToxicApp = new ManagerModel<AppInfoUIModel>();
            this.ManagerAllToxicApp = new ManagerModel<AppInfoUIModel>();
        }

        /// <summary>
        /// 扫描用时
        /// </summary>
        public TimeCountModel CountModel { get; private set; }

        /// <summary>
        /// 已扫描的应用
        /// </summary>
        public ManagerModel<AppInfoUIModel> ManagerScanApp { get; private set; }

        /// <summary>
        /// 待清理的可疑应用
        /// </summary>
        public ManagerModel<AppInfoUIModel> ManagerToxicApp { get; private set; }

        /// <summary>
        /// 本次扫描发现的所有可疑应用
        /// </summary>
        public ManagerModel<AppInfoUIModel> ManagerAllToxicApp { get; private set; }

        /// <summary>
        /// 取消扫描（扫完当前的应用后结束）
        /// </summary>
        public void Cancel()
        {
            _isCanceled = true;
        }

        protected override bool Execute()
        {
            // The flag is reset when each run starts, so a Cancel made before the run has no
            // effect.
            _isCanceled = false;
            this.ManagerScanApp.Reset(new List<AppInfoUIModel>());
            this.ManagerToxicApp.Reset(new List<AppInfoUIModel>());
            this.ManagerAllToxicApp.Reset(new List<AppInfoUIModel>());
            List<AppInfo> apps = this.MobileModel.MobileDeviceInfo.MyAppInfo.GetAllItem();
            MMZebraWS ws = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance();
            this.CountModel.Start();
            try
            {
                // The flag is checked before each app, so the app currently being checked is
                // finished and recorded before the loop stops.
                for (int i = 0; i < apps.Count && !_isCanceled; i++)
                {
                    AppInfoUIModel app = this.MobileModel.GetAppInfoUIModel(apps[i]);
                    // An app whose path or hash cannot be read is still sent to the service, with
                    // an empty MD5.
                    bool toxic = ws.MMCheckToxicApp(apps[i].packageName, this.PackageMD5(apps[i].packageName), MMApplicationModel.Instance.GetAuthInfo());
                    this.ManagerScanApp.AddItem(app);
                    if (toxic)
                    {
                        this.ManagerAllToxicApp.AddItem(app);
                        this.ManagerToxicApp.AddItem(app);
                    }
                    // Integer percent of apps done: after the 3rd of 8 apps this is 3 * 100 / 8 =
                    // 37. For an empty list the loop never runs, so there is no division by zero.
                    this.ProgressPercentage = (i + 1) * 100 / apps.Count;
                }
            }
            finally
            {
                // Stopping in finally ends the timer and reports the final time even when a
                // service call throws.
                this.CountModel.Stop();
            }
            return true;
        }

        /// <summary>
        /// 取消后结束时状态为 Canceled
        /// </summary>
        protected override void OnZalsatoExecuteAsynCompleted(CommonEventArgs<bool> e)
        {
            // Only a Completed run is relabeled, so a run that failed keeps its own state even if
            // Cancel was called.
            if (_isCanceled && this.ModelState == CommonState.Completed)
            {
                this.ModelState = CommonState.Canceled;
            }
            base.OnZalsatoExecuteAsynCompleted(e);
        }

        /// <summary>
        /// 应用安装包的 MD5；取不到时为空
        /// </summary>
        private string PackageMD5(string packageName)
        {
            // pm path prints the APK location after a package: prefix. Output without that prefix
            // gives an empty hash.
            string path = this.Shell("pm path " + packageName).Trim();
            if (!path.StartsWith("package:", StringComparison.Ordinal))
            {
                return string.Empty;
            }
            // md5sum prints 32 lowercase hex digits, then whitespace and the file name. The regex
            // keeps only the digits.
            Match md5 = Regex.Match(this.Shell("md5sum " + Quote(path.Substring("package:".Length))), "^([0-9a-f]{32})\\s");
            return md5.Success ? md5.Groups[1].Value : string.Empty;
        }
    }

    /// <summary>
    /// 计时：开始后每秒以“m分s秒”报告用时
    /// </summary>
    public class TimeCountModel
    {
        private Timer _timer;
        private DateTime _start;

        /// <summary>
        /// 用时改变（每秒一次）
        /// </summary>
        public event EventHandler<CommonEventArgs<string>> CurrentTicked;

        /// <summary>
        /// 从零开始计时
        /// </summary>
        public void Start()
        {
            // Stop runs first, so a restart raises one tick with the old elapsed time and then
            // counts from zero. The lock keeps the reset and the new timer together.
            lock (this)
            {
                this.Stop();
                _start = DateTime.Now;
                // The first tick comes after one second and then once a second, on thread-pool
                // threads, so handlers run off the caller's thread.
                _timer = new Timer(this.Tick, null, 1000, 1000);
            }
        }

        /// <summary>
        /// 停止计时并报告最终用时
        /// </summary>
        public void Stop()
        {
            lock (this)
            {
                // A second Stop returns here and raises nothing.
                if (_timer == null)
                {
                    return;
                }
                _timer.Dispose();
                _timer = null;
            }
            // The final tick is raised outside the lock.
            this.Tick(null);
        }

        private void Tick(object state)
        {
            // Minutes are the total and are not wrapped at 60: 75 seconds gives 1分15秒, and 3725
            // seconds gives 62分5秒.
            TimeSpan used = DateTime.Now - _start;
            if (CurrentTicked != null)
                CurrentTicked(this, new CommonEventArgs<string>((int)used.TotalMinutes + "分" + used.Seconds + "秒"));
        }
    }
}
