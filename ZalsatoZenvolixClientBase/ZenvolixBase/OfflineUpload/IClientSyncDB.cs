namespace Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload
{
    /// <summary>
    /// 本地的待同步数据库：记下要上传到服务器的统计
    /// </summary>
    public interface IClientSyncDB
    {
        /// <summary>
        /// 记入一条统计；isOffline 为记录时是否处于离线模式
        /// </summary>
        void AddItem(object item, bool isOffline);
    }
}
