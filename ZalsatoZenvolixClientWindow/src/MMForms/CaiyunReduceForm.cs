/*
 * Shows the current mobile model's scanned backup catalog so the user can pick content to restore,
 * then hands the selection to subscribers of AddReduceModel. On load, SetDirectory fills the panel
 * at once if the scan is Complete; otherwise a loading overlay covers the list, OK is disabled,
 * and the form subscribes to the scan model's state-change and completion events. Those handlers
 * route UI work through UIThread, toggling the overlay or re-running SetDirectory. FormClosed
 * clears AddReduceModel, disposes the panel and detaches both scan-model handlers, matching the
 * subscriptions made in Load and btnScanFile_Click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;



namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    public partial class CaiyunReduceForm : DialogFormBase
    {
        public CaiyunReduceForm()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // No tells the caller the dialog was dismissed rather than confirmed.
            DialogResult = DialogResult.No;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing backed up, OK just closes without raising AddReduceModel or setting OK
            // as the result.
            if (caiyunReducePanel1.NoBackupItem)
            {
                this.Close();
                return;
            }
            // An empty selection keeps the dialog open with a warning, so subscribers never
            // receive an empty list.
            if (caiyunReducePanel1.CatalogInfoEntities.Count == 0)
            {
                MMMsg.Show(this, NoticeType.Warnning, "请选择您需要还原的内容！", "还原提示");
                return;
            }

            // Raise the event before setting the result: Mono closes a modal form as soon as
            // DialogResult is set, and FormClosed drops the subscribers.
            OnAddReduceModel(new CommonEventArgs<List<ContentInfoEntity>>(
                caiyunReducePanel1.CatalogInfoEntities, null));

            DialogResult = DialogResult.OK;

        }

        #region 还原模块进度变化

        private void CaiyunReduceForm_Load(object sender, EventArgs e)
        {
            // Without a current mobile model nothing is loaded or subscribed; FormClosed checks
            // the same condition before unsubscribing.
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }
            // Runs before the state check so a finished scan fills the list immediately and a
            // failed one prompts for a retry.
            SetDirectory();
            if (MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ModelState != CommonState.Complete)
            {
                panelDoing.Visible = true;
                panelDoing.BringToFront();
                btnOK.Enabled = false;
                //在扫描完毕前的模型状态变化通知
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ChangeModelState -= CaiyunScanFileModel_ChangeModelState;
                // Removing before adding keeps this form subscribed at most once per event, even
                // if the handler was already attached.
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ChangeModelState += CaiyunScanFileModel_ChangeModelState;
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ZalsatoExecuteAsynCompleted -= CaiyunScanFileModel_ZalsatoExecuteAsynCompleted;
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ZalsatoExecuteAsynCompleted += CaiyunScanFileModel_ZalsatoExecuteAsynCompleted;
            }


        }

        private void CaiyunScanFileModel_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            // Control changes are run through UIThread instead of directly in the event callback.
            this.UIThread(() =>
            {
                CommonState state = e.Result;
                // Only Doing shows the overlay; every other state hides it and enables OK, even
                // before the completion handler has filled the list.
                if (state == CommonState.Doing)
                {
                    panelDoing.Visible = true;
                    panelDoing.BringToFront();
                    btnOK.Enabled = false;
                    return;
                }
                btnOK.Enabled = true;
                panelDoing.Visible = false;
            });
        }

        void CaiyunScanFileModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<GetDiskResEntity> e)
        {
            // Completion re-reads ModelState through SetDirectory, which either fills the list or
            // offers a retry.
            this.UIThread(SetDirectory);
        }



        void SetDirectory()
        {
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }
            // Only Complete, Fail and Doing are handled; any other state leaves the controls as
            // they are.
            if (MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ModelState == CommonState.Complete)
            {
                caiyunReducePanel1.SetSMSContact(MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.MMDiskResEntity.IsHaveSms, MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.MMDiskResEntity.IsHaveContact);
                caiyunReducePanel1.SetItems(MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.MMDiskResEntity.catalogList);
                btnOK.Enabled = true;
            }
            else if (MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ModelState == CommonState.Fail)
            {
                // Retrying restarts the scan; the completion handler, still subscribed, brings its
                // result back through SetDirectory. Cancelling closes the form instead.
                if (MMMsg.Show(this, NoticeType.Warnning, "备份列表加载失败，是否需要重新加载？", "备份加载", Buttons.OKCancel) == DialogResult.OK)
                {
                    MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ZalsatoExecuteAsyn();
                }
                else
                {
                    this.Close();
                }
            }
            else if (MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ModelState == CommonState.Doing)
            {
                // Covers the case where a retry or another caller has restarted the scan: the
                // overlay hides the stale list until it finishes.
                panelDoing.Visible = true;
                panelDoing.BringToFront();
                btnOK.Enabled = false;
            }
        }
        #endregion

        #region 添加到下载队列
        /// <summary>
        /// 添加到下载队列
        /// </summary>
        public event EventHandler<CommonEventArgs<List<ContentInfoEntity>>> AddReduceModel;

        protected virtual void OnAddReduceModel(CommonEventArgs<List<ContentInfoEntity>> e)
        {
            // Copying to a local first means the delegate cannot become null between the check and
            // the call.
            EventHandler<CommonEventArgs<List<ContentInfoEntity>>> handler = this.AddReduceModel;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        private void CaiyunReduceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaching from the shared MMMainModel.Instance scan model stops it from calling into
            // this closed form and its disposed panel.
            AddReduceModel = null;
            caiyunReducePanel1.Dispose();
            if (MMMainModel.Instance.CurrentMobileModel != null)
            {
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ChangeModelState -= CaiyunScanFileModel_ChangeModelState;
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ZalsatoExecuteAsynCompleted -= CaiyunScanFileModel_ZalsatoExecuteAsynCompleted;
            }
        }

        private void btnScanFile_Click(object sender, EventArgs e)
        {
            if (MMMainModel.Instance.CurrentMobileModel == null)
                return;

            // Starting a second scan while one is Doing is refused with a message.
            if (MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ModelState == CommonState.Doing)
            {
                MMMsg.Show("上次扫描未结束,请稍候...");
                return;
            }

            // Re-attaching the completion handler before starting ensures this scan's result
            // refreshes the list; this button is created hidden.
            MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ZalsatoExecuteAsynCompleted -= CaiyunScanFileModel_ZalsatoExecuteAsynCompleted;
            MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ZalsatoExecuteAsynCompleted += CaiyunScanFileModel_ZalsatoExecuteAsynCompleted;
            MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.CaiyunScanFileModel.ZalsatoExecuteAsyn();
        }

    }
}
