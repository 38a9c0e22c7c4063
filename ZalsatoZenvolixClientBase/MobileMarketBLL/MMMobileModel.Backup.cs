/*
 * Adds the device info override, the backup type and a lazily created MobileCaiyunModel to
 * MMMobileModel.
 */
using System.Threading;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 手机的设备信息，彩云，与备份方式
    /// </summary>
    public partial class MMMobileModel
    {
        private MobileCaiyunModel _mobileCaiyunModel;

        /// <summary>
        /// 设备信息
        /// </summary>
        public override MobileDeviceInfo MobileDeviceInfo
        {
            // The base-typed property returns the concrete MMMobileDeviceInfo set in the
            // constructor.
            get { return this.MMMobileDeviceInfo; }
        }

        /// <summary>
        /// 备份方式：备份还原之前设置
        /// </summary>
        public BackupType BackupType { get; set; }

        /// <summary>
        /// 这部手机的彩云：登录、备份列表
        /// </summary>
        public MobileCaiyunModel MobileCaiyunModel
        {
            // EnsureInitialized keeps a single stored instance even if two threads race, although
            // the factory may run more than once.
            get { return LazyInitializer.EnsureInitialized(ref _mobileCaiyunModel, () => new MobileCaiyunModel(this)); }
        }
    }
}
