/*
 * Drives the phone overview page. It follows the application's current-device changes, binds to
 * the chosen device model's events, and shows battery, name, storage usage, screenshot and
 * per-category item counts in the controls laid out by InitializeComponent. A device switch goes
 * through MobileManagerModel_ChangeCurrentMobileModel, which detaches the previous model's
 * handlers and stores the new one in MobileModel. It then either reads already finished results
 * through ReSetItem or waits for each loader's completion event. Each model event handler wraps
 * its control updates in UIThread, and most re-check MobileModel for null because a device switch
 * may have cleared it before the delegate runs. The buttons and the app and music tiles ask
 * MainFormPageClickGoto to open another page by a string key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.ShadowWindows;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.UIModel;
namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 手机页面
    /// </summary>
    public partial class MyMobileManager : UserControlBase
    {
        /// <summary>
        /// 当前的移动设备model
        /// </summary>
        public MMMobileModel MobileModel { get; set; }
        /// <summary>
        /// Subscribes to device switches and to the screenshot toolbar only when
        /// MMApplicationModel.Instance exists; without it the control keeps only the layout from
        /// InitializeComponent.
        /// </summary>
        public MyMobileManager()
        {
            InitializeComponent();

            if (Zalsato.Zenvolix.Client.MobileMarketBLL.MMApplicationModel.Instance != null)
            {
                //绑定当前移动设备事件
                Zalsato.Zenvolix.Client.MobileMarketBLL.MMApplicationModel.Instance.ZenvolixGlobalModel.MobileManagerModel.ChangeCurrentMobileModel += new EventHandler<CommonEventArgs<IMobileModel>>(MobileManagerModel_ChangeCurrentMobileModel);

                //绑定按钮事件
                playStopFuction1.ChangeClickButton += new EventHandler<CommonEventArgs<int>>(playStopFuction1_ChangeClickButton);

                //显示连线画面
                myMobileManagerItem1.Visible = true;
                // Until a device is chosen the connection item covers the page. BringToFront is
                // needed because it was added last to Controls in InitializeComponent and so sits
                // at the back of the z-order.
                myMobileManagerItem1.BringToFront();
                // Clears the in-progress GIF that InitializeComponent assigns, so no screenshot
                // animation shows before a device exists.
                picScreen.Image = null;
            }
        }
        /// <summary>
        /// 改变设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
            // The device-switch event source outlives this control, so a switch that arrives after
            // disposal is ignored rather than touching disposed controls.
            if(IsDisposed)
                return;
            this.UIThread(delegate
            {
                //绑定前先解绑
                if (MobileModel != null)
                {
                    // Detaches the five handlers attached to the previous model, so its storage,
                    // battery and screenshot events stop updating this page after the switch. Each
                    // removal must name the same handler method as the matching += below, or the
                    // old subscription stays.
                    MobileModel.MobileBaseinfoModel.StorageEntityModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<StorageEntity>>(StorageEntityModel_ZalsatoExecuteAsynCompleted);
                    MobileModel.MobileDeviceInfo.ChangeStorageEntity -= new EventHandler<CommonEventArgs<StorageEntity>>(MobileDeviceInfo_ChangeStorageEntity);
                    MobileModel.ScreenshotModel.ChangeScreenshot -= new EventHandler<CommonEventArgs<string>>(ScreenshotModel_ChangeScreenshot);
                    MobileModel.MobileDeviceInfo.ChangeBatteryinfo -= new EventHandler<CommonEventArgs<int>>(MobileDeviceInfo_ChangeBatteryinfo);
                    MobileModel.ScreenshotModel.ChangeCommonState -= new EventHandler<CommonEventArgs<CommonState>>(ScreenshotModel_ChangeCommonState);
                }

                // A result that is null or not an MMMobileModel leaves MobileModel null and takes
                // the disconnected branch below.
                MobileModel = e.Result as MMMobileModel;
                if (MobileModel != null)
                {

                    // The screenshot play/stop controls are usable only over a WIFI connection,
                    // which matches the WIFI-only screenshot subscriptions further down.
                    playStopFuction1.Enabled = MobileModel.MobileConnectType == MobileConnectType.WIFI;
                    myMobileManagerItem1.Visible = false;

                    lblMobileName.Text = MobileModel.MobileName;
                    // Removing before adding keeps a single subscription when the same model is
                    // selected again. The handler reads MobileModel.MobileName rather than the
                    // event payload.
                    MobileModel.ChangeMobileName -= new EventHandler<CommonEventArgs<string>>(MobileModel_ChangeMobileName);
                    MobileModel.ChangeMobileName += new EventHandler<CommonEventArgs<string>>(MobileModel_ChangeMobileName);

                    // Shows the current battery value immediately; later changes arrive through
                    // MobileDeviceInfo_ChangeBatteryinfo.
                    battery1.Value = MobileModel.MobileDeviceInfo.Batteryinfo;
                    MobileModel.MobileDeviceInfo.ChangeBatteryinfo += new EventHandler<CommonEventArgs<int>>(MobileDeviceInfo_ChangeBatteryinfo);

                    // Storage figures can arrive either as a device-info change or as the storage
                    // loader finishing, and both paths end in SetStorageEntity.
                    MobileModel.MobileDeviceInfo.ChangeStorageEntity += new EventHandler<CommonEventArgs<StorageEntity>>(MobileDeviceInfo_ChangeStorageEntity);
                    MobileModel.MobileBaseinfoModel.StorageEntityModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<StorageEntity>>(StorageEntityModel_ZalsatoExecuteAsynCompleted);
                    if (MobileModel.MobileConnectType == MobileConnectType.WIFI)
                    {
                        MobileModel.ScreenshotModel.ChangeScreenshot += new EventHandler<CommonEventArgs<string>>(ScreenshotModel_ChangeScreenshot);
                        MobileModel.ScreenshotModel.ChangeCommonState += new EventHandler<CommonEventArgs<CommonState>>(ScreenshotModel_ChangeCommonState);
                    }

                    // If the connection has already succeeded, ReSetItem fills in whatever results
                    // are ready. Otherwise the page attaches to each loader's completion event and
                    // fills tiles as they finish.
                    if (MobileModel.MobileConnectModel.ModelState == CommonState.Succeed)
                    {
                        ReSetItem();
                    }         
                    else
                    {
                        //解绑
                        MobileModel.SMSInitModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(SMSInitModel_ZalsatoExecuteAsynCompleted);
                        // These removals pair with the additions below, so the SMS, contact and
                        // two scan completion handlers stay attached once even if the same model
                        // is selected repeatedly while still connecting.
                        MobileModel.ContactInitModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(ContactInitModel_ZalsatoExecuteAsynCompleted);
                        MobileModel.ScanFileModel.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(ScanFileModel_ZalsatoExecuteAsynCompleted);
                        MobileModel.ScanFileModel.ScanFileModelOld.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(ScanFileModelOld_ZalsatoExecuteAsynCompleted);
                        //绑定
                        MobileModel.SMSInitModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(SMSInitModel_ZalsatoExecuteAsynCompleted);
                        MobileModel.ContactInitModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(ContactInitModel_ZalsatoExecuteAsynCompleted);
                        MobileModel.ScanFileModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(ScanFileModel_ZalsatoExecuteAsynCompleted);
                        MobileModel.ScanFileModel.ScanFileModelOld.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(ScanFileModelOld_ZalsatoExecuteAsynCompleted);

                        // The app tile is refreshed both when the device's app list loads and when
                        // the app search model's total count changes; both handlers read
                        // MMMobileDeviceInfo.MyAppInfo.ItemCount.
                        MobileModel.MobileAppInfoModel.MyAppInfoModel.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<List<AppInfo>>>(AppInfoModel_ZalsatoExecuteAsynCompleted);

                        MobileAppManagerModel.Instance.MyAppSearchModel.ChangeTotalCount += new EventHandler<CommonEventArgs<int>>(MyAppSearchModel_ChangeTotalCount);
                    }
                }
                else
                {
                    // No device: clear the screenshot, put the connection item back on top, and
                    // zero the storage bars and every tile count.
                    picScreen.Image = null;
                    myMobileManagerItem1.Visible = true;
                    myMobileManagerItem1.BringToFront();
                    ReSetStorageEntiry();
                    ResetScanFile();
                }
            });
        }

        /// <summary>
        /// 改变手机截屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScreenshotModel_ChangeCommonState(object sender, CommonEventArgs<CommonState> e)
        {
            this.UIThread(delegate
            {
                // Doing shows the animated placeholder and Error clears the picture. Any other
                // state leaves the image as it is, for ScreenshotModel_ChangeScreenshot to
                // replace.
                if (e.Result == CommonState.Doing)
                {
                    picScreen.Image = Resources.GIF_ScreenShot_Doing_176_311;
                    return;
                }

                if (e.Result == CommonState.Error)
                    picScreen.Image = null;
            });
        }

        /// <summary>
        /// 老版检索完，获取数据
        /// </summary>
        /// <param name="e"></param>
        private void ScanFileModelOld_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {

            this.UIThread(delegate
            {
                if (MobileModel == null)
                    return;

                // Only the book count comes from the older scan; the picture, music and video
                // counts are set by ScanFileModel_ZalsatoExecuteAsynCompleted.
                if (ItemBook != null)
                {
                    ItemBook.ItemName = "图书(" + MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs.Count + ")";
                }

            });
        }

        /// <summary>
        /// 改变手机名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MobileModel_ChangeMobileName(object sender, CommonEventArgs<string> e)
        {
            this.UIThread(delegate
            {
                if (MobileModel == null)
                    return;

                // Reads the name from the current MobileModel, so the label always matches the
                // selected device whichever model raised the event.
                lblMobileName.Text = MobileModel.MobileName;
            });
        }

        /// <summary>
        /// Ignores the count carried in the event and reads the app count from the current device
        /// info, the same source that AppInfoModel_ZalsatoExecuteAsynCompleted uses.
        /// </summary>
        private void MyAppSearchModel_ChangeTotalCount(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate
            {
                if (MobileModel == null)
                    return;
                
                ItemApp.ItemName = "应用(" + MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount + ")";
            });
        }

        private void MobileDeviceInfo_ChangeBatteryinfo(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate
            {
                // Passes the reported value straight to the Battery control; nothing from
                // MobileModel is read, so no null check is needed here.
                battery1.Value = e.Result;
            });
        }

        private void ScanFileModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // A completion that carries an exception leaves the tile labels unchanged; the
            // contact, SMS and app handlers follow the same rule.
            if (e.Exception == null)
            {
                this.UIThread(delegate
                {
                    if (MobileModel == null)
                        return;

                    if (ItemPicture != null)
                    {
                        // Each label keeps its category name and appends the count in parentheses;
                        // for example, 12 entries in ImageSuffixs give 图片(12).
                        ItemPicture.ItemName = "图片(" + MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs.Count + ")";
                    }
                    if (ItemMusic != null)
                    {
                        ItemMusic.ItemName = "音乐(" + MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Count + ")";
                    }
                    if (ItemMovie != null)
                    {
                        ItemMovie.ItemName = "视频(" + MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs.Count + ")";
                    }

                });
            }
        }

        private void ContactInitModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            if (e.Exception == null)
            {
                this.UIThread(delegate
                {
                    if (MobileModel == null)
                        return;

                    ItemContact.ItemName = "通迅录(" + MobileModel.ContactInitModel.ContactCount + ")";

                });
            }
        }

        private void SMSInitModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            if (e.Exception == null)
            {
                this.UIThread(delegate
                {
                    if (MobileModel == null)
                        return;

                    ItemSMS.ItemName = "短信(" + MobileModel.SMSInitModel.SMSCount + ")";

                });
            }
        }

        private void AppInfoModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<List<AppInfo>> e)
        {
            if (e.Exception == null)
            {
                this.UIThread(delegate
                {
                    if (MobileModel == null)
                        return;

                    ItemApp.ItemName = "应用(" + MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount + ")";

                });
            }
        }

        /// <summary>
        /// 如果已经拿到数据则显示，否则等待数据出来再设置
        /// </summary>
        void ReSetItem()
        {
            // Runs on a device switch when the connection has already succeeded. Each display is
            // filled only if its own loader's state is Succeed, and the others keep the text they
            // already have.
            if (MobileModel == null)
                return;
            if (MobileModel.MobileBaseinfoModel.StorageEntityModel.ModelState == CommonState.Succeed)
                SetStorageEntity(MobileModel.MMMobileDeviceInfo.StorageEntity);

            if (MobileModel.SMSInitModel.ModelState == CommonState.Succeed)
                ItemSMS.ItemName = "短信(" + MobileModel.SMSInitModel.SMSCount + ")";

            if (MobileModel.ContactInitModel.ModelState == CommonState.Succeed)
                ItemContact.ItemName = "通迅录(" + MobileModel.ContactInitModel.ContactCount + ")";

            if (MobileModel.MobileAppInfoModel.ModelState == CommonState.Succeed)
                ItemApp.ItemName = "应用(" + MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount + ")";

            // A single scan state gates all four file-category tiles, including books, which the
            // old-scan handler otherwise sets on its own.
            if (MobileModel.ScanFileModel.ModelState == CommonState.Succeed)
            {
                ItemBook.ItemName = "图书(" + MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs.Count + ")";
                ItemPicture.ItemName = "图片(" + MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs.Count + ")";
                ItemMusic.ItemName = "音乐(" + MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Count + ")";
                ItemMovie.ItemName = "视频(" + MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs.Count + ")";
            }
        }

        /// <summary>
        /// 改变按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void playStopFuction1_ChangeClickButton(object sender, CommonEventArgs<int> e)
        {
            this.UIThread(delegate
            {
                if (MobileModel == null)
                    return;

                // 0 starts continuous screenshots, 1 stops them, 2 takes a single one and 3 opens
                // ScreenShotForm; any other value does nothing.
                switch (e.Result)
                {
                    case 0:
                        MobileModel.ScreenshotModel.StartScreenshot();
                        break;
                    case 1:
                        MobileModel.ScreenshotModel.StopScreenshot();
                        break;
                    case 2:
                        MobileModel.ScreenshotModel.ScreenshotOne();
                        break;
                    case 3:
                        if (MobileModel == null)
                            return;
                        // The form receives the current model and whatever image picScreen shows
                        // at this moment, is kept topmost, and is shown modeless with this control
                        // as owner window.
                        ScreenShotForm screenctshotForm = new ScreenShotForm(MobileModel, picScreen.Image);
                        screenctshotForm.TopMost = true;
                        screenctshotForm.Show(this);
                        break;
                }
            });    
        }
        /// <summary>
        /// 改变截图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScreenshotModel_ChangeScreenshot(object sender, CommonEventArgs<string> e)
        {
            this.UIThread(delegate
            {
                if (MobileModel == null)
                    return;

                if (e.Exception == null)
                {
                    // Screenshots from any ScreenshotModel other than the current device's are
                    // dropped, so events from a model that was switched away cannot replace the
                    // picture.
                    if (sender as ScreenshotModel != MobileModel.ScreenshotModel)
                        return;

                    picScreen.Visible = true;
                    // The previous file path is captured before the new one is assigned, so that
                    // file can be deleted once picScreen points elsewhere.
                    string oldpath = picScreen.ImageLocation;
                    if (!string.IsNullOrEmpty(e.Result))
                    {
                        picScreen.ImageLocation = e.Result;
                    }
                    // Any exception from the delete is swallowed, so a failed delete leaves the
                    // file in place and the update carries on.
                    if (!string.IsNullOrEmpty(oldpath) && System.IO.File.Exists(oldpath))
                    {
                        try
                        {
                            System.IO.File.Delete(oldpath);
                        }
                        catch
                        {
                        }
                    }
                }
            });  
        }

        void StorageEntityModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<StorageEntity> e)
        {
            this.UIThread(delegate
            {
                // e.Result may be null, and SetStorageEntity then resets the storage display
                // instead of drawing bars.
                SetStorageEntity(e.Result);
            });  
            
        }

        void MobileDeviceInfo_ChangeStorageEntity(object sender, CommonEventArgs<StorageEntity> e)
        {
            this.UIThread(delegate
            {
                SetStorageEntity(e.Result);
            });  
            
        }

        /// <summary>
        /// A null entity resets bars and labels through ReSetStorageEntiry. Each bar shows used
        /// space, total minus available, as a whole percentage: mSize 4096 and aSize 1024 give
        /// (4096 - 1024) * 100 / 4096 = 75.
        /// </summary>
        public void SetStorageEntity(StorageEntity storage)
        {
            if (storage == null)
            {
                ReSetStorageEntiry();
                return;
            }
            //内存
            progressBar1.Value = (int)((storage.mSize - storage.aSize) * 100d / storage.mSize);
            // The label shows used/total through FormatSize; for example, 3072 and 4096 become
            // 内存:3.00G/4.00G.
            lblMemory.Text = "内存:" + FormatSize(storage.mSize - storage.aSize) + "/" + FormatSize(storage.mSize);
            //sd卡
            if (storage.mSDSize != 0)
            {
                // A zero mSDSize hides both SD rows (the else branch below); any other value
                // always shows the first row.
                progressBar2.Visible = true;
                lblSd1.Visible = true;
                // When aSD1Size is 0 and mSD2Size is not, the mSD2Size/aSD2Size figures are shown
                // in the first SD row under the "SD卡1" label, and the second row is hidden.
                if (storage.aSD1Size == 0 && storage.mSD2Size != 0)
                {
                    progressBar3.Visible = false;
                    lblSd2.Visible = false;
                    progressBar2.Value = (int)((storage.mSD2Size - storage.aSD2Size) * 100d / storage.mSD2Size);
                    lblSd1.Text = "SD卡1:" + FormatSize(storage.mSD2Size - storage.aSD2Size) + "/" + FormatSize(storage.mSD2Size);
                }
                else
                {
                    // In this branch row one uses mSD1Size and aSD1Size, and row two appears only
                    // when mSD1Size differs from mSDSize. mSDSize 65536 with mSD1Size 32768 shows
                    // both rows, while equal values hide row two.
                    progressBar2.Value = (int)((storage.mSD1Size - storage.aSD1Size) * 100d / storage.mSD1Size);
                    lblSd1.Text = "SD卡1:" + FormatSize(storage.mSD1Size - storage.aSD1Size) + "/" + FormatSize(storage.mSD1Size);
                    if (storage.mSD1Size != storage.mSDSize)
                    {
                        progressBar3.Visible = true;
                        lblSd2.Visible = true;
                        progressBar3.Value = (int)((storage.mSD2Size - storage.aSD2Size) * 100d / storage.mSD2Size);
                        lblSd2.Text = "SD卡2:" + FormatSize(storage.mSD2Size - storage.aSD2Size) + "/" + FormatSize(storage.mSD2Size);
                    }
                    else
                    {
                        progressBar3.Visible = false;
                        lblSd2.Visible = false;
                    }
                }
            }
            else
            {
                progressBar2.Visible = false;
                lblSd1.Visible = false;
                progressBar3.Visible = false;
                lblSd2.Visible = false;
            }
        }
        /// <summary>
        /// 重置存储控件
        /// </summary>
        void ReSetStorageEntiry()
        {
            // Resets values and text only; the visibility of the SD rows stays as SetStorageEntity
            // last set it.
            progressBar1.Value = 0;
            progressBar2.Value = 0;
            progressBar3.Value = 0;
            lblMemory.Text = "内存:";
            lblSd1.Text = "SD卡1:";
            lblSd2.Text = "SD卡2:";
        }
        /// <summary>
        /// 重置扫描文件
        /// </summary>
        void ResetScanFile()
        {
            // All seven tiles fall back to a count of zero, and the screenshot is cleared as well.
            ItemSMS.ItemName = "短信(" + 0 + ")";
            ItemContact.ItemName = "通迅录(" + 0 + ")";
            ItemApp.ItemName = "应用(" + 0 + ")";
            ItemBook.ItemName = "图书(" + 0 + ")";
            ItemPicture.ItemName = "图片(" + 0 + ")";
            ItemMusic.ItemName = "音乐(" + 0 + ")";
            ItemMovie.ItemName = "视频(" + 0 + ")";
            picScreen.Image = null;
        }

        /// <summary>
        /// 格式化显示大小
        /// </summary>
        /// <param name="size">大小（单位为m）</param>
        /// <returns></returns>
        string FormatSize(double size)
        {
            // Sizes are in M, and only values strictly above 1024 switch to G. So 1024 prints as
            // 1024.00M and 1536 as 1.50G, always with two decimals.
            bool bl = size > 1024;
            string unit = "M";            
            if (bl)
            {
                unit = "G";
            }
            return (bl ? size / 1024 : size).ToString("0.00") + unit;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws the phone frame onto the control surface after base painting, at (80, 53);
            // child controls such as picScreen paint over it.
            MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_MobileManager_Phone, new Point(80, 53));
        }

        private void btnOneKeyMoving_Click(object sender, EventArgs e)
        {
            // Button navigation sends its page key without checking for a connected device, unlike
            // the tile clicks below.
            MainFormPageClickGoto.Instance.OnClickGoTo(new CommonEventArgs<string>("一键搬家"));
        }

        private void btnMemoryClear_Click(object sender, EventArgs e)
        {
            MainFormPageClickGoto.Instance.OnClickGoTo(new CommonEventArgs<string>("内存清理"));
        }

        private void ItemApp_Click(object sender, EventArgs e)
        {
            // The app and music tiles navigate only when the global model has a current device.
            // The check reads ZenvolixGlobalModel.Instance rather than this page's MobileModel.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel != null)
            {
                MainFormPageClickGoto.Instance.OnClickGoTo(new CommonEventArgs<string>("我的应用"));
            }
        }

        private void ItemMusic_Click(object sender, EventArgs e)
        {
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel != null)
            {
                MainFormPageClickGoto.Instance.OnClickGoTo(new CommonEventArgs<string>("我的音乐"));
            }
        }
    }
}
