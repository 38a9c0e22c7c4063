/*
 * Hosts the three Wi-Fi connection pages in one fill-docked panel and switches among them when
 * WifiPageUntities raises ChangeWifiState. All three pages are 618x375 at (0,0), so they overlap,
 * and only the normal page starts visible. The constructor subscribes to the shared
 * WifiPageUntities instance. The owner must call ZenvolixDispose to remove that subscription,
 * because Dispose only releases components.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage
{
    /// <summary>
    /// WifiConnectPanel管理类
    /// </summary>
    public class WifiPageManager : UserControlBase
    {
        #region 变量
        private System.ComponentModel.IContainer components = null;
        private PanelBasePanel panelMain;
        /// <summary>
        /// The three page fields are added to panelMain in this order and are handed to
        /// panelMain.Show by the state handler.
        /// </summary>
        private WifiPage1_Normal wifiPage1_Normal1;
        private WifiPage2_SendSMS wifiPage2_SendSMS1;
        private WifiPage3_ConnError wifiPage3_ConnError1;

        #endregion

        /// <summary>
        /// 清理UI
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.wifiPage1_Normal1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage.WifiPage1_Normal();
            this.wifiPage2_SendSMS1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage.WifiPage2_SendSMS();
            this.wifiPage3_ConnError1 = new Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage.WifiPage3_ConnError();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.ChildMidleCenterPanel = null;
            this.panelMain.Controls.Add(this.wifiPage1_Normal1);
            this.panelMain.Controls.Add(this.wifiPage2_SendSMS1);
            this.panelMain.Controls.Add(this.wifiPage3_ConnError1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(618, 375);
            this.panelMain.TabIndex = 0;
            // 
            // wifiPage1_Normal1
            // 
            this.wifiPage1_Normal1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.wifiPage1_Normal1.Location = new System.Drawing.Point(0, 0);
            this.wifiPage1_Normal1.Margin = new System.Windows.Forms.Padding(0);
            this.wifiPage1_Normal1.Name = "wifiPage1_Normal1";
            this.wifiPage1_Normal1.Size = new System.Drawing.Size(618, 375);
            this.wifiPage1_Normal1.TabIndex = 0;
            // 
            // wifiPage2_SendSMS1
            // 
            this.wifiPage2_SendSMS1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.wifiPage2_SendSMS1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.wifiPage2_SendSMS1.Location = new System.Drawing.Point(0, 0);
            this.wifiPage2_SendSMS1.Margin = new System.Windows.Forms.Padding(0);
            this.wifiPage2_SendSMS1.Name = "wifiPage2_SendSMS1";
            this.wifiPage2_SendSMS1.Size = new System.Drawing.Size(618, 375);
            this.wifiPage2_SendSMS1.TabIndex = 1;
            this.wifiPage2_SendSMS1.Visible = false;
            // 
            // wifiPage3_ConnError1
            // 
            this.wifiPage3_ConnError1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.wifiPage3_ConnError1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.wifiPage3_ConnError1.Location = new System.Drawing.Point(0, 0);
            this.wifiPage3_ConnError1.Margin = new System.Windows.Forms.Padding(0);
            this.wifiPage3_ConnError1.Name = "wifiPage3_ConnError1";
            this.wifiPage3_ConnError1.Size = new System.Drawing.Size(618, 375);
            this.wifiPage3_ConnError1.TabIndex = 2;
            this.wifiPage3_ConnError1.Visible = false;
            // 
            // WifiPageManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.panelMain);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Name = "WifiPageManager";
            this.Size = new System.Drawing.Size(618, 375);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public WifiPageManager()
        {
            InitializeComponent();
            // The subscription depends on MMApplicationModel.Instance being non-null.
            // ZenvolixDispose checks the same condition, so adding and removing stay paired.
            if(MMApplicationModel.Instance!=null)
            WifiPageUntities.Instance.ChangeWifiState += Instance_ChangeWifiState;
        }
        #endregion

        #region Wifi事件处理
        //Wifi事件处理
        /// <summary>
        /// Wifi状态切换事件
        /// </summary>
        private void Instance_ChangeWifiState(object sender, FrameworkBase.CommonEventArgs<WifiPageUntities.WifiState> e)
        {
            // Each state maps to one page: WaitConn to the normal page, SendSMS to the SMS page
            // and ConnError to the error page. Any other value leaves the current page as it is.
            switch (e.Result)
            {
                case WifiPageUntities.WifiState.WaitConn:
                    panelMain.Show(wifiPage1_Normal1);
                    break;
                case WifiPageUntities.WifiState.SendSMS:
                    panelMain.Show(wifiPage2_SendSMS1);
                    break;
                case WifiPageUntities.WifiState.ConnError:
                    panelMain.Show(wifiPage3_ConnError1);
                    break;

            }
        }

        #endregion

        /// <summary>
        /// 资源释放
        /// </summary>
        public void ZenvolixDispose()
        {
            // The handler can only be removed while MMApplicationModel.Instance is non-null. If
            // that changes after construction, the add and remove no longer match.
            if (MMApplicationModel.Instance != null)
            {
                WifiPageUntities.Instance.ChangeWifiState -= Instance_ChangeWifiState;
            }
            // Of the three pages, only wifiPage1_Normal1 gets ZenvolixDispose here.
            wifiPage1_Normal1.ZenvolixDispose();
           
        }
    }
}
