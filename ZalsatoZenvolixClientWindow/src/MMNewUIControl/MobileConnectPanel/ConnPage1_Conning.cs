/*
 * Shows a connection-progress panel whose label text follows the mobile connection state. SetInfo
 * picks a message and makes the control visible for three states; any other state hides it and
 * restores the default text through Init. Title is set once in the constructor.
 */
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.Window.ControlBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel
{
    public partial class ConnPage1_Conning : UserControlBase, IConnPage
    {
        public ConnPage1_Conning()
        {
            InitializeComponent();

            this.Title = "手机连接中，请稍候...";
        }

        #region method
        public void SetInfo(MobileConnState state)
        {
            switch (state)
            {
                case MobileConnState.Connecting:
                    lblInfo.Text = "已识别到您的手机,正在连接中,请稍候...";
                    this.Visible = true;
                    break;

                case MobileConnState.HaveSameSoftware:
                    // The process name is read from the shared MMMainModel instance each time this
                    // state arrives.
                    lblInfo.Text = string.Format("检测到您还开启了{0}手机助手软件，为避免驱动程序安装失败，建议您将其关闭！", MMMainModel.Instance.CurrentADBProcessName);
                    this.Visible = true;
                    break;

                case MobileConnState.InstallingDrive:
                    lblInfo.Text = "检测到正在安装驱动，如果是其他同类产品正在安装，为避免驱动安装失败，建议您将其关闭！";
                    this.Visible = true;
                    break;

                // Hiding also resets the label, so the next time the panel is shown it starts from
                // the default connecting text.
                default:
                    this.Visible = false;

                    this.Init();
                    break;
            }
        }
        #endregion method

        public string Title { get; set; }
        /// <summary>
        /// Sets the same text as the Connecting case, so change both together.
        /// </summary>
        public void Init()
        {
            this.lblInfo.Text = "已识别到您的手机,正在连接中,请稍候...";
        }
    }
}
