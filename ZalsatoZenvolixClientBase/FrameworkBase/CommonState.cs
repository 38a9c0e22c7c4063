namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 模型状态。同义的几种写法取同一个值。
    /// </summary>
    public enum CommonState
    {
        /// <summary>初始</summary>
        Init,
        /// <summary>一般</summary>
        Normal,
        /// <summary>无操作</summary>
        NoAction,
        /// <summary>未下载（未执行）</summary>
        Undownload = NoAction,
        /// <summary>等待中</summary>
        Waiting,
        /// <summary>启动中</summary>
        Starting,
        /// <summary>执行中</summary>
        Executing,
        /// <summary>执行中</summary>
        Execting = Executing,
        /// <summary>执行中</summary>
        IsExecuting = Executing,
        /// <summary>运行中</summary>
        Running = Executing,
        /// <summary>运行中</summary>
        Runing = Running,
        /// <summary>处理中</summary>
        Processing = Executing,
        /// <summary>忙（执行中）</summary>
        IsBusy = Executing,
        /// <summary>进行中</summary>
        Doing,
        /// <summary>获取资源中</summary>
        GetResuourceing,
        /// <summary>调度下载</summary>
        SchedulingDownload,
        /// <summary>下载中</summary>
        Downloading,
        /// <summary>需要</summary>
        Required,
        /// <summary>回调</summary>
        CallBack,
        /// <summary>暂停</summary>
        Pause,
        /// <summary>完成</summary>
        Completed,
        /// <summary>完成</summary>
        Complete = Completed,
        /// <summary>完成</summary>
        Compled = Completed,
        /// <summary>下载完成</summary>
        FinishDownload = Completed,
        /// <summary>完成</summary>
        完成 = Completed,
        /// <summary>已连接：连接模型完成即已连接</summary>
        Connected = Completed,
        /// <summary>成功</summary>
        Success = Completed,
        /// <summary>成功</summary>
        Succeed = Success,
        /// <summary>成功</summary>
        success = Success,
        /// <summary>加载完成</summary>
        LoadCompleted,
        /// <summary>结束</summary>
        End,
        /// <summary>取消</summary>
        Canceled,
        /// <summary>取消</summary>
        Cancelled = Canceled,
        /// <summary>失败</summary>
        Fail,
        /// <summary>挂起（失败后待重新执行）</summary>
        Halt = Fail,
        /// <summary>出错</summary>
        Faulted = Fail,
        /// <summary>错误</summary>
        Error = Fail,
        /// <summary>中止（失败）</summary>
        Abort = Fail,
        /// <summary>结果错误</summary>
        ResultError,
        /// <summary>异常（失败）</summary>
        Exception = Fail
    }
}
