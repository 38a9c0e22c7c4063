/*
 * Holds one process-wide instance, created by the static constructor, that relays virus-scan state
 * changes. SetState wraps the state in CommonEventArgs with a null second argument and raises
 * ChangeVirusScanState synchronously on the caller's thread. Dispose drops every subscriber once,
 * and later calls return early.
 */
using System;

using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.AntivirusPages
{
    public class VirusScanPageUntity : IDisposable
    {
        private bool _isDisposed;

        public event EventHandler<CommonEventArgs<VirusScanState>> ChangeVirusScanState;
        protected virtual void OnChangeWifiState(CommonEventArgs<VirusScanState> e)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot leave a null to invoke.
            EventHandler<CommonEventArgs<VirusScanState>> handler = ChangeVirusScanState;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public static VirusScanPageUntity Instance { get; set; }
        /// <summary>
        /// Instance exists before any static member is first used, and its public setter lets
        /// callers replace it.
        /// </summary>
        static VirusScanPageUntity()
        {
            Instance = new VirusScanPageUntity();
        }

        public void SetState(VirusScanState state)
        {
            this.OnChangeWifiState(new CommonEventArgs<VirusScanState>(state, null));
        }

        #region protected virtual void Dispose(bool isDisposing)
        protected virtual void Dispose(bool isDisposing)
        {
            if (_isDisposed)
            {
                return;
            }
            if (isDisposing)
            {
                // Once the subscribers are cleared, SetState still runs but reaches no handler.
                this.ChangeVirusScanState = null;
            }
            this._isDisposed = true;
        }
        #endregion protected virtual void Dispose(bool isDisposing)

        #region  IDisposable 成员
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
