/*
 * Runs the wireless connection through one shared instance. It gathers the machine's IPv4
 * addresses, settles on one, asks the global Wi-Fi monitor for a free port, and publishes a query
 * string holding both for the QR code. Pages call SetState, CreateQR, CancelChoose or
 * OnUsbConnection, and it answers only through events, so subscribers decide what is shown. Show
 * chooses an IP (asking when there are several), reuses or creates the window, requests the
 * waiting page and shows the window; closing that window stops the monitor.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage
{
    /// <summary>
    /// 无线连接：选择网卡IP，生成带IP和端口的二维码并等待手机助手连接，管理无线连接窗体
    /// </summary>
    public class WifiPageUntities
    {
        /// <summary>
        /// 无线连接窗体显示的页
        /// </summary>
        public enum WifiState
        {
            /// <summary>等待扫码连接</summary>
            WaitConn,
            /// <summary>发送短信</summary>
            SendSMS,
            /// <summary>连接出错</summary>
            ConnError
        }

        /// <summary>
        /// Created when the type is first used; the private constructor makes this the only
        /// instance.
        /// </summary>
        private static readonly WifiPageUntities _instance = new WifiPageUntities();
        private MM_WifiConnectForm _wifiForm;
        private WifiChooseIpForm _chooseIpForm;

        private WifiPageUntities()
        {
            this.IpList = new List<string>();
            this.Monitor.MobileDeviceInfoFactory = new TMobileDeviceInfoFactory();
            this.Monitor.ChangeOutOfDate += (sender, e) =>
            {
                // Set before the event is raised, so handlers that read IsOutOfDate already see
                // true.
                this.IsOutOfDate = true;
                if (ChangeOutOfDate != null)
                    ChangeOutOfDate(this, e);
            };
            this.Monitor.ConnectError += (sender, e) =>
            {
                // Read once into a local, so the null check and the call use the same form; with
                // no window open, the error is dropped.
                MM_WifiConnectForm form = _wifiForm;
                if (form != null)
                {
                    form.UIThread(() => this.SetState(WifiState.ConnError));
                }
            };
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static WifiPageUntities Instance
        {
            get { return _instance; }
        }

        private WifiDeviceInfoMonitorModel Monitor
        {
            get { return ZenvolixGlobalModel.Instance.WifiDeviceInfoMonitorModel; }
        }

        /// <summary>
        /// 二维码的文字
        /// </summary>
        public string ConnStr { get; private set; }

        /// <summary>
        /// 本机的IP
        /// </summary>
        public List<string> IpList { get; private set; }

        /// <summary>
        /// 选定的IP
        /// </summary>
        public string HasChooseIp { get; set; }

        /// <summary>
        /// 用户取消了选择IP
        /// </summary>
        public bool IsCancelChoose { get; private set; }

        /// <summary>
        /// 二维码已过期
        /// </summary>
        public bool IsOutOfDate { get; private set; }

        /// <summary>
        /// 选定的IP已不在本机，需要重新选择
        /// </summary>
        public bool NeedChoose { get; private set; }

        /// <summary>
        /// 用户改用USB连接
        /// </summary>
        public event EventHandler USBConnection;

        /// <summary>
        /// 生成了二维码（空文字表示没有生成）
        /// </summary>
        public event EventHandler<CommonEventArgs<string>> CreateQEncode;

        /// <summary>
        /// 二维码过期
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeOutOfDate;

        /// <summary>
        /// 用户取消了选择IP
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeCancelChoose;

        /// <summary>
        /// 生成二维码失败（没有可监听的端口）
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> CreateError;

        /// <summary>
        /// 切换页
        /// </summary>
        public event EventHandler<CommonEventArgs<WifiState>> ChangeWifiState;

        /// <summary>
        /// 打开无线连接窗体：本机有多个IP时先让用户选择，取消则不打开
        /// </summary>
        public void Show()
        {
            // Reset first, because the only sign of a cancel is CancelChoose setting this flag
            // while the modal dialog is open.
            this.IsCancelChoose = false;
            // With a single address, NeedChooseNetwork has already chosen it and built the QR
            // code, so no dialog is shown.
            if (this.NeedChooseNetwork())
            {
                this.ShowChooseIp();
                if (this.IsCancelChoose)
                {
                    return;
                }
            }
            // A window the user closed is disposed, so a new one is made; a live window is reused
            // and brought forward.
            if (_wifiForm == null || _wifiForm.IsDisposed)
            {
                _wifiForm = new MM_WifiConnectForm();
                _wifiForm.FormClosed += (sender, e) => this.Monitor.Stop();
            }
            // The waiting page is requested before the window is shown.
            this.SetState(WifiState.WaitConn);
            _wifiForm.Show();
            _wifiForm.Activate();
        }

        /// <summary>
        /// 关闭无线连接窗体
        /// </summary>
        public void CloseWifiForm()
        {
            MM_WifiConnectForm form = _wifiForm;
            if (form != null)
            {
                form.UIThread(form.Close);
            }
        }

        /// <summary>
        /// 本机有多个IP时需要用户选择；只有一个时选定它并生成二维码
        /// </summary>
        public bool NeedChooseNetwork()
        {
            // Refreshed on each call. LocalIps never returns an empty list, so IpList[0] below
            // always exists.
            this.IpList = LocalIps();
            if (this.IpList.Count > 1)
            {
                return true;
            }
            // One address, for example a single adapter with one IPv4 address: it is chosen and
            // CreateQR runs at once, raising CreateQEncode or CreateError before the window opens.
            this.HasChooseIp = this.IpList[0];
            this.CreateQR();
            return false;
        }

        /// <summary>
        /// 让用户选择IP
        /// </summary>
        public void ShowChooseIp()
        {
            this.ShowChooseIp(null, null);
        }

        /// <summary>
        /// 以提示让用户选择IP
        /// </summary>
        public void ShowChooseIp(WifiPage1_Normal page, string info)
        {
            this.IpList = LocalIps();
            // The field is held for the dialog's lifetime so CancelChoose can close it. ShowDialog
            // blocks until the dialog closes, and the using block then disposes it.
            using (_chooseIpForm = new WifiChooseIpForm())
            {
                if (info != null)
                {
                    _chooseIpForm.SetInfo(info);
                }
                _chooseIpForm.ShowDialog(page == null ? null : page.FindForm());
            }
            // Cleared after disposal so a later CancelChoose does not touch a disposed form.
            _chooseIpForm = null;
        }

        /// <summary>
        /// 取消选择IP
        /// </summary>
        public void CancelChoose()
        {
            // Set before the dialog is closed, so when ShowDialog returns inside Show the flag
            // already reads true and no window opens.
            this.IsCancelChoose = true;
            if (_chooseIpForm != null)
            {
                _chooseIpForm.Close();
            }
            if (ChangeCancelChoose != null)
                ChangeCancelChoose(this, new CommonEventArgs<bool>(true));
        }

        /// <summary>
        /// 以选定的IP和新端口生成二维码，并开始等待手机助手连接
        /// </summary>
        public void CreateQR()
        {
            this.NeedChoose = false;
            this.IpList = LocalIps();
            // This also covers a null HasChooseIp on first use: Contains(null) is false, so a lone
            // address is taken directly and several addresses require a fresh choice.
            if (!this.IpList.Contains(this.HasChooseIp))
            {
                if (this.IpList.Count > 1)
                {
                    this.NeedChoose = true;
                    // An empty text tells subscribers that no code was made; ConnStr and
                    // IsOutOfDate keep their earlier values.
                    this.OnCreateQEncode(string.Empty);
                    return;
                }
                this.HasChooseIp = this.IpList[0];
            }
            int port;
            try
            {
                // Port lookup and monitor init share one handler: a SocketException from either
                // one raises CreateError and leaves ConnStr unchanged.
                port = this.Monitor.GetFirstAvailablePort();
                this.Monitor.Init();
            }
            catch (SocketException ex)
            {
                ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                if (CreateError != null)
                    CreateError(this, new CommonEventArgs<bool>(true));
                return;
            }
            // Chosen IP A with port 9000 while online gives
            // "?versionCode=304&offline=False&pcip=A&pcport=9000"; the bool formats as True or
            // False.
            this.ConnStr = string.Format("?versionCode={0}&offline={1}&pcip={2}&pcport={3}", "304", MMApplicationModel.Instance.IsOffline, this.HasChooseIp, port);
            this.IsOutOfDate = false;
            this.OnCreateQEncode(this.ConnStr);
        }

        /// <summary>
        /// 把图中的二维码变灰（过期、取消或出错时）
        /// </summary>
        public void RefreshEncode(ref PictureBox picture)
        {
            if (picture.Image != null)
            {
                // Swaps in a grayed copy; with no image, nothing changes. The ref parameter itself
                // is never reassigned.
                picture.Image = ToolStripRenderer.CreateDisabledImage(picture.Image);
            }
        }

        /// <summary>
        /// 切换页
        /// </summary>
        public void SetState(WifiState state)
        {
            if (ChangeWifiState != null)
                ChangeWifiState(this, new CommonEventArgs<WifiState>(state));
        }

        /// <summary>
        /// 用户改用USB连接
        /// </summary>
        public void OnUsbConnection()
        {
            if (USBConnection != null)
                USBConnection(this, EventArgs.Empty);
        }

        private void OnCreateQEncode(string text)
        {
            if (CreateQEncode != null)
                CreateQEncode(this, new CommonEventArgs<string>(text));
        }

        /// <summary>
        /// 本机的IPv4地址（不含回环）；没有时为127.0.0.1
        /// </summary>
        private static List<string> LocalIps()
        {
            List<string> ips = new List<string>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Interfaces that are down and loopback interfaces are skipped; every other
                // interface adds each of its IPv4 unicast addresses.
                if (nic.OperationalStatus == OperationalStatus.Down || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                foreach (UnicastIPAddressInformation address in nic.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ips.Add(address.Address.ToString());
                    }
                }
            }
            // Fallback so that callers indexing [0] always find an entry.
            if (ips.Count == 0)
            {
                ips.Add(IPAddress.Loopback.ToString());
            }
            return ips;
        }
    }
}
