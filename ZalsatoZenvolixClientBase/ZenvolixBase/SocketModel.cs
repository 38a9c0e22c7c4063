using System;
using System.Net.Sockets;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 与手机助手的连接：无线连接的手机有其套接字，数据线连接的手机为null
    /// </summary>
    public class SocketModel
    {
        private bool _closed;

        /// <summary>
        /// 以连接创建
        /// </summary>
        public SocketModel(Socket socket)
        {
            this.Socket = socket;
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
    }
}
