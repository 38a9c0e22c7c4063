namespace Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup
{
    /// <summary>
    /// 一键搬家（单机备份后接入新手机还原）的流程状态
    /// </summary>
    public enum BackupReduceModelState
    {
        /// <summary>没有手机</summary>
        Clear,
        /// <summary>手机正在连接</summary>
        MobileConnecting,
        /// <summary>手机已连接，可以选择内容备份</summary>
        MobileConnected,
        /// <summary>备份中</summary>
        Backuping,
        /// <summary>备份完成（各项的结果在备份日志中）</summary>
        BackupFinish,
        /// <summary>备份失败</summary>
        BackupFailure,
        /// <summary>备份的手机已断开，等待接入新手机</summary>
        NewMobileConnecting,
        /// <summary>新手机已接入，等待还原</summary>
        BackupWait,
        /// <summary>还原中</summary>
        Reducing,
        /// <summary>还原前手机断开，等待手机</summary>
        ReduceWait,
        /// <summary>还原完成（各项的结果在还原日志中）</summary>
        ReduceFinish,
        /// <summary>等待中：可以选择内容</summary>
        Waitting,
        /// <summary>运行中：不能选择内容</summary>
        Runing,
        /// <summary>双机搬家时第二部手机未接入</summary>
        BackupMobileDisConnected
    }
}
