/*
 * A page with one fixed notice and a Back link. The link asks the shared WifiPageUntities instance
 * to switch to the WaitConn page, so whoever handles ChangeWifiState performs the change.
 */
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage
{
    /// <summary>
    /// 无线连接的发送短信页：短信发送的服务尚无，只提示其他获取方式并可返回
    /// </summary>
    public class WifiPage2_SendSMS : UserControlBase
    {
        private Label lblInfo;
        private LinkLabel btnBack;

        /// <summary>
        /// 创建页
        /// </summary>
        public WifiPage2_SendSMS()
        {
            this.lblInfo = new Label
            {
                Font = new System.Drawing.Font("宋体", 9F),
                Location = new System.Drawing.Point(56, 120),
                Size = new System.Drawing.Size(506, 40),
                Text = "暂时无法发送短信，请扫描二维码或通过USB数据线连接获取MM手机助手。"
            };
            this.btnBack = new LinkLabel { AutoSize = true, Location = new System.Drawing.Point(56, 180), Text = "返回" };
            // Only the page change is requested here; no new QR code is built, unlike the retry
            // link on the error page.
            this.btnBack.LinkClicked += (sender, e) => WifiPageUntities.Instance.SetState(WifiPageUntities.WifiState.WaitConn);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnBack);
            this.Size = new System.Drawing.Size(618, 375);
        }
    }
}
