/*
 * A two-item phone menu. The MobileConn property keeps exactly one item enabled, and each item's
 * click raises its own event with this menu as sender and empty arguments.
 */
using System;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl
{
    /// <summary>
    /// 手机连接菜单：没有手机时可连接手机，连着手机时可断开
    /// </summary>
    public class ContextMenu : ContextMenuStrip
    {
        private readonly ContextMenuItem _itemConnect = new ContextMenuItem { Text = "连接手机" };
        private readonly ContextMenuItem _itemDisConnect = new ContextMenuItem { Text = "断开手机" };
        private bool _mobileConn;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContextMenu"/> class.
        /// </summary>
        public ContextMenu()
        {
            ShowImageMargin = false;
            Items.Add(_itemConnect);
            Items.Add(_itemDisConnect);
            _itemConnect.Click += (sender, args) => OnEvent(MobileConnection);
            _itemDisConnect.Click += (sender, args) => OnEvent(MobileDisConnection);
            // Set through the property rather than the field, so the connect item starts enabled
            // and the disconnect item disabled.
            MobileConn = false;
        }

        /// <summary>
        /// 是否连着手机
        /// </summary>
        public bool MobileConn
        {
            get { return _mobileConn; }
            set
            {
                _mobileConn = value;
                // True disables connect and enables disconnect; false does the reverse.
                _itemConnect.Enabled = !value;
                _itemDisConnect.Enabled = value;
            }
        }

        /// <summary>
        /// 要连接手机
        /// </summary>
        public event EventHandler MobileConnection;

        /// <summary>
        /// 要断开手机
        /// </summary>
        public event EventHandler MobileDisConnection;

        /// <summary>
        /// Does nothing when the given event has no subscribers.
        /// </summary>
        private void OnEvent(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
