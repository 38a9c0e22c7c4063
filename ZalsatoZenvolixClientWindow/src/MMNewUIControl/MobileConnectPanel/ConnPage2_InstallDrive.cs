/*
 * Shows a driver-install page that is visible only for InstalledDrive_Failed. In that state the
 * two install instructions are hidden and the retry message in lblInfo is shown instead. Any other
 * state calls Init to restore the designer layout, with the instructions shown and the retry
 * message hidden, and then hides the page.
 */
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel
{
    public partial class ConnPage2_InstallDrive : UserControlBase, IConnPage
    {
        public ConnPage2_InstallDrive()
        {
            InitializeComponent();

            this.Title = "手机连接中，请稍候...";
        }

        #region method
        public void SetInfo(MobileConnState state)
        {
            switch (state)
            {
                case MobileConnState.InstalledDrive_Failed:
                    lblInfo.Visible = true;

                    lblPage2_lbl2.Visible = false;
                    lblPage2_lbl3.Visible = false;
                    this.Visible = true;
                    break;

                // Init runs before hiding, so the next time the page appears it starts from the
                // instruction layout.
                default:
                    this.Init();
                    this.Visible = false;
                    break;
            }
        }
        #endregion method

        public string Title { get; set; }
        public void Init()
        {
            this.lblInfo.Visible = false;

            this.lblPage2_lbl2.Visible = true;
            this.lblPage2_lbl3.Visible = true;
        }
    }
}
