/*
 * Shows a QR code that a phone scans to connect over Wi-Fi, driven by events from the shared
 * WifiPageUntities singleton. On every Load the page draws the singleton's current connection
 * string if it has one, and on the first Load that finds an application model it subscribes to
 * four singleton events. Each handler switches to the UI thread and either draws a new code or has
 * the singleton refresh the picture and shows a label giving the reason. ZenvolixDispose removes
 * those subscriptions; until it runs, the singleton's events keep referring to this page. Clicking
 * the picture or that label lets the user choose an IP again when the code is out of date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.MobileConnectPanel.WifiConnectPage
{
    [System.ComponentModel.DefaultEvent("")]
    public class WifiPage1_Normal : UserControlBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox picQREncode;
        private System.Windows.Forms.Label lblQREncodePass;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel btnSendSMS;
        private PanelBasePanel panelWifiConn;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnTestEncode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel btnUSBConn;
        private System.Windows.Forms.Button btnTestgq;
        private System.Windows.Forms.TextBox tbxQREncoding;
        /// <summary>
        /// Set on the first Load with an application model so a later Load does not subscribe the
        /// handlers twice. ZenvolixDispose does not reset it, so a Load after ZenvolixDispose does
        /// not subscribe again.
        /// </summary>
        private bool _isLoad;
        public WifiPage1_Normal()
        {
            InitializeComponent();
            this.Load += WifiPage1_Normal_Load;
        }

        void WifiPage1_Normal_Load(object sender, EventArgs e)
        {
            #region 生成QRcode
            // The code is drawn on every Load, before and independent of the subscription below,
            // so a page loaded again shows the latest string.
            if (!string.IsNullOrEmpty(WifiPageUntities.Instance.ConnStr))
            {
                this.SetQREncode(WifiPageUntities.Instance.ConnStr);
            }
            #endregion

            #region 初始化WifiPageUntities

            // If no application model exists yet, _isLoad stays false and a later Load tries
            // again.
            if (MMApplicationModel.Instance != null && !_isLoad)
            {
                _isLoad = true;
                WifiPageUntities.Instance.CreateQEncode += Instance_CreateQEncode;
                WifiPageUntities.Instance.ChangeOutOfDate += Instance_ChangeOutOfDate;
                WifiPageUntities.Instance.ChangeCancelChoose += Instance_ChangeCancelChoose;
                WifiPageUntities.Instance.CreateError += Instance_CreateError;
            }
            #endregion
        }

        public void ZenvolixDispose()
        {
            WifiPageUntities.Instance.CreateQEncode -= Instance_CreateQEncode;
            WifiPageUntities.Instance.ChangeOutOfDate -= Instance_ChangeOutOfDate;
            WifiPageUntities.Instance.ChangeCancelChoose -= Instance_ChangeCancelChoose;
            WifiPageUntities.Instance.CreateError -= Instance_CreateError;
        }

        #region WifiPageUntities实现
        private void Instance_ChangeCancelChoose(object sender, Zalsato.FrameworkBase.CommonEventArgs<bool> e)
        {
            this.SetQRCancel();
        }

        void Instance_ChangeOutOfDate(object sender, Zalsato.FrameworkBase.CommonEventArgs<bool> e)
        {
            this.SetQRGuoQi();
        }

        /// <summary>
        /// A non-empty result is drawn; an empty one opens the IP chooser only when the singleton
        /// says a choice is needed, and otherwise leaves the screen unchanged.
        /// </summary>
        void Instance_CreateQEncode(object sender, Zalsato.FrameworkBase.CommonEventArgs<string> e)
        {
            if (!string.IsNullOrEmpty(e.Result))
            {
                this.SetQREncode(e.Result);
            }
            else
            {
                #region 两次分配IP一样时让用户选择IP
                if (WifiPageUntities.Instance.NeedChoose)
                {
                    WifiPageUntities.Instance.ShowChooseIp(this, "二维码生成失败，请重新选择IP:");
                }
                #endregion
            }
        }

        void Instance_CreateError(object sender, Zalsato.FrameworkBase.CommonEventArgs<bool> e)
        {
            this.SetQRError();
        }


        #endregion


        #region 设置控件显示
        /// <summary>
        /// UIThread wraps the updates because the singleton's events may arrive off the UI thread.
        /// The reason label is hidden first so an earlier expired or error message disappears once
        /// a fresh code is drawn; the code is rendered at the picture box size, 180x180.
        /// </summary>
        public void SetQREncode(string str)
        {
            this.UIThread(() =>
            {
                lblQREncodePass.Visible = false;
                picQREncode.Image = QEncode.MMQREncode(str, picQREncode.Size);
                picQREncode.Visible = true;
                SetLengthOutSide(str);
            });
        }

        /// <summary>
        /// A string longer than 122 characters is only reported, not rejected: for example 130
        /// characters gives the code "WifiCreateQr_OutOfSider_130" at level Normal, and the code
        /// drawn just before stays on screen.
        /// </summary>
        public void SetLengthOutSide(string str)
        {
            if (str.Length > 122)
            {
                FrameworkBase.ZalsatoException jex = new FrameworkBase.ZalsatoException("WifiPage1_Normal", "WifiCreateQr_OutOfSider_" + str.Length, FrameworkBase.ZalsatoExceptionLevel.Normal, new System.Exception("字符串长度超出边界范围！"));
                FrameworkBase.ZalsatoGlobalModel.Instance.HandleZalsatoException.Handle(jex);
            }
        }

        /// <summary>
        /// The picture box is passed by ref so RefreshEncode can change the field itself as well as
        /// its image; the label is then shown below the picture with a prompt to refresh.
        /// </summary>
        public void SetQRGuoQi()
        {
            this.UIThread(() =>
            {
                WifiPageUntities.Instance.RefreshEncode(ref picQREncode);
                lblQREncodePass.Text = "二维码已过期，请点击刷新";
                lblQREncodePass.Visible = true;
            });
        }

        /// <summary>
        /// Same steps as SetQRGuoQi, with a prompt to choose a network card.
        /// </summary>
        public void SetQRCancel()
        {
            this.UIThread(() =>
            {
                WifiPageUntities.Instance.RefreshEncode(ref picQREncode);
                lblQREncodePass.Text = "您未选择网卡，请点击选择";
                lblQREncodePass.Visible = true;
            });
        }

        /// <summary>
        /// Same steps as SetQRGuoQi, with a message that generation failed.
        /// </summary>
        public void SetQRError()
        {
            this.UIThread(() =>
            {
                WifiPageUntities.Instance.RefreshEncode(ref picQREncode);
                lblQREncodePass.Text = "二维码生成失败了，请点击刷新";
                lblQREncodePass.Visible = true;
            });
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// Runs from a hidden button. With sUrl empty, IndexOf("?") returns -1, so the else branch
        /// builds "?" plus the query; for example with IsOffline false and port 9000 the result is
        /// "?versionCode=304&amp;offline=False&amp;pcip=&amp;pcport=9000". That string is drawn
        /// before the monitor model's Init is called.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            #region 推送新版本
            string sUrl = "";

            string sUrl2 = "versionCode={0}&offline={1}&pcip={2}&pcport={3}";

            string sUrl3 = "http://xxxxxxxxxx.mmassitant.apk?versionCode={0}&offline={1}&pcip={2}&pcport={3}";

            WifiDeviceInfoMonitorModel srvWiWifiDeviceInfoMonitorModel = (MMApplicationModel.Instance as ApplicationModel<MMConfigData, ServerConfigData>).ZenvolixGlobalModel.WifiDeviceInfoMonitorModel as WifiDeviceInfoMonitorModel;

            var port = srvWiWifiDeviceInfoMonitorModel.GetFirstAvailablePort();

            string sip = "";

            string versionStr = "304";

            sUrl2 = string.Format(sUrl2, versionStr, MMApplicationModel.Instance.IsOffline.ToString(), sip, port.ToString());

            if (sUrl.IndexOf("?") > 0)
            {
                sUrl3 = sUrl + "&" + sUrl2;
            }
            else
            {
                sUrl3 = sUrl + "?" + sUrl2;
            }

            this.SetQREncode(sUrl3);
            srvWiWifiDeviceInfoMonitorModel.Init();
            #endregion
        }

        /// <summary>
        /// Draws whatever is typed into the hidden text box, so the length check above can be
        /// exercised by hand.
        /// </summary>
        private void btnTestEncoding_Click(object sender, EventArgs e)
        {
            SetQREncode(tbxQREncoding.Text);
        }

        /// <summary>
        /// Refreshes the picture without showing any reason label.
        /// </summary>
        private void btnTestgq_Click(object sender, EventArgs e)
        {
            WifiPageUntities.Instance.RefreshEncode(ref picQREncode);
        }

        private void btnUSBConn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WifiPageUntities.Instance.OnUsbConnection();
        }

        private void btnSendSMS_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WifiPageUntities.Instance.SetState(WifiPageUntities.WifiState.SendSMS);
        }

        /// <summary>
        /// Clicking the picture acts the same as clicking the reason label below it.
        /// </summary>
        private void picQREncode_Click(object sender, EventArgs e)
        {
            this.lblQREncodePass_Click(sender, e);
        }

        /// <summary>
        /// The chooser opens only when the code is out of date and NeedChooseNetwork returns true;
        /// because &amp;&amp; short-circuits, NeedChooseNetwork is not called while the code is
        /// still current.
        /// </summary>
        private void lblQREncodePass_Click(object sender, EventArgs e)
        {
            #region 二维码过期点击刷新
            if (WifiPageUntities.Instance.IsOutOfDate && WifiPageUntities.Instance.NeedChooseNetwork())
            {
                WifiPageUntities.Instance.ShowChooseIp();
            }
            #endregion
        }
        #endregion

        #region 组件设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is in fixed pixels (AutoScaleMode.None). The test buttons, the text box, the SMS
        /// link and label8 start hidden, and the reason label sits just below the 180x180 picture.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.lblQREncodePass = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSendSMS = new System.Windows.Forms.LinkLabel();
            this.panelWifiConn = new PanelBasePanel();
            this.tbxQREncoding = new System.Windows.Forms.TextBox();
            this.btnTestgq = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnUSBConn = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnTestEncode = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.picQREncode = new System.Windows.Forms.PictureBox();
            this.panelWifiConn.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picQREncode)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.label2.Location = new System.Drawing.Point(100, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(221, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "使用新版MM手机助手扫描二维码即可连接";
            // 
            // lblQREncodePass
            // 
            this.lblQREncodePass.BackColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.lblQREncodePass.Font = new System.Drawing.Font("宋体", 9F);
            this.lblQREncodePass.ForeColor = System.Drawing.Color.White;
            this.lblQREncodePass.Location = new System.Drawing.Point(102, 291);
            this.lblQREncodePass.Name = "lblQREncodePass";
            this.lblQREncodePass.Size = new System.Drawing.Size(191, 28);
            this.lblQREncodePass.TabIndex = 22;
            this.lblQREncodePass.Text = "二维码已过期，请点击刷新";
            this.lblQREncodePass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblQREncodePass.Visible = false;
            this.lblQREncodePass.Click += new System.EventHandler(this.lblQREncodePass_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label3.Location = new System.Drawing.Point(349, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(158, 14);
            this.label3.TabIndex = 23;
            this.label3.Text = "没有新版MM手机助手？";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.label4.Location = new System.Drawing.Point(352, 183);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 12);
            this.label4.TabIndex = 24;
            this.label4.Text = "您可以通过以下方式获取";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.label5.Location = new System.Drawing.Point(350, 215);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(233, 12);
            this.label5.TabIndex = 25;
            this.label5.Text = "1.利用手机上的扫描软件，扫描左侧二维码";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.label6.Location = new System.Drawing.Point(350, 244);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(143, 12);
            this.label6.TabIndex = 26;
            this.label6.Text = "2.通过USB连接，默认安装";
            // 
            // btnSendSMS
            // 
            this.btnSendSMS.AutoSize = true;
            this.btnSendSMS.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnSendSMS.LinkColor = System.Drawing.Color.FromArgb(3, 109, 229);
            this.btnSendSMS.Location = new System.Drawing.Point(507, 301);
            this.btnSendSMS.Name = "btnSendSMS";
            this.btnSendSMS.Size = new System.Drawing.Size(77, 12);
            this.btnSendSMS.TabIndex = 27;
            this.btnSendSMS.TabStop = true;
            this.btnSendSMS.Text = "立即发送短信";
            this.btnSendSMS.Visible = false;
            this.btnSendSMS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSendSMS_LinkClicked);
            // 
            // panelWifiConn
            // 
            this.panelWifiConn.ChildMidleCenterPanel = null;
            this.panelWifiConn.Controls.Add(this.tbxQREncoding);
            this.panelWifiConn.Controls.Add(this.btnTestgq);
            this.panelWifiConn.Controls.Add(this.panel1);
            this.panelWifiConn.Controls.Add(this.label8);
            this.panelWifiConn.Controls.Add(this.label7);
            this.panelWifiConn.Controls.Add(this.label1);
            this.panelWifiConn.Controls.Add(this.btnTestEncode);
            this.panelWifiConn.Controls.Add(this.btnTest);
            this.panelWifiConn.Controls.Add(this.btnSendSMS);
            this.panelWifiConn.Controls.Add(this.label6);
            this.panelWifiConn.Controls.Add(this.label5);
            this.panelWifiConn.Controls.Add(this.label4);
            this.panelWifiConn.Controls.Add(this.label3);
            this.panelWifiConn.Controls.Add(this.lblQREncodePass);
            this.panelWifiConn.Controls.Add(this.picQREncode);
            this.panelWifiConn.Controls.Add(this.label2);
            this.panelWifiConn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWifiConn.Location = new System.Drawing.Point(0, 0);
            this.panelWifiConn.Name = "panelWifiConn";
            this.panelWifiConn.Size = new System.Drawing.Size(618, 375);
            this.panelWifiConn.TabIndex = 28;
            // 
            // tbxQREncoding
            // 
            this.tbxQREncoding.Location = new System.Drawing.Point(432, 326);
            this.tbxQREncoding.Name = "tbxQREncoding";
            this.tbxQREncoding.Size = new System.Drawing.Size(152, 21);
            this.tbxQREncoding.TabIndex = 34;
            this.tbxQREncoding.Visible = false;
            // 
            // btnTestgq
            // 
            this.btnTestgq.Location = new System.Drawing.Point(432, 296);
            this.btnTestgq.Name = "btnTestgq";
            this.btnTestgq.Size = new System.Drawing.Size(75, 23);
            this.btnTestgq.TabIndex = 33;
            this.btnTestgq.Text = "过期";
            this.btnTestgq.UseVisualStyleBackColor = true;
            this.btnTestgq.Visible = false;
            this.btnTestgq.Click += new System.EventHandler(this.btnTestgq_Click);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = Resources.Png_WifiPanel_UsbBorder_191_32;
            this.panel1.Controls.Add(this.btnUSBConn);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(0, 326);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(191, 32);
            this.panel1.TabIndex = 32;
            // 
            // btnUSBConn
            // 
            this.btnUSBConn.AutoSize = true;
            this.btnUSBConn.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnUSBConn.LinkColor = System.Drawing.Color.FromArgb(58, 119, 218);
            this.btnUSBConn.Location = new System.Drawing.Point(95, 10);
            this.btnUSBConn.Name = "btnUSBConn";
            this.btnUSBConn.Size = new System.Drawing.Size(83, 12);
            this.btnUSBConn.TabIndex = 1;
            this.btnUSBConn.TabStop = true;
            this.btnUSBConn.Text = "USB数据线连接";
            this.btnUSBConn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnUSBConn_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Png_WifiPanel_UsbIco_12_17;
            this.pictureBox1.Location = new System.Drawing.Point(81, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(12, 17);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.label8.Font = new System.Drawing.Font("宋体", 9F);
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(320, 104);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(1, 186);
            this.label8.TabIndex = 31;
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label8.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label7.Location = new System.Drawing.Point(135, 81);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(125, 12);
            this.label7.TabIndex = 30;
            this.label7.Text = "暂只支持同一WIFI网络";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label1.Location = new System.Drawing.Point(56, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(327, 15);
            this.label1.TabIndex = 29;
            this.label1.Text = "您还未连接手机？马上连接手机来体验下吧！";
            // 
            // btnTestEncode
            // 
            this.btnTestEncode.Location = new System.Drawing.Point(351, 296);
            this.btnTestEncode.Name = "btnTestEncode";
            this.btnTestEncode.Size = new System.Drawing.Size(75, 23);
            this.btnTestEncode.TabIndex = 28;
            this.btnTestEncode.Text = "测试二维码";
            this.btnTestEncode.UseVisualStyleBackColor = true;
            this.btnTestEncode.Visible = false;
            this.btnTestEncode.Click += new System.EventHandler(this.btnTestEncoding_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(351, 325);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 28;
            this.btnTest.Text = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // picQREncode
            // 
            this.picQREncode.Location = new System.Drawing.Point(109, 107);
            this.picQREncode.Name = "picQREncode";
            this.picQREncode.Size = new System.Drawing.Size(180, 180);
            this.picQREncode.TabIndex = 21;
            this.picQREncode.TabStop = false;
            this.picQREncode.Click += new System.EventHandler(this.picQREncode_Click);
            // 
            // WifiPage1_Normal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.Controls.Add(this.panelWifiConn);
            this.Name = "WifiPage1_Normal";
            this.Size = new System.Drawing.Size(618, 375);
            this.panelWifiConn.ResumeLayout(false);
            this.panelWifiConn.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picQREncode)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
