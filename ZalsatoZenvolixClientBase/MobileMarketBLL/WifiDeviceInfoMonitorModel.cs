/*
 * Lets a phone's helper app connect over the network. GetFirstAvailablePort opens a TCP listener
 * on the first free port from 20000, and Init starts one accept plus a one-shot timer. The first
 * accepted socket ends listening; device info is built from it through MobileDeviceInfoFactory and
 * loaded, and a new MMMobileModel joins the global phone manager until its socket disconnects. If
 * ListenTimeout passes first, listening stops and ChangeOutOfDate fires. _listener and _timer are
 * shared by these callbacks under lock(this).
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 无线连接的手机的监视：在端口上等待手机助手连接，连上后读取设备信息并加入已连接的手机
    /// </summary>
    public class WifiDeviceInfoMonitorModel
    {
        private const int FirstPort = 20000;
        /// <summary>
        /// The current listener; callbacks compare against it to tell whether they belong to the
        /// current wait or to one already stopped.
        /// </summary>
        private TcpListener _listener;
        private Timer _timer;

        /// <summary>
        /// 以两分钟的等待时间创建
        /// </summary>
        public WifiDeviceInfoMonitorModel()
        {
            this.ListenTimeout = TimeSpan.FromMinutes(2);
        }

        /// <summary>
        /// 等待手机助手连接的时间，过后二维码过期
        /// </summary>
        public TimeSpan ListenTimeout { get; set; }

        /// <summary>
        /// 由连接构造设备信息的工厂（由界面设置）
        /// </summary>
        public IZalsatoFactory<MobileDeviceInfo, Socket> MobileDeviceInfoFactory { get; set; }

        /// <summary>
        /// 监听的端口
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// 等待超时，二维码过期
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeOutOfDate;

        /// <summary>
        /// 手机助手连上了，但读不到设备信息
        /// </summary>
        public event EventHandler<CommonEventArgs<CommonException>> ConnectError;

        /// <summary>
        /// 从20000起取第一个可用的端口并在其上监听；之前的监听停止
        /// </summary>
        public int GetFirstAvailablePort()
        {
            lock (this)
            {
                // Stopping first releases the earlier port, which may then be picked again.
                this.Stop();
                // Ports 20000 through 21001 are tried; a failure on a port above 21000 rethrows,
                // so there are at most 1002 attempts.
                for (int port = FirstPort; ; port++)
                {
                    TcpListener listener = new TcpListener(IPAddress.Any, port);
                    try
                    {
                        listener.Start();
                    }
                    catch (SocketException)
                    {
                        if (port > FirstPort + 1000)
                        {
                            throw;
                        }
                        continue;
                    }
                    _listener = listener;
                    this.Port = port;
                    return port;
                }
            }
        }

        /// <summary>
        /// 开始等待手机助手连接（没有端口时先取端口）；ListenTimeout 后停止并引发 ChangeOutOfDate
        /// </summary>
        public void Init()
        {
            TcpListener listener;
            lock (this)
            {
                if (_listener == null)
                {
                    // Sets _listener and Port when no listener is open yet.
                    this.GetFirstAvailablePort();
                }
                listener = _listener;
                // A period of -1 ms makes the timer fire once; the listener is passed as state so
                // the callback can tell whether it is still the current one.
                _timer = new Timer(this.Listen_Timeout, listener, this.ListenTimeout, TimeSpan.FromMilliseconds(-1));
            }
            // Only one connection is accepted per Init, since Listen_Accept does not begin another
            // accept.
            listener.BeginAcceptSocket(this.Listen_Accept, listener);
        }

        /// <summary>
        /// 停止等待
        /// </summary>
        public void Stop()
        {
            lock (this)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
                if (_listener != null)
                {
                    _listener.Stop();
                    _listener = null;
                }
            }
        }

        /// <summary>
        /// 断开无线连接的手机（关闭与手机助手的连接，手机随之移除）
        /// </summary>
        public void DisConnect()
        {
            foreach (IMobileModel item in ZenvolixGlobalModel.Instance.MobileManagerModel.GetAllItem())
            {
                MMMobileModel mobile = item as MMMobileModel;
                if (mobile != null && mobile.MobileConnectType == MobileConnectType.WIFI)
                {
                    // Closing the socket leads to removal through the OnDisconnect handler
                    // attached when the phone was added.
                    mobile.SocketModel.Close();
                }
            }
        }

        private void Listen_Timeout(object state)
        {
            lock (this)
            {
                // A timer belonging to a listener that has since been replaced or stopped does
                // nothing.
                if (_listener != state)
                {
                    return;
                }
                // Stop also disposes the timer whose callback is running here.
                this.Stop();
            }
            if (ChangeOutOfDate != null)
                ChangeOutOfDate(this, new CommonEventArgs<bool>(true));
        }

        private void Listen_Accept(IAsyncResult result)
        {
            TcpListener listener = (TcpListener)result.AsyncState;
            Socket socket;
            try
            {
                // Stopping the listener completes a pending accept with one of the two exceptions
                // caught below, which ends the callback quietly.
                socket = listener.EndAcceptSocket(result);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException)
            {
                return;
            }
            // One phone per code: the listening ends with the first connection.
            lock (this)
            {
                if (_listener == listener)
                {
                    this.Stop();
                }
            }
            MobileDeviceInfo mobileDeviceInfo;
            try
            {
                // Any exception from building or loading the device info closes the socket, is
                // logged, and raises ConnectError with the error as both result and exception.
                mobileDeviceInfo = this.MobileDeviceInfoFactory.CreateInstance(socket);
                mobileDeviceInfo.Load();
            }
            catch (Exception ex)
            {
                socket.Close();
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                CommonException error = new CommonException("WifiConnect_AgentError", ex);
                if (ConnectError != null)
                    ConnectError(this, new CommonEventArgs<CommonException>(error, error));
                return;
            }
            // The phone keeps the socket, whose disconnect later removes it from the manager.
            MMMobileModel mobile = new MMMobileModel(mobileDeviceInfo, socket);
            ZenvolixGlobalModel.Instance.MobileManagerModel.AddItem(mobile);
            // Attached after the adding, so the main window's handler sees the phone before it goes.
            mobile.SocketModel.OnDisconnect += (sender, e) => ZenvolixGlobalModel.Instance.MobileManagerModel.RemoveItem(mobile);
        }
    }
}
