namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Entity
{
    /// <summary>
    /// 连接窗体显示的手机连接状态
    /// </summary>
    public enum MobileConnState
    {
        /// <summary>尚无状态</summary>
        NONE,
        /// <summary>无连接：显示连接引导</summary>
        Null,
        /// <summary>未连接</summary>
        NoConnect,
        /// <summary>需要插入手机</summary>
        NeedInsertDevices,
        /// <summary>驱动安装中</summary>
        DriverInstalling,
        /// <summary>驱动安装失败</summary>
        DriverInstalledFailure,
        /// <summary>正在安装驱动（连接页）</summary>
        InstallingDrive,
        /// <summary>驱动安装失败（驱动页）</summary>
        InstalledDrive_Failed,
        /// <summary>驱动已装好，正在启动连接服务</summary>
        StartingMonitor,
        /// <summary>连接中</summary>
        Connecting,
        /// <summary>有同类软件在运行</summary>
        HaveSameSoftware,
        /// <summary>需要在手机上允许调试授权</summary>
        NeedPhoneAuthorize,
        /// <summary>调试桥连接失败，需重新插拔</summary>
        ADBConnectFailReconnect,
        /// <summary>已连接</summary>
        Connected
    }
}
