/*
 * Shows a small dialog for choosing one IP from the shared WifiPageUntities IP list. On load the
 * list is bound to the combo box. OK stores the chosen item's text as HasChooseIp, then calls
 * CreateQR, then closes the form. Cancel calls CancelChoose. SetInfo replaces the prompt text.
 */
using System;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage
{
    /// <summary>
    /// 选择上网网卡IP窗体
    /// </summary>
    public partial class WifiChooseIpForm : DialogFormBase
    {
        public WifiChooseIpForm()
        {
            InitializeComponent();
        }

        #region private function

        private void WifiChooseIpForm_Load(object sender, EventArgs e)
        {
            this.comboxIpList.DataSource = WifiPageUntities.Instance.IpList;
        }


        #endregion

        #region Button Event

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If nothing is selected, for example because the IP list is empty, OK does nothing
            // and the dialog stays open.
            if (this.comboxIpList.SelectedValue != null)
            {
                // The choice is stored on the shared instance before CreateQR is called.
                WifiPageUntities.Instance.HasChooseIp = this.comboxIpList.SelectedItem.ToString();
                WifiPageUntities.Instance.CreateQR();
                this.Close();
            }
        }

        public void SetInfo(string info)
        {
            this.lblInfo.Text = info;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            WifiPageUntities.Instance.CancelChoose();
        }
        #endregion
    }
}
