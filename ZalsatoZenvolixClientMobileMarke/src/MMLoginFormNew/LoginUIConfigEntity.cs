/*
 * Holds the login screen's option flags and a version string as an object that can be serialized
 * and bound to. Each setter stores the value and then raises PropertyChanged with that property's
 * name. There is no equality check, so assigning the current value again still notifies listeners.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew
{
    [Serializable]
    public class LoginUIConfigEntity : INotifyPropertyChanged, IDisposable 
    {
        private bool _IsSavePwd;
        public bool IsSavePwd
        {
            get { return _IsSavePwd; }
            set
            {
                _IsSavePwd = value;
                this.PropertyChangedRise("IsSavePwd");
            }
        }

        private bool _IsAutoLogin;
        public bool IsAutoLogin
        {
            get { return _IsAutoLogin; }
            set
            {
                _IsAutoLogin = value;
                this.PropertyChangedRise("IsAutoLogin");
            }
        }

        private bool _IsDownSpeedUp;
        public bool IsDownSpeedUp
        {
            get { return _IsDownSpeedUp; }
            set
            {
                _IsDownSpeedUp = value;
                this.PropertyChangedRise("IsDownSpeedUp");
            }
        }

        private bool _IsOffline;
        public bool IsOffline
        {
            get { return _IsOffline; }
            set
            {
                _IsOffline = value;
                this.PropertyChangedRise("IsOffline");
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null, though the setter accepts any value, null
        /// included.
        /// </summary>
        private string _VersionInfo = String.Empty;
        public string VersionInfo
        {
            get { return _VersionInfo; }
            set
            {
                _VersionInfo = value;
                this.PropertyChangedRise("VersionInfo");
            }
        }
        #region 属性变更通知
        /// <summary>
        /// 引发属性变更事件
        /// </summary>
        protected void PropertyChangedRise(string propertyname)
        {
            // Nothing is raised when no handler is subscribed, or when the name is null or empty.
            if (de != null && !string.IsNullOrEmpty(propertyname))
            {
                de(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        private PropertyChangedEventHandler de;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // On an instance member, Synchronized locks on this object, so concurrent add and
            // remove calls cannot lose a handler while combining the delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                de += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                de -= value;
            }
        }
        #endregion

        #region IDisposable 成员

        /// <summary>
        /// Releases nothing and leaves subscribed handlers attached, so the object stays usable
        /// after this call.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
