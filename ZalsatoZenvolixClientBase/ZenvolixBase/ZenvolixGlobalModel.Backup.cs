/*
 * Creates the sync database on first use. The first read of SyncServerDB builds a ClientSyncDB,
 * later reads return the same one, and Lazy's default mode keeps simultaneous first reads to a
 * single instance.
 */
using System;
using Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 待同步数据库
    /// </summary>
    public partial class ZenvolixGlobalModel
    {
        private readonly Lazy<IClientSyncDB> _syncServerDB = new Lazy<IClientSyncDB>(() => new ClientSyncDB());

        /// <summary>
        /// 待上传到服务器的统计
        /// </summary>
        public IClientSyncDB SyncServerDB
        {
            get { return _syncServerDB.Value; }
        }
    }
}
