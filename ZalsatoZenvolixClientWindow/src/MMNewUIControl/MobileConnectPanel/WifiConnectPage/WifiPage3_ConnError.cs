/*
 * An error page with a fixed notice and a retry link. Through the shared WifiPageUntities
 * instance, the link switches back to WaitConn and then builds a fresh QR code.
 */
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage
{
    /// <summary>
    /// 无线连接的出错页：手机助手连上了但读不到手机；可重新生成二维码再试
    /// </summary>
    public class WifiPage3_ConnError : UserControlBase
    {
        private Label lblInfo;
        private LinkLabel btnRetry;

        /// <summary>
        /// 创建页
        /// </summary>
        public WifiPage3_ConnError()
        {
            this.lblInfo = new Label
            {
                Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold),
                Location = new System.Drawing.Point(56, 120),
                Size = new System.Drawing.Size(506, 40),
                Text = "手机连接失败，请确认手机与电脑在同一WIFI网络后重试。"
            };
            this.btnRetry = new LinkLabel { AutoSize = true, Location = new System.Drawing.Point(56, 180), Text = "重新连接" };
            this.btnRetry.LinkClicked += (sender, e) =>
            {
                // The page change is announced before CreateQR announces the new code, or
                // announces an empty string when an IP must be chosen again.
                WifiPageUntities.Instance.SetState(WifiPageUntities.WifiState.WaitConn);
                WifiPageUntities.Instance.CreateQR();
            };
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnRetry);
            this.Size = new System.Drawing.Size(618, 375);
        }
    }
}
