/*
 * Captures the phone screen with the screencap shell command into one fixed file on the card,
 * pulls it into a local temp folder under a unique name, then deletes the remote copy.
 * StartScreenshot runs a background loop that captures every Interval until StopScreenshot clears
 * _isLive or a capture fails. ScreenshotOne queues a single capture on the thread pool. Both paths
 * go through Capture, which serializes device work on _captureLock and raises ChangeScreenshot and
 * ChangeCommonState outside that lock.
 */
using System;
using System.IO;
using System.Threading;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 手机截屏：连续截屏（每隔 Interval 一帧）或截一帧；每帧存为程序数据目录 Screenshot\Temp
    /// 下的图片文件，以 ChangeScreenshot 报告其路径
    /// </summary>
    public class ScreenshotModel
    {
        /// <summary>
        /// Every capture, single or continuous, reuses this one remote path, which is why device
        /// work is serialized on _captureLock.
        /// </summary>
        private const string RemotePath = "/sdcard/zenvolix_screen.png";
        private readonly MMMobileModel _mobileModel;
        private readonly object _captureLock = new object();
        /// <summary>
        /// Marked volatile so the capture thread sees the write from StopScreenshot on its next
        /// loop test.
        /// </summary>
        private volatile bool _isLive;

        /// <summary>
        /// 以手机创建
        /// </summary>
        public ScreenshotModel(MMMobileModel mobileModel)
        {
            _mobileModel = mobileModel;
            this.Interval = TimeSpan.FromSeconds(1);
        }

        /// <summary>
        /// 连续截屏的间隔
        /// </summary>
        public TimeSpan Interval { get; set; }

        /// <summary>
        /// 得到一帧（Result 为图片文件路径；失败时 Exception 为异常）
        /// </summary>
        public event EventHandler<CommonEventArgs<string>> ChangeScreenshot;

        /// <summary>
        /// 截屏状态：Doing 开始，Completed 得到一帧，Error 失败，Canceled 停止连续截屏
        /// </summary>
        public event EventHandler<CommonEventArgs<CommonState>> ChangeCommonState;

        /// <summary>
        /// 开始连续截屏（已在截屏时不做任何事）
        /// </summary>
        public void StartScreenshot()
        {
            // The check and the set happen under one lock, so two quick calls cannot start two
            // capture threads.
            lock (this)
            {
                if (_isLive)
                {
                    return;
                }
                _isLive = true;
            }
            this.OnChangeCommonState(CommonState.Doing);
            Thread thread = new Thread(() =>
            {
                // The loop ends either when _isLive is cleared or when Capture returns false; on
                // failure Capture has already raised Error and no Canceled follows. Interval is
                // read on each pass, so a change applies to the next wait.
                while (_isLive && this.Capture())
                {
                    Thread.Sleep(this.Interval);
                }
                // Clearing the flag after a failure lets a later StartScreenshot begin a new loop.
                _isLive = false;
            }) { IsBackground = true, Name = "Screenshot" };
            thread.Start();
        }

        /// <summary>
        /// 停止连续截屏
        /// </summary>
        public void StopScreenshot()
        {
            if (_isLive)
            {
                // Raises Canceled only when a loop was running; the thread may still finish the
                // capture and sleep already in progress before it sees the flag.
                _isLive = false;
                this.OnChangeCommonState(CommonState.Canceled);
            }
        }

        /// <summary>
        /// 在后台截一帧
        /// </summary>
        public void ScreenshotOne()
        {
            this.OnChangeCommonState(CommonState.Doing);
            // May run alongside a live loop; _captureLock keeps the two from using the remote file
            // at the same time.
            ThreadPool.QueueUserWorkItem(delegate { this.Capture(); });
        }

        /// <summary>
        /// 截一帧并报告；失败时报告 Error 并返回 false
        /// </summary>
        private bool Capture()
        {
            string path;
            try
            {
                lock (_captureLock)
                {
                    string output = _mobileModel.AndroidDevice.ExecuteShellCommand("screencap -p " + RemotePath);
                    // screencap prints nothing on success, so any non-blank output is taken as its
                    // error text and sent down the failure path.
                    if (output.Trim().Length > 0)
                    {
                        throw new IOException(output);
                    }
                    string folder = Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "Screenshot"), "Temp");
                    Directory.CreateDirectory(folder);
                    // The millisecond timestamp plus six hex characters of a new GUID keep names
                    // distinct when two captures finish in the same millisecond.
                    path = Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".png");
                    _mobileModel.AndroidDevice.PullFile(RemotePath, path);
                    _mobileModel.AndroidDevice.ExecuteShellCommand("rm " + RemotePath);
                }
            }
            catch (Exception ex)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                CommonException error = new CommonException("Screenshot_Failure", ex);
                this.OnChangeCommonState(CommonState.Error);
                // On failure the event carries a null path with the CommonException as its error,
                // after Error state has been raised.
                if (ChangeScreenshot != null)
                    ChangeScreenshot(this, new CommonEventArgs<string>(null, error));
                return false;
            }
            if (ChangeScreenshot != null)
                ChangeScreenshot(this, new CommonEventArgs<string>(path));
            this.OnChangeCommonState(CommonState.Completed);
            return true;
        }

        private void OnChangeCommonState(CommonState state)
        {
            if (ChangeCommonState != null)
                ChangeCommonState(this, new CommonEventArgs<CommonState>(state));
        }
    }
}
