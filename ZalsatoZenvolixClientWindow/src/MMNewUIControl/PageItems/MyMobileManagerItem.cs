/*
 * Shows the page used when no phone is connected. It paints a phone image at (80, 53). Its connect
 * button either asks the global device monitor to reconnect, when Android devices are listed, or
 * opens the connection panel in the NeedInsertDevices state.
 */
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel;
using Zalsato.Zenvolix.Client.Window.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 我的手机控制界面
    /// </summary>
    public partial class MyMobileManagerItem : UserControlBase
    {
        public MyMobileManagerItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 连接手机事件
        /// </summary>
        private void btnConnMobile_Click(object sender, EventArgs e)
        {
            // The as cast gives null when the monitor is missing or is another type, so the click
            // then does nothing.
            DeviceInfoMonitorModel deviceInfoMonitorModel = MMApplicationModel.Instance.ZenvolixGlobalModel.DeviceInfoMonitorModel as DeviceInfoMonitorModel;
            if (deviceInfoMonitorModel == null)
            {
                return;
            }

            if(deviceInfoMonitorModel.AndroidDevices.ItemCount>0)
            {
                MMApplicationModel.Instance.ZenvolixGlobalModel.DeviceInfoMonitorModel.ReConnect();

            }
            else
            {
                ConnectInstance.Show(MobileConnState.NeedInsertDevices);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first, so the phone image is drawn over the base background.
            base.OnPaint(e);

            MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_MobileManager_Phone, new Point(80, 53));
        }
    }
}
