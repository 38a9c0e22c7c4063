/*
 * Shows an upgrade prompt whose view follows the state of the shared UpgradeModel singleton. The
 * constructor builds the controls, renders once with the entity it is given, then subscribes to
 * the model's ChangeModelState so each later change re-renders using the model's current entity.
 * The subscription is dropped when the form closes. SetState switches between panelUpgrade, which
 * shows the new version and its description, and panelUpgradeOver, which shows a single message.
 * The update button either raises UpgradeNow for the caller to run the update or, if the global
 * model reports an update already running, closes the form and shows a warning; every other button
 * just closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window
{
	/// <summary>
	/// 升级提示窗口。
	/// </summary>
    public class MM_UpgradeForm : Zalsato.Zenvolix.Client.Window.FormBase.DialogFormBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// SetState shows exactly one of panelUpgrade and panelUpgradeOver in every branch.
        /// </summary>
        private Panel panelUpgrade;
        private Label labTitle;
        private Panel panelUpgradeOver;
        private Label lblInfo;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnLater;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOK;
        /// <summary>
        /// The OK button on the result panel, wired to btnUpgOver_Click like btnLater.
        /// </summary>
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase buttonBase3;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClose;
        private Label label3;
        private RichTextBox richTextBox1;

        /// <summary>
        /// 构造。
        /// </summary>
        /// <param name="entity"></param>
        public MM_UpgradeForm(Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice.UpgradeConfigEntity entity)
        {
            InitializeComponent();
            // The state is read from the shared model, so the first view matches whatever check is
            // in progress.
            SetState(entity);
            // Removing before adding leaves this form's handler attached exactly once.
            UpgradeModel.Instance.ChangeModelState -= Instance_ChangeModelState;
            UpgradeModel.Instance.ChangeModelState += Instance_ChangeModelState;
            // Without this the singleton model would keep the closed form alive and keep calling
            // SetState on its disposed controls.
            FormClosed += delegate { UpgradeModel.Instance.ChangeModelState -= Instance_ChangeModelState; };
        }

        /// <summary>
        /// The event args are ignored; the entity is re-read from the model, so the view reflects
        /// the model at the moment the delegate runs, not when the event was raised.
        /// </summary>
        private void Instance_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            // SetState touches controls, so the model's notification is routed through UIThread
            // before calling it.
            this.UIThread(() =>
            {
                SetState(UpgradeModel.Instance.UpgradeConfigEntity);
            });
        }

        // 设置状态
        private void SetState(Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice.UpgradeConfigEntity entity)
        {
            // The view depends on the model state plus the entity. A null entity means no newer
            // version while Complete and a check still running while Execting. Any state other
            // than the three listed shows the network message.
            switch (UpgradeModel.Instance.ModelState)
            {
                // Complete with a null entity shows the up-to-date message on the result panel;
                // with an entity it shows the upgrade panel.
                case CommonState.Complete:
                    if (entity == null)
                    {
                        lblInfo.Text = "恭喜，您目前的版本为最新版本！";
                        this.panelUpgrade.Visible = false;
                        this.panelUpgradeOver.Visible = true;
                    }
                    else
                    {
                        // Box is only set by the update button while an update is running; it is
                        // closed here once the model reports Complete with a version.
                        if (Box != null)
                        {
                            Box.Close();
                        }
                        
                        // An entity whose Version is 2.1.0 gives a title containing V2.1.0.
                        this.labTitle.Text = string.Format("MM手机助手有新版本 V{0},是否立即升级？", entity.Version);
                        this.richTextBox1.Text = entity.Description;
                        this.panelUpgrade.Visible = true;
                        this.panelUpgradeOver.Visible = false;
                    }
                    break;
                case CommonState.Execting:
                    if (entity == null)
                    {
                        this.panelUpgrade.Visible = false;
                        this.panelUpgradeOver.Visible = true;
                        lblInfo.Text = "正在检查更新，请稍后...";
                        // Returning here has the same effect as break, since nothing follows the
                        // switch.
                        return;
                    }

                    this.labTitle.Text = string.Format("MM手机助手有新版本 V{0},是否立即升级？", entity.Version);
                    this.richTextBox1.Text = entity.Description;
                    this.panelUpgrade.Visible = true;
                    this.panelUpgradeOver.Visible = false;
                    break;
                case CommonState.ResultError:
                    this.panelUpgrade.Visible = false;
                    this.panelUpgradeOver.Visible = true;
                    lblInfo.Text = "服务器异常！";
                    break;
                default:
                    this.panelUpgrade.Visible = false;
                    this.panelUpgradeOver.Visible = true;
                    lblInfo.Text = "网络异常！";
                    break;
            }
        }

        /// <summary>
        /// Holds the warning box created by the update button so SetState can close it later.
        /// </summary>
        private MMMsgBox  Box { get; set; }
        private void btnIsUpgrade_Click(object sender, EventArgs e)
        {
            // While an update is running, this form is closed and a warning is shown instead, and
            // UpgradeNow is not raised.
            if (ZenvolixGlobalModel.Instance.UpgradeModel.ModelState == CommonState.Execting)
            {
                this.Hide();
                Close();
                Box = new MMMsgBox();
                Box.SetType(NoticeType.Warnning, "客户端正在更新文件，请稍后...", "升级");
                // ShowDialog blocks this handler until the warning box is dismissed, with the
                // closing form passed as owner.
                Box.ShowDialog(this);
                return;
            }

            // All three buttons are disabled before UpgradeNow is raised, so the request cannot be
            // repeated and the form cannot be closed from them.
            btnClose.Enabled = false;
            btnLater.Enabled = false;
            btnOK.Enabled = false;
            if (UpgradeNow != null)
            {
                // Handlers receive null event args and must not read them.
                UpgradeNow(this, null);
            }
        }

        /// <summary>
        /// Shared by the "later" button and the OK button on the result panel.
        /// </summary>
        private void btnUpgOver_Click(object sender, EventArgs e)
        {
            Close();
        }


        

        /// <summary>
        /// Bound only to the top-right close button, which is disabled once UpgradeNow is about to
        /// be raised.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 立刻更新的事件。
        /// </summary>
        public event EventHandler UpgradeNow;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components is released here; the child controls are disposed by the base class
            // through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelUpgradeOver starts hidden, but the constructor calls SetState right after this, so
        /// the model state decides which panel is shown first.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelUpgrade = new Panel();
            this.richTextBox1 = new RichTextBox();
            this.label3 = new Label();
            this.btnLater = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnOK = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.labTitle = new Label();
            this.panelUpgradeOver = new Panel();
            this.buttonBase3 = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.lblInfo = new Label();
            this.btnClose = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.panelUpgrade.SuspendLayout();
            this.panelUpgradeOver.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelUpgrade
            // 
            this.panelUpgrade.Controls.Add(this.richTextBox1);
            this.panelUpgrade.Controls.Add(this.label3);
            this.panelUpgrade.Controls.Add(this.btnLater);
            this.panelUpgrade.Controls.Add(this.btnOK);
            this.panelUpgrade.Controls.Add(this.labTitle);
            this.panelUpgrade.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panelUpgrade.Location = new Point(4, 33);
            this.panelUpgrade.Name = "panelUpgrade";
            this.panelUpgrade.Size = new Size(472, 221);
            this.panelUpgrade.TabIndex = 1;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = Color.FromArgb(249, 249, 249);
            this.richTextBox1.BorderStyle = BorderStyle.None;
            this.richTextBox1.Font = new Font("宋体", 9F);
            this.richTextBox1.ForeColor = Color.FromArgb(119, 119, 119);
            this.richTextBox1.Location = new Point(108, 54);
            this.richTextBox1.Margin = new Padding(0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new Size(274, 106);
            this.richTextBox1.TabIndex = 87;
            this.richTextBox1.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(28, 54);
            this.label3.Name = "label3";
            this.label3.Size = new Size(77, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "版本新特性：";
            // 
            // btnLater
            // 
            this.btnLater.BackColor = Color.Transparent;
            this.btnLater.Background = Properties.Resources.Png_Btn_Cancel_64_28;
            this.btnLater.BtnText = "稍后再说";
            this.btnLater.ButtonSize = new Size(64, 28);
            this.btnLater.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnLater.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnLater.ForeColor = Color.FromArgb(119, 119, 119);
            this.btnLater.IsMutex = false;
            this.btnLater.IsOpenSelected = false;
            this.btnLater.IsRadioButton = false;
            this.btnLater.IsText = true;
            this.btnLater.Location = new Point(252, 173);
            this.btnLater.Name = "btnLater";
            this.btnLater.OffSetX = 1;
            this.btnLater.OffSetY = 0;
            this.btnLater.Selected = false;
            this.btnLater.Size = new Size(64, 28);
            this.btnLater.TabIndex = 5;
            this.btnLater.TextAlign = StringAlignment.Center;
            this.btnLater.TextMaxWidth = 0;
            this.btnLater.Click += new EventHandler(this.btnUpgOver_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.Background = Properties.Resources.Png_Btn_Ok_64_28;
            this.btnOK.BtnText = "立即更新";
            this.btnOK.ButtonSize = new Size(64, 28);
            this.btnOK.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOK.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = Color.White;
            this.btnOK.IsMutex = false;
            this.btnOK.IsOpenSelected = false;
            this.btnOK.IsRadioButton = false;
            this.btnOK.IsText = true;
            this.btnOK.Location = new Point(157, 173);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffSetX = 1;
            this.btnOK.OffSetY = 0;
            this.btnOK.Selected = false;
            this.btnOK.Size = new Size(64, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.TextAlign = StringAlignment.Center;
            this.btnOK.TextMaxWidth = 0;
            this.btnOK.Click += new EventHandler(this.btnIsUpgrade_Click);
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Location = new Point(114, 22);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new Size(245, 12);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "MM手机助手有新版本 V2.0.0,是否立即升级？";
            // 
            // panelUpgradeOver
            // 
            this.panelUpgradeOver.Controls.Add(this.buttonBase3);
            this.panelUpgradeOver.Controls.Add(this.lblInfo);
            this.panelUpgradeOver.Location = new Point(4, 78);
            this.panelUpgradeOver.Name = "panelUpgradeOver";
            this.panelUpgradeOver.Size = new Size(472, 146);
            this.panelUpgradeOver.TabIndex = 2;
            this.panelUpgradeOver.Visible = false;
            // 
            // buttonBase3
            // 
            this.buttonBase3.BackColor = Color.Transparent;
            this.buttonBase3.Background = Properties.Resources.Png_Btn_Ok_64_28;
            this.buttonBase3.BtnText = "确定";
            this.buttonBase3.ButtonSize = new Size(64, 28);
            this.buttonBase3.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.buttonBase3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.buttonBase3.ForeColor = Color.White;
            this.buttonBase3.IsMutex = false;
            this.buttonBase3.IsOpenSelected = false;
            this.buttonBase3.IsRadioButton = false;
            this.buttonBase3.IsText = true;
            this.buttonBase3.Location = new Point(204, 101);
            this.buttonBase3.Name = "buttonBase3";
            this.buttonBase3.OffSetX = 1;
            this.buttonBase3.OffSetY = 0;
            this.buttonBase3.Selected = false;
            this.buttonBase3.Size = new Size(64, 28);
            this.buttonBase3.TabIndex = 4;
            this.buttonBase3.TextAlign = StringAlignment.Center;
            this.buttonBase3.TextMaxWidth = 0;
            this.buttonBase3.Click += new EventHandler(this.btnUpgOver_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new Point(3, 13);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(466, 73);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "恭喜,您目前的版本为最新版本！";
            this.lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.Background = Properties.Resources.Png_CloseButton;
            this.btnClose.BtnText = null;
            this.btnClose.ButtonSize = new Size(22, 24);
            this.btnClose.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnClose.IsMutex = false;
            this.btnClose.IsOpenSelected = false;
            this.btnClose.IsRadioButton = false;
            this.btnClose.IsText = false;
            this.btnClose.Location = new Point(454, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.OffSetX = 1;
            this.btnClose.OffSetY = 0;
            this.btnClose.Selected = false;
            this.btnClose.Size = new Size(22, 24);
            this.btnClose.TabIndex = 4;
            this.btnClose.TextAlign = StringAlignment.Center;
            this.btnClose.TextMaxWidth = 0;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // MM_UpgradeForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 257);
            this.Controls.Add(this.panelUpgrade);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panelUpgradeOver);
            this.Name = "MM_UpgradeForm";
            this.Text = "升级";
            this.TextTitle = "升级";
            this.panelUpgrade.ResumeLayout(false);
            this.panelUpgrade.PerformLayout();
            this.panelUpgradeOver.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
