using System;
using System.Net.Sockets;
using System.Threading;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 与手机助手的连接：无线连接的手机有其套接字，数据线连接的手机为null
    /// </summary>
    public class SocketModel
    {
        private bool _closed;

        /// <summary>
        /// 以连接创建；有连接时在后台等待对方断开，断开后 Close
        /// </summary>
        public SocketModel(Socket socket)
        {
            this.Socket = socket;
            if (socket != null)
            {
                new Thread(this.WaitClosed) { IsBackground = true, Name = "SocketModel" }.Start();
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        public Socket Socket { get; private set; }

        /// <summary>
        /// 连接断开
        /// </summary>
        public event EventHandler OnDisconnect;

        /// <summary>
        /// 断开连接，并引发 OnDisconnect（只一次）
        /// </summary>
        public void Close()
        {
            lock (this)
            {
                if (_closed)
                {
                    return;
                }
                _closed = true;
            }
            if (this.Socket != null)
            {
                this.Socket.Close();
            }
            if (OnDisconnect != null)
                OnDisconnect(this, EventArgs.Empty);
        }

        private void WaitClosed()
        {
            byte[] peek = new byte[1];
            while (true)
            {
                try
                {
                    // A peek that reads nothing is the other side's close; data waits for its reader.
                    if (this.Socket.Receive(peek, SocketFlags.Peek) == 0)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                catch (SocketException ex)
                {
                    // The receive timeout only ends the wait (Mono reports it as WouldBlock).
                    if (ex.SocketErrorCode != SocketError.TimedOut && ex.SocketErrorCode != SocketError.WouldBlock)
                    {
                        break;
                    }
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
            }
            this.Close();
        }
    }
}
