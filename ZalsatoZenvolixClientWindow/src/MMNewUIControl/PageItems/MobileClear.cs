/*
 * Shows the current phone's running-app count and free memory, and runs a one-click memory clean.
 * It follows the global MobileManagerModel's current-phone change. On each change it moves its
 * completion handlers from the old phone's models to the new one and resets its flags. A click
 * starts MemoryCleanModel. If that succeeds, a MemoryCleanInfoModel refresh follows. That refresh
 * compares the new figures with the previous ones, reports what was freed, then stores the new
 * figures as the baseline. The panel and button appear once the phone's base info has succeeded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 手机内存清理
    /// </summary>
    public class MobileClear : UserControlBase
    {
        #region 变量
        
        private System.ComponentModel.IContainer components = null;
        private Label lblInfo;
        private Panel panelClear;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnClear;
        private PictureBox pictureBox1;

        /// <summary>
        /// IsClear is set by a click and cleared by a failed clean or by the next info refresh.
        /// While it is set, the refresh produces the freed report.
        /// </summary>
        private bool IsClear;

        /// <summary>
        /// dShenyu holds the last reported free memory in MB and mShenyu the last running-app
        /// count. Both serve as the baseline for the freed report and as the text shown when a
        /// clean fails.
        /// </summary>
        private double dShenyu;
        private double mShenyu;
        /// <summary>
        /// True once an info refresh has succeeded for the current phone.
        /// </summary>
        private bool hasBaseline;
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.panelClear = new System.Windows.Forms.Panel();
            this.btnClear = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelClear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblInfo.Location = new System.Drawing.Point(0, 215);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(816, 88);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "当前运行12个程序,剩余空间986M.";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelClear
            // 
            this.panelClear.BackColor = System.Drawing.Color.Transparent;
            this.panelClear.Controls.Add(this.btnClear);
            this.panelClear.Controls.Add(this.lblInfo);
            this.panelClear.ForeColor = System.Drawing.Color.Transparent;
            this.panelClear.Location = new System.Drawing.Point(3, 3);
            this.panelClear.Name = "panelClear";
            this.panelClear.Size = new System.Drawing.Size(816, 600);
            this.panelClear.TabIndex = 2;
            this.panelClear.Visible = false;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.Background = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_OneKeyClear_152_48;
            this.btnClear.BtnText = null;
            this.btnClear.ButtonSize = new System.Drawing.Size(152, 48);
            this.btnClear.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnClear.IsMutex = false;
            this.btnClear.IsOpenSelected = false;
            this.btnClear.IsText = false;
            this.btnClear.Location = new System.Drawing.Point(335, 384);
            this.btnClear.Name = "btnClear";
            this.btnClear.OffSetX = 1;
            this.btnClear.OffSetY = 0;
            this.btnClear.Selected = false;
            this.btnClear.Size = new System.Drawing.Size(152, 48);
            this.btnClear.TabIndex = 2;
            this.btnClear.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobileManager_NoConn;
            this.pictureBox1.Location = new System.Drawing.Point(174, 176);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(474, 205);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // MobileClear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this.panelClear);
            this.Controls.Add(this.pictureBox1);
            this.Name = "MobileClear";
            this.Size = new System.Drawing.Size(819, 606);
            this.panelClear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MobileClear()
        {
            InitializeComponent();
            
            // The handler is removed before being added, so this instance is attached to
            // ChangeCurrentMobileModel only once.
            if (MMApplicationModel.Instance != null && MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel != null)
            {
                MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.ChangeCurrentMobileModel -=
                        MobileManagerModel_ChangeCurrentMobileModel;
                MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.ChangeCurrentMobileModel +=
                    MobileManagerModel_ChangeCurrentMobileModel;
            }

        
       }

        #endregion

        #region 属性
        /// <summary>
        /// 当前移动端对象
        /// </summary>
        public MMMobileModel MobileModel { get; private set; }
        #endregion

        #region 事件


        private void MobileManagerModel_ChangeCurrentMobileModel(object sender, Zalsato.FrameworkBase.CommonEventArgs<IMobileModel> e)
        {
            
                // The body runs through UIThread, as in every handler here that touches controls.
                this.UIThread(() =>
                                  {
                                      btnClear.Enabled = false;
                                      IsClear = false;
                                      hasBaseline = false;
                                      // The previous phone's clean handlers are detached first, so
                                      // its late completions cannot change this control's text or
                                      // flags.
                                      if (MobileModel != null)
                                      {
                                          MobileModel.MemoryCleanInfoModel.ZalsatoExecuteAsynCompleted -= MemoryCleanInfoModel_ZalsatoExecuteAsynCompleted;
                                          MobileModel.MemoryCleanModel.ZalsatoExecuteAsynCompleted -= MemoryCleanModel_ZalsatoExecuteAsynCompleted;
                                      }
                                      // A null result means no current phone: the panel is hidden,
                                      // zeros are shown and MobileModel is cleared, so clicks are
                                      // ignored.
                                      if (e.Result == null)
                                      {
                                          this.panelClear.Visible =
                                              false;
                                          this.lblInfo.Text = "当前运行0个程序,内存剩余0MB";
                                          MobileModel = null;
                                                                                }
                                      else
                                      {
                                          // A model that is not an MMMobileModel leaves
                                          // MobileModel null, and no handlers are attached for it.
                                          MobileModel = e.Result as MMMobileModel;
                                          if (MobileModel != null)
                                          {
                                              MobileModel.MobileBaseinfoModel.ZalsatoExecuteAsynCompleted +=
                                                  MobileBaseinfoModel_ZalsatoExecuteAsynCompleted;
                                              // If base info has already succeeded, its completion
                                              // may have fired before this subscription, so the
                                              // panel and button are enabled now.
                                              if (MobileModel.MobileBaseinfoModel.ModelState ==
                                                  FrameworkBase.CommonState.Succeed)
                                              {
                                                  panelClear.Visible = true;
                                                  btnClear.Enabled = true;
                                                  panelClear.Visible = true;
                                              }
                                              MobileModel.MemoryCleanInfoModel.ZalsatoExecuteAsynCompleted += MemoryCleanInfoModel_ZalsatoExecuteAsynCompleted;
                                              MobileModel.MemoryCleanModel.ZalsatoExecuteAsynCompleted += MemoryCleanModel_ZalsatoExecuteAsynCompleted;
                                          }
                                      }
                                  });
            
        }

        /// <summary>
        /// Shows the panel and enables the button when the base-info run completes, without reading
        /// its result.
        /// </summary>
        private void MobileBaseinfoModel_ZalsatoExecuteAsynCompleted(object sender, FrameworkBase.CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
                              {
                                  panelClear.Visible = true;
                                  btnClear.Enabled = true;
                                  panelClear.Visible = true;
                              });
        }

        #region 清理
        
        //清理

        /// <summary>
        /// 清理
        /// </summary>
        private void MemoryCleanModel_ZalsatoExecuteAsynCompleted(object sender, Zalsato.FrameworkBase.CommonEventArgs<string> e)
        {
            // On success the button stays disabled here and the info refresh below re-enables it and
            // produces the freed report.
            this.UIThread(() =>
                              {
                                  btnClear.Enabled = false;

                                  // On a clean error, the text goes back to the stored baseline,
                                  // with mShenyu as the count and dShenyu as the MB. The button is
                                  // enabled again and no report follows.
                                  if (e.Exception == null)
                                  {
                                      // Success triggers the info refresh, whose completion
                                      // handler compares against the baseline and re-enables the
                                      // button.
                                      MobileModel.MemoryCleanInfoModel.ZalsatoExecuteAsyn();
                                  }
                                  else
                                  {
                                      IsClear = false;
                                      lblInfo.Text = string.Format("当前运行{0}个程序,内存剩余{1}MB", mShenyu, dShenyu.ToString("f2"));
                                      btnClear.Enabled = true;
                                  }
                              });
        }

        /// <summary>
        /// 获取可清楚内存completed
        /// </summary>
        private void MemoryCleanInfoModel_ZalsatoExecuteAsynCompleted(object sender, FrameworkBase.CommonEventArgs<MobileMarketBLL.Entity.MemoryCleanInfo> e)
        {
            this.UIThread(() =>
                              {
                              

                                  // On a failed refresh nothing changes, including the button
                                  // state and the baseline.
                                  if (e.Exception == null)
                                  {
                                      //剩余内存
                                      double syml = e.Result.availaber_memory/1024/1024;
                                      //进程数
                                      double jcs = e.Result.running_app_number;


                                      string s = "当前运行{0}个程序,内存剩余{1}MB";
                                      s = string.Format(s, jcs, syml.ToString("f2"));
                                      lblInfo.Text = s;
                                      btnClear.Enabled = true;


                                      // The report needs both a pending clean and a baseline from
                                      // an earlier refresh of this phone. Without hasBaseline, the
                                      // first refresh after a phone switch would be compared with
                                      // the previous phone's figures. Example: a baseline of 12
                                      // apps and 986.00 MB, then 9 apps and 1100.50 MB, reports 3
                                      // processes closed and 114.50 MB cleared.
                                      if (IsClear && hasBaseline)//只获得一次
                                      {
                                          //去差
                                          double cjcs = mShenyu - jcs;
                                          double csyml = syml - dShenyu;
                                          // Differences of zero or less are shown as 0. If more
                                          // apps run or less memory is free after the clean, the
                                          // report never shows negative numbers.
                                          if (cjcs <= 0)
                                          {
                                              cjcs = 0;
                                          }
                                          if (csyml <= 0)
                                          {
                                              csyml = 0;
                                          }
                                          string ss = "恭喜您,内存清理完成,共关闭{0}个进程,已帮您清理{1}MB内存";
                                        ss=string.Format(ss,cjcs,csyml.ToString("f2"));
                                          MMMsg.Show(ss);
                                       

                                          IsClear = false;
                                      }

                                      // Every successful refresh replaces the baseline, whether or
                                      // not a clean was pending. The next report is therefore
                                      // measured from the latest figures.
                                      dShenyu = syml;
                                      mShenyu = jcs;
                                      hasBaseline = true;
                                      IsClear = false;


                                  }
                              });
        }
       

        /// <summary>
        /// 清理按钮
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clicks do nothing unless a phone is current and its base info has succeeded. The
            // button is disabled and IsClear is set before the async clean starts.
            if (MobileModel != null && MobileModel.MobileBaseinfoModel.ModelState == FrameworkBase.CommonState.Succeed)
            {
                btnClear.Enabled = false;
                IsClear = true;
                lblInfo.Text = "内存清理中，请稍候...";
                MobileModel.MemoryCleanModel.ZalsatoExecuteAsyn();
            }
        }
        #endregion
        #endregion
      
    }
}
