/*
 * Keeps this control's backup and restore item panels in step with the phone models as their
 * asynchronous loads finish, and turns item check changes into additions to or removals from the
 * backup and restore jobs. Each completion handler drops events that carry an exception and moves
 * the update onto the UI thread through UIThread. It then checks MobileModel again and branches on
 * how many phones MobileManagerModel holds. With one phone it creates or updates the backupPanel
 * entry from MobileModel and sets the entry's Enabled flag from BackupReduceModel's state;
 * otherwise it updates only entries already in okmPanel2, from RMobileModel. ReSetItem adds
 * backupPanel entries for every model whose state is Compled, then enables the buttons through
 * SetBtnOkmEnabled. The two CheckChanged handlers hand the same per-type models (AppModel,
 * BookModel, MovieModel and so on) to BackupModel and ReduceModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using System.Resources;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.OneKeyMoving;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    public partial class OKM : UserControlBase
    {
        #region ManagerModel事件
        #region AppInfo
        /// <summary>
        /// 当备份项发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyAppInfo_ChangeItemCount(object sender, CommonEventArgs<int> e)
        {
            // The panel update runs inside UIThread so it touches the controls on their own
            // thread, and MobileModel is checked inside the delegate so the value in effect when
            // the delegate runs is the one used.
            this.UIThread(new MethodInvoker(delegate
            {
                if (MobileModel == null)
                    return;
                // The entry is updated in place when it exists and added otherwise, so repeated
                // count changes keep a single App entry rather than adding it again.
                if (backupPanel.Items.ContainsKey(OKMType.App))
                {
                    // The count is read from MyAppInfo.ItemCount on the current MobileModel, not
                    // from the event argument.
                    backupPanel.Items[OKMType.App].Count = MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount;
                }
                else
                {
                    backupPanel.AddItem(OKMType.App, MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount);
                }
            }));
        }
        #endregion
        #region MobileManagerModel
        /// <summary>
        /// 更改了当前手机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MobileManagerModel_ChangeCurrentMobileModel(object sender, CommonEventArgs<IMobileModel> e)
        {
        }
        /// <summary>
        /// 重新设置item
        /// </summary>
        private void ReSetItem()
        {
            // With no current phone model this returns before the buttons are touched, so
            // btnBackup and btnOKM keep whatever state they had.
            if (MobileModel == null)
                return;
            // An item is added only once its model reports Compled; a model that is still loading
            // gets its entry later, when its own completion handler below runs.
            if (MobileModel.SMSInitModel.ModelState == FrameworkBase.CommonState.Compled)
            {
                backupPanel.AddItem(OKMType.SMS, MobileModel.SMSInitModel.SMSCount);
            }
            if (MobileModel.ContactInitModel.ModelState == FrameworkBase.CommonState.Compled)
            {
                backupPanel.AddItem(OKMType.Contact, MobileModel.ContactInitModel.ContactCount);
            }
            // The App entry depends on MobileAppInfoModel's state, but its count is read from
            // MyAppInfo.ItemCount.
            if (MobileModel.MobileAppInfoModel.ModelState == FrameworkBase.CommonState.Compled)
            {
                backupPanel.AddItem(OKMType.App, MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount);
            }
            if (MobileModel.ScanFileModel.ModelState == FrameworkBase.CommonState.Compled)
            {
                // One finished file scan yields four entries at once, each count being the Count
                // of the matching suffix collection: BookSuffixs, ImageSuffixs, MusicSuffixs and
                // VideoSuffixs.
                backupPanel.AddItem(OKMType.Book, MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs.Count);
                backupPanel.AddItem(OKMType.Picture, MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs.Count);
                backupPanel.AddItem(OKMType.Music, MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Count);
                backupPanel.AddItem(OKMType.Video, MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs.Count);
            }
            // The backup button is enabled whichever models have finished, even when none of the
            // checks above added an item.
            btnBackup.Enabled = true;
            // Asking for true here does not guarantee btnOKM ends up enabled; SetBtnOkmEnabled can
            // still turn it off or leave it alone.
            SetBtnOkmEnabled(true);
        }
        private void SetBtnOkmEnabled(bool b)
        {
            // Only an enable request looks at the connected phones; a disable request skips
            // straight to the ADB check.
            if(b)
            {
                // With exactly one phone only CurrentMobileModel is inspected. With any other
                // count, zero included, every item from GetAllItem is scanned. For example, two
                // phones where the second is an Iphone reach the loop, hit that phone, disable
                // btnOKM and return.
                if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                {
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.MobileConnectType == MobileConnectType.Iphone)
                    {
                        btnOKM.Enabled = false;
                        return;
                    }
                }
                else
                {
                    foreach (var item in ZenvolixGlobalModel.Instance.MobileManagerModel.GetAllItem())
                    {
                        if (item.MobileConnectType == MobileConnectType.Iphone)
                        {
                            btnOKM.Enabled = false;
                            return;
                        }
                    }
                }
            }
            // While IsAdbConflict is set, btnOKM is left exactly as it was, so a request to
            // disable it is ignored as well as a request to enable it.
            if (MMMainModel.Instance.IsAdbConflict)
            {
                return;
            }
            // Reached when b is false, or when b is true and no connected phone is an Iphone; in
            // both cases no ADB conflict is set.
            btnOKM.Enabled = b;
        }
        #endregion
        #region 事件
        /// <summary>
        /// 扫描
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ScanFileModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // A scan that finished with an exception leaves both panels unchanged.
            if (e.Exception == null)
            {
                this.UIThread(new MethodInvoker(delegate
                {
                    if (MobileModel == null)
                        return;
                    // One phone means the scan results go to backupPanel from MobileModel; any
                    // other phone count sends them to okmPanel2 from RMobileModel.
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                    {
                        if (backupPanel.Items.ContainsKey(OKMType.Book))
                        {
                            backupPanel.Items[OKMType.Book].Count = MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs.Count;
                        }
                        else
                        {
                            backupPanel.AddItem(OKMType.Book, MobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs.Count);
                        }
                        // The item's Enabled flag follows the backup job: Waitting enables it,
                        // Runing disables it, and any other state leaves it unchanged. The indexer
                        // is safe here because the branch just above has either found or added the
                        // Book entry.
                        if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Waitting)
                        {
                            backupPanel.Items[OKMType.Book].Enabled = true;
                        }
                        else if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Runing)
                        {
                            backupPanel.Items[OKMType.Book].Enabled = false;
                        }
                        if (backupPanel.Items.ContainsKey(OKMType.Picture))
                        {
                            backupPanel.Items[OKMType.Picture].Count = MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs.Count;
                        }
                        else
                        {
                            backupPanel.AddItem(OKMType.Picture, MobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs.Count);
                        }
                        // The Picture, Music and Video entries below follow the same
                        // create-or-update and Enabled sequence as Book.
                        if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Waitting)
                        {
                            backupPanel.Items[OKMType.Picture].Enabled = true;
                        }
                        else if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Runing)
                        {
                            backupPanel.Items[OKMType.Picture].Enabled = false;
                        }
                        if (backupPanel.Items.ContainsKey(OKMType.Music))
                        {
                            backupPanel.Items[OKMType.Music].Count = MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Count;
                        }
                        else
                        {
                            backupPanel.AddItem(OKMType.Music, MobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Count);
                        }
                        if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Waitting)
                        {
                            backupPanel.Items[OKMType.Music].Enabled = true;
                        }
                        else if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Runing)
                        {
                            backupPanel.Items[OKMType.Music].Enabled = false;
                        }
                        if (backupPanel.Items.ContainsKey(OKMType.Video))
                        {
                            backupPanel.Items[OKMType.Video].Count = MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs.Count;
                        }
                        else
                        {
                            backupPanel.AddItem(OKMType.Video, MobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs.Count);
                        }
                        if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Waitting)
                        {
                            backupPanel.Items[OKMType.Video].Enabled = true;
                        }
                        else if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Runing)
                        {
                            backupPanel.Items[OKMType.Video].Enabled = false;
                        }
                    }
                    else
                    {
                        // With no second phone model the scan result is not shown in okmPanel2 at
                        // all.
                        if (RMobileModel == null)
                            return;
                        // Books, pictures, music and video are refreshed here, as in the
                        // single-phone branch above.
                        if (okmPanel2.Items.ContainsKey(OKMType.Book))
                        {
                            // In this branch okmPanel2 entries are only updated, never added, and
                            // their Enabled flags are not touched.
                            okmPanel2.Items[OKMType.Book].Count = RMobileModel.ScanFileModel.MobileFileSuffixs.BookSuffixs.Count;
                        }
                        if (okmPanel2.Items.ContainsKey(OKMType.Picture))
                        {
                            okmPanel2.Items[OKMType.Picture].Count = RMobileModel.ScanFileModel.MobileFileSuffixs.ImageSuffixs.Count;
                        }
                        if (okmPanel2.Items.ContainsKey(OKMType.Music))
                        {
                            okmPanel2.Items[OKMType.Music].Count = RMobileModel.ScanFileModel.MobileFileSuffixs.MusicSuffixs.Count;
                        }
                        if (okmPanel2.Items.ContainsKey(OKMType.Video))
                        {
                            okmPanel2.Items[OKMType.Video].Count = RMobileModel.ScanFileModel.MobileFileSuffixs.VideoSuffixs.Count;
                        }
                    }
                }));
            }
        }
        /// <summary>
        /// 联系人备份项发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ContactInitModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // The contact count is shown only when the load finished without an exception.
            if (e.Exception == null)
            {
                this.UIThread(new MethodInvoker(delegate
                {
                    if (MobileModel == null)
                        return;
                    // With one phone the Contact entry is created or updated in backupPanel; with
                    // any other count only an existing okmPanel2 entry is updated from
                    // RMobileModel.
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                    {
                        if (backupPanel.Items.ContainsKey(OKMType.Contact))
                        {
                            backupPanel.Items[OKMType.Contact].Count = MobileModel.ContactInitModel.ContactCount;
                        }
                        else
                        {
                            backupPanel.AddItem(OKMType.Contact, MobileModel.ContactInitModel.ContactCount);
                        }
                        // Same rule as the other items: Waitting enables the entry, Runing
                        // disables it, and other states leave it as it is.
                        if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Waitting)
                        {
                            backupPanel.Items[OKMType.Contact].Enabled = true;
                        }
                        else if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Runing)
                        {
                            backupPanel.Items[OKMType.Contact].Enabled = false;
                        }
                    }
                    else
                    {
                        // okmPanel2 is refreshed only when a second phone model exists and already
                        // has a Contact entry.
                        if (RMobileModel == null)
                            return;
                        if (okmPanel2.Items.ContainsKey(OKMType.Contact))
                        {
                            okmPanel2.Items[OKMType.Contact].Count = RMobileModel.ContactInitModel.ContactCount;
                        }
                    }
                }));
            }
        }
        /// <summary>
        /// 短消息备份项发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SMSInitModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            if (e.Exception == null)
            {
                this.UIThread(new MethodInvoker(delegate
                {
                    if (MobileModel == null)
                        return;
                    // The single-phone path creates or updates the SMS entry in backupPanel from
                    // SMSInitModel.SMSCount.
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                    {
                        if (backupPanel.Items.ContainsKey(OKMType.SMS))
                        {
                            backupPanel.Items[OKMType.SMS].Count = MobileModel.SMSInitModel.SMSCount;
                        }
                        else
                        {
                            backupPanel.AddItem(OKMType.SMS, MobileModel.SMSInitModel.SMSCount);
                        }
                        if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Waitting)
                        {
                            backupPanel.Items[OKMType.SMS].Enabled = true;
                        }
                        else if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Runing)
                        {
                            backupPanel.Items[OKMType.SMS].Enabled = false;
                        }
                    }
                    else if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 2)
                    {
                        if (RMobileModel == null)
                            return;
                        if (okmPanel2.Items.ContainsKey(OKMType.SMS))
                        {
                            okmPanel2.Items[OKMType.SMS].Count = RMobileModel.SMSInitModel.SMSCount;
                        }
                    }
                }));
            }
        }
        /// <summary>
        /// 应用信息发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AppInfoModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<List<AppInfo>> e)
        {
            // The loaded list arrives in e, but the count shown is read back from
            // MyAppInfo.ItemCount on the phone model.
            if (e.Exception == null)
            {
                this.UIThread(new MethodInvoker(delegate
                {
                    if (MobileModel == null)
                        return;
                    // With one phone the App entry is created or updated in backupPanel, and its
                    // Enabled flag follows BackupReduceModel as for the other items.
                    if (ZenvolixGlobalModel.Instance.MobileManagerModel.ItemCount == 1)
                    {
                        if (backupPanel.Items.ContainsKey(OKMType.App))
                        {
                            backupPanel.Items[OKMType.App].Count = MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount;
                        }
                        else
                        {
                            backupPanel.AddItem(OKMType.App, MobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount);
                        }
                        if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Waitting)
                        {
                            backupPanel.Items[OKMType.App].Enabled = true;
                        }
                        else if (BackupReduceModel.ModelState == ZenvolixBase.Model.Backup.BackupReduceModelState.Runing)
                        {
                            backupPanel.Items[OKMType.App].Enabled = false;
                        }
                    }
                    else
                    {
                        // With more than one phone, only an App entry already present in okmPanel2
                        // is updated, from RMobileModel.
                        if (RMobileModel == null)
                            return;
                        if (okmPanel2.Items.ContainsKey(OKMType.App))
                        {
                            okmPanel2.Items[OKMType.App].Count = RMobileModel.MMMobileDeviceInfo.MyAppInfo.ItemCount;
                        }
                    }
                }));
            }
        }
        /// <summary>
        /// 备份
        /// </summary>
        /// <param name="type"></param>
        /// <param name="b"></param>
        void backupPanel_CheckChanged(OKMType type, bool b)
        {
            // With no backup job, or one already Runing, nothing is added or removed, and the code
            // does not reset the item's check mark.
            if (BackupModel == null)
                return;
            if (BackupModel.ModelState == BackupModelState.Runing)
                return;
            switch (type)
            {
                case OKMType.App:
                    // Selecting App for backup requires confirmation: a warning dialog says moving
                    // phone apps can leave some app data unrecoverable.
                    if (b)
                    {
                        DialogResult d = MMMsg.Show(this, NoticeType.Warnning, "手机内应用搬家会造成部分用户应用数据无法恢复,确认继续？", "提示", Buttons.OKCancel);
                        if (d == DialogResult.OK)
                        {
                            // Only an OK answer puts AppModel into the backup job's list.
                            BackupModel.AddBackupReduceModel(AppModel);
                        }
                        else
                        {
                            // On cancel the check mark is cleared so the panel matches the job,
                            // which never received AppModel.
                            backupPanel.Items[type].Checked = false;
                        }
                    }
                    else
                    {
                        // Unchecking App removes it with no prompt.
                        BackupModel.RemoveBackupReduceModel(AppModel);
                    }
                    break;
                // Book and the remaining types map directly, with no confirmation: checked adds
                // the type's model and unchecked removes it.
                case OKMType.Book:
                    if (b)
                    {
                        BackupModel.AddBackupReduceModel(BookModel);
                    }
                    else
                    {
                        BackupModel.RemoveBackupReduceModel(BookModel);
                    }
                    break;
                case OKMType.Contact:
                    if (b)
                    {
                        BackupModel.AddBackupReduceModel(ContactModel);
                    }
                    else
                    {
                        BackupModel.RemoveBackupReduceModel(ContactModel);
                    }
                    break;
                case OKMType.Music:
                    if (b)
                    {
                        BackupModel.AddBackupReduceModel(MusicModel);
                    }
                    else
                    {
                        BackupModel.RemoveBackupReduceModel(MusicModel);
                    }
                    break;
                case OKMType.Picture:
                    if (b)
                    {
                        BackupModel.AddBackupReduceModel(PictureModel);
                    }
                    else
                    {
                        BackupModel.RemoveBackupReduceModel(PictureModel);
                    }
                    break;
                case OKMType.SMS:
                    if (b)
                    {
                        BackupModel.AddBackupReduceModel(SMSModel);
                    }
                    else
                    {
                        BackupModel.RemoveBackupReduceModel(SMSModel);
                    }
                    break;
                // The Video item is backed by MovieModel.
                case OKMType.Video:
                    if (b)
                    {
                        BackupModel.AddBackupReduceModel(MovieModel);
                    }
                    else
                    {
                        BackupModel.RemoveBackupReduceModel(MovieModel);
                    }
                    break;
            }
        }
        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="type"></param>
        /// <param name="b"></param>
        void reducePanel_CheckChanged(OKMType type, bool b)
        {
            // With no restore job, or one already Runing, the change is ignored in the same way as
            // for backup.
            if (ReduceModel == null)
                return;
            if (ReduceModel.ModelState == ReduceModelState.Runing)
                return;
            switch (type)
            {
                // Unlike backup, choosing App for restore asks for no confirmation before AppModel
                // is added.
                case OKMType.App:
                    if (b)
                    {
                        ReduceModel.AddBackupReduceModel(AppModel);
                    }
                    else
                    {
                        ReduceModel.RemoveBackupReduceModel(AppModel);
                    }
                    break;
                case OKMType.Book:
                    if (b)
                    {
                        ReduceModel.AddBackupReduceModel(BookModel);
                    }
                    else
                    {
                        ReduceModel.RemoveBackupReduceModel(BookModel);
                    }
                    break;
                // Contact, Music, Picture and SMS map to their own models in the same way as in
                // the backup handler.
                case OKMType.Contact:
                    if (b)
                    {
                        ReduceModel.AddBackupReduceModel(ContactModel);
                    }
                    else
                    {
                        ReduceModel.RemoveBackupReduceModel(ContactModel);
                    }
                    break;
                case OKMType.Music:
                    if (b)
                    {
                        ReduceModel.AddBackupReduceModel(MusicModel);
                    }
                    else
                    {
                        ReduceModel.RemoveBackupReduceModel(MusicModel);
                    }
                    break;
                case OKMType.Picture:
                    if (b)
                    {
                        ReduceModel.AddBackupReduceModel(PictureModel);
                    }
                    else
                    {
                        ReduceModel.RemoveBackupReduceModel(PictureModel);
                    }
                    break;
                case OKMType.SMS:
                    if (b)
                    {
                        ReduceModel.AddBackupReduceModel(SMSModel);
                    }
                    else
                    {
                        ReduceModel.RemoveBackupReduceModel(SMSModel);
                    }
                    break;
                // As in backup, Video maps to MovieModel, so both jobs can hold the same model
                // object.
                case OKMType.Video:
                    if (b)
                    {
                        ReduceModel.AddBackupReduceModel(MovieModel);
                    }
                    else
                    {
                        ReduceModel.RemoveBackupReduceModel(MovieModel);
                    }
                    break;
            }
        }
        #endregion
        #endregion //ManagerModel事件
    }
}
