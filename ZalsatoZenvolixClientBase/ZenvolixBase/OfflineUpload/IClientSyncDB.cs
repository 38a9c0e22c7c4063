using System;

namespace Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload
{
    /// <summary>
    /// 本地的待同步数据库：记下要上传到服务器的统计，联网时上传
    /// </summary>
    public interface IClientSyncDB
    {
        /// <summary>
        /// 记入一条统计；isOffline 为记录时是否处于离线模式
        /// </summary>
        void AddItem(object item, bool isOffline);

        /// <summary>
        /// 待上传的统计数
        /// </summary>
        int PackageCount { get; }

        /// <summary>
        /// 上传待上传的统计（作为任务列表中的一个任务）
        /// </summary>
        void SyncServer();

        /// <summary>
        /// 上传开始与结束
        /// </summary>
        event EventHandler<SyncServerStatusEventArgs> SyncServerStatusEvent;
    }

    /// <summary>
    /// 上传统计的状态：开始，或结束及其成败
    /// </summary>
    public class SyncServerStatusEventArgs : EventArgs
    {
        /// <summary>
        /// 以状态创建
        /// </summary>
        public SyncServerStatusEventArgs(bool isStart, bool success)
        {
            this.IsStart = isStart;
            this.Success = success;
        }

        /// <summary>是否开始上传</summary>
        public bool IsStart { get; private set; }
        /// <summary>上传是否成功</summary>
        public bool Success { get; private set; }
    }
}
