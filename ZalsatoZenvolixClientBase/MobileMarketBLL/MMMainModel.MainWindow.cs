/*
 * Gives MMMainModel three sub-models that live as long as it does, and defines them.
 * ClientInstallInfoModel keeps install totals in Config\ClientInstallInfo.xml, loads them lazily
 * under one lock and saves after every AddInstall. It raises change events only after releasing
 * that lock. MMExperienceRankModel sends the logged-in user's id and the current install count to
 * the market service and returns its answer.
 */
using System;
using System.Collections.Generic;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 主窗口的统计与通知
    /// </summary>
    public partial class MMMainModel
    {
        private readonly ClientInstallInfoModel _clientInstallInfoModel = new ClientInstallInfoModel();
        private readonly MMExperienceRankModel _mmExperienceRankModel = new MMExperienceRankModel();
        private readonly UINoticeManagerModel _uiNoticeManagerModel = new UINoticeManagerModel();

        /// <summary>
        /// 本客户端的安装统计（首页显示）
        /// </summary>
        public ClientInstallInfoModel ClientInstallInfoModel
        {
            get { return _clientInstallInfoModel; }
        }

        /// <summary>
        /// 用户的体验排名
        /// </summary>
        public MMExperienceRankModel MMExperienceRankModel
        {
            get { return _mmExperienceRankModel; }
        }

        /// <summary>
        /// 界面通知
        /// </summary>
        public UINoticeManagerModel UINoticeManagerModel
        {
            get { return _uiNoticeManagerModel; }
        }
    }

    /// <summary>
    /// 本客户端的安装统计：装了多少应用、多少字节、服务了多少部手机（Config\ClientInstallInfo.xml）
    /// </summary>
    public class ClientInstallInfoModel
    {
        /// <summary>
        /// Guards _counts and every read or change of it. Current itself takes no lock, so each
        /// caller here uses it only while holding this lock.
        /// </summary>
        private readonly object _lock = new object();
        private Counts _counts;

        /// <summary>
        /// 保存的统计
        /// </summary>
        public class Counts
        {
            /// <summary>装的应用数</summary>
            public int DownloadCount { get; set; }
            /// <summary>装的字节数</summary>
            public long QuotaCount { get; set; }
            /// <summary>服务过的手机（IMEI）</summary>
            public List<string> Imeis { get; set; }
        }

        private Counts Current
        {
            get
            {
                if (_counts == null)
                {
                    // When the store returns null, the counts start at zero with an empty IMEI
                    // list.
                    _counts = XmlFileStore.Load<Counts>(XmlFileStore.ConfigPath("ClientInstallInfo.xml")) ?? new Counts { Imeis = new List<string>() };
                }
                return _counts;
            }
        }

        /// <summary>装的应用数</summary>
        public int DownloadCount
        {
            get { lock (_lock) { return this.Current.DownloadCount; } }
        }

        /// <summary>装的字节数</summary>
        public long QuotaCount
        {
            get { lock (_lock) { return this.Current.QuotaCount; } }
        }

        /// <summary>服务过的手机数</summary>
        public int UserCount
        {
            get { lock (_lock) { return this.Current.Imeis.Count; } }
        }

        /// <summary>
        /// 记下一次装到手机的应用
        /// </summary>
        public void AddInstall(string imei, long size)
        {
            bool newUser;
            lock (_lock)
            {
                Counts counts = this.Current;
                counts.DownloadCount++;
                counts.QuotaCount += size;
                // Example: with 3 installs, 1000 bytes and IMEIs [A], AddInstall(A, 500) gives 4
                // installs and 1500 bytes and leaves the list alone, so ChangeUserCount is not
                // raised. A null or empty IMEI is counted the same way but never added.
                newUser = !string.IsNullOrEmpty(imei) && !counts.Imeis.Contains(imei);
                if (newUser)
                {
                    counts.Imeis.Add(imei);
                }
                // The file is rewritten on each install while the lock is still held, so two
                // installs cannot save interleaved counts.
                XmlFileStore.Save(XmlFileStore.ConfigPath("ClientInstallInfo.xml"), counts);
            }
            // Events run outside the lock and read the values afresh through the getters, so a
            // handler may see totals that already include a later install from another thread.
            Raise(ChangeDownloadCount, this.DownloadCount);
            Raise(ChangeQuotaCount, this.QuotaCount);
            if (newUser)
            {
                Raise(ChangeUserCount, this.UserCount);
            }
        }

        /// <summary>读取程序数据目录中的统计</summary>
        public void Load()
        {
            lock (_lock)
            {
                // Clearing the cache is all Load does; Current re-reads the file on its next
                // access.
                _counts = null;
            }
        }

        /// <summary>装的应用数改变</summary>
        public event EventHandler<CommonEventArgs<int>> ChangeDownloadCount;
        /// <summary>装的字节数改变</summary>
        public event EventHandler<CommonEventArgs<long>> ChangeQuotaCount;
        /// <summary>服务过的手机数改变</summary>
        public event EventHandler<CommonEventArgs<int>> ChangeUserCount;

        /// <summary>
        /// The event delegate arrives as a parameter, so the null check and the call use the same
        /// snapshot.
        /// </summary>
        private void Raise<T>(EventHandler<CommonEventArgs<T>> handler, T value)
        {
            if (handler != null)
                handler(this, new CommonEventArgs<T>(value));
        }
    }

    /// <summary>
    /// 向市场服务查询用户的体验排名（按装机数）
    /// </summary>
    public class MMExperienceRankModel : ZalsatoExecuteAsynModel<int>
    {
        protected override int Execute()
        {
            MMLoginModel login = ZenvolixBase.ZenvolixGlobalModel.Instance.LoginModel;
            // Needs a logged-in user with UserEntity set. Each query creates a new service
            // instance and fresh auth info.
            return MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().MMExperienceRank(login.UserEntity.Id, MMMainModel.Instance.ClientInstallInfoModel.DownloadCount, MMApplicationModel.Instance.GetAuthInfo());
        }
    }

    /// <summary>
    /// 界面通知
    /// </summary>
    public class UINoticeEntity
    {
    }

    /// <summary>
    /// 界面通知的列表
    /// </summary>
    public class UINoticeManagerModel : ManagerModel<UINoticeEntity>
    {
    }
}
