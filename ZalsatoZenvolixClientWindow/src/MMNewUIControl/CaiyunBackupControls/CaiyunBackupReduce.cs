/*
 * Hosts two full-size child views at the same origin, a main view shown first and a panel hidden
 * at start, and switches which one is visible. A login event from the main view reveals the panel
 * and passes it the login result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls
{
    public class CaiyunBackupReduce : UserControlBase
    {
        private CaiyunBackupMain _caiyunBackupMain1;
        private CaiyunBackupPanel _caiyunBackupPanel1;

        public MMMobileModel MobileModel { get; set; }

        public CaiyunBackupReduce()
        {
            this.InitializeComponent();

            // The login handler is attached only when this instance exists; otherwise logging in
            // never switches views.
            if (MMApplicationModel.Instance != null)
            {
                _caiyunBackupMain1.Logined += new EventHandler<CommonEventArgs<bool>>(caiyunBackupMain1_Logined);
            }
        }

        void caiyunBackupMain1_Logined(object sender, CommonEventArgs<bool> e)
        {
            _caiyunBackupPanel1.Visible = true;
            _caiyunBackupMain1.Visible = false;
            _caiyunBackupPanel1.SetLogin(e.Result);
        }

        /// <summary>
        /// True shows the panel and false shows the main view.
        /// </summary>
        public void Show(bool b)
        {
            _caiyunBackupPanel1.Visible = b;
            _caiyunBackupMain1.Visible = !b;
        }

        private void InitializeComponent()
        {
            this._caiyunBackupMain1 = new CaiyunBackupMain();
            this._caiyunBackupPanel1 = new CaiyunBackupPanel();
            this.SuspendLayout();
            // 
            // _caiyunBackupMain1
            // 
            this._caiyunBackupMain1.BackColor = Color.FromArgb(247, 247, 247);
            this._caiyunBackupMain1.ForeColor = Color.FromArgb(68, 68, 68);
            this._caiyunBackupMain1.Location = new Point(0, 0);
            this._caiyunBackupMain1.Margin = new Padding(0);
            this._caiyunBackupMain1.Name = "_caiyunBackupMain1";
            this._caiyunBackupMain1.Size = new Size(819, 606);
            this._caiyunBackupMain1.TabIndex = 0;
            // 
            // _caiyunBackupPanel1
            // 
            this._caiyunBackupPanel1.BackColor = Color.FromArgb(247, 247, 247);
            this._caiyunBackupPanel1.ForeColor = Color.FromArgb(68, 68, 68);
            this._caiyunBackupPanel1.Location = new Point(0, 0);
            this._caiyunBackupPanel1.Name = "_caiyunBackupPanel1";
            this._caiyunBackupPanel1.Size = new Size(819, 606);
            this._caiyunBackupPanel1.TabIndex = 1;
            this._caiyunBackupPanel1.Visible = false;
            // 
            // CaiyunBackupReduce
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.BackColor = Color.FromArgb(247, 247, 247);
            this.Controls.Add(this._caiyunBackupMain1);
            this.Controls.Add(this._caiyunBackupPanel1);
            this.ForeColor = Color.FromArgb(68, 68, 68);
            this.Name = "CaiyunBackupReduce";
            this.Size = new Size(819, 606);
            this.ResumeLayout(false);
        }
    }
}
