/*
 * Shows one local file as a selectable row and lets the user install it to the connected phone or
 * remove it from the local list. setResourceItem fills the icon, type, date, name and size from a
 * LocalFileEntity, which the install and delete paths then read. Hovering highlights unselected
 * rows and reveals the delete label, and the checkbox and the item's Selected state are kept in
 * step. Installing an .apk builds a ResourceEntity and queues an install, while any other file
 * type goes through the phone's push manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// 本地文件对象
    /// </summary>
    public partial class ResourceComputerItem : TableControlItemBase
    {
        /// <summary>
        /// Stays null until setResourceItem runs; InstallResource and btnDelete_Click dereference
        /// it, so data must be set before the buttons are used.
        /// </summary>
        public LocalFileEntity LocalFileEntity
        {
            get;
            private set;
        }

        public ResourceComputerItem()
        {
            InitializeComponent();

            #region 循环添加鼠标滑过事件
            // Moving onto a child control makes the item itself raise MouseLeave, so each direct
            // child also gets both handlers to keep the highlight and delete label while the
            // cursor is over a label or image.
            foreach (var item in this.Controls)
            {
                var con = item as Control;
                if (con != null)
                {
                    con.MouseEnter += new EventHandler(ResourceImportItem_MouseEnter);
                    con.MouseLeave += new EventHandler(ResourceImportItem_MouseLeave);
                }
            }
            #endregion

            #region 选中复选框
            // Ticking the checkbox drives the item's Selected state from the event result.
            ckb.ChangeChecked += (sender, args) => Selected = args.Result;
            #endregion

            #region 背景清空
            // When the item's checked state changes elsewhere, the checkbox follows it and the
            // delete label's text colour is reset to the background so it stays invisible.
            ChangeChecked += (sender, args) =>
            {
                ckb.Checked = args.Result;
                btnDelete.ForeColor = BackColor;
            };
            #endregion
        }

        /// <summary>
        ///  鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ResourceImportItem_MouseEnter(object sender, EventArgs e)
        {
            // A selected row keeps its colour, so only unselected rows get the hover highlight;
            // the delete label becomes active either way.
            if (!Selected)
                BackColor = Color.FromArgb(228, 241, 255);
            //删除按纽
            btnDelete.Vis = true;
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ResourceImportItem_MouseLeave(object sender, EventArgs e)
        {
            // Unselected rows return to DiversityColor; hiding the label also makes
            // btnDelete_Click ignore clicks.
            if (!Selected)
                BackColor = DiversityColor;
            //删除按纽
            btnDelete.Vis = false;
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="resource"></param>
        public void setResourceItem(LocalFileEntity resource)
        {
            LocalFileEntity = resource;
            // The type is stored as an int, so each case casts the enum member; an unmatched value
            // sets only the default icon and leaves lblType with its designer text.
            switch (LocalFileEntity.FileResourceType)
            {
                case (int)FileResourceType.音乐:
                    pbImage.Image = Properties.Resources.filemusic;
                    lblType.Text = "音乐";
                    break;
                case (int)FileResourceType.视频:
                    pbImage.Image = Properties.Resources.filevideo;
                    lblType.Text = "视频";
                    break;
                case (int)FileResourceType.图书:
                    pbImage.Image = Properties.Resources.filebook;
                    lblType.Text = "图书";
                    break;
                case (int)FileResourceType.应用:
                    // For applications, the extracted icon is loaded from disk only when the path
                    // is non-empty and the file exists; otherwise the default icon is shown.
                    if (!string.IsNullOrEmpty(LocalFileEntity.ImagePath)
                        && System.IO.File.Exists(LocalFileEntity.ImagePath))
                        pbImage.ImageLocation = LocalFileEntity.ImagePath;
                    else
                        pbImage.Image = Properties.Resources.ico_default;
                    lblType.Text = "应用";
                    break;
                case (int)FileResourceType.其他:
                    lblType.Text = "其他";
                    pbImage.Image = Properties.Resources.filedefault;
                    break;
                default:
                    pbImage.Image = Properties.Resources.ico_default;
                    break;
            }
            // Shows only the year-month-day part of the install time.
            lblTime.Text = LocalFileEntity.InstallTime.ToString("yyyy-MM-dd");
            lblAppName.Text = LocalFileEntity.Name;
            lblSize.Text = LocalFileEntity.GetMBSize();
            // Matching the text colour to the background hides the delete label until hover.
            btnDelete.ForeColor = BackColor;
        }

        public void ZenvolixDispose()
        {
        }


        /// <summary>
        /// 删除本地中的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LocalFileManagerModel.Instance.RemoveItem(LocalFileEntity);
            LocalFileManagerModel.Instance.SearchModel.ZalsatoExecuteAsyn();
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Without a connected phone the user is told to connect one and nothing is installed.
            if (ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel == null)
            {
                MMMsg.Show("请接入手机", "提示", MMMsg.MMDialogParam.AppGettedAutoClose);
                return;
            }

            // The phone-number dialog is shown modally only when both config flags are set, and
            // installation continues whatever the dialog returns.
            if (MMApplicationModel.Instance.ConfigData.IsHintInputPhoneNumer)
            {
                if (MMApplicationModel.Instance.ConfigData.IsInputPhoneNumber)
                {
                    PhoneNumForm frm = new PhoneNumForm();
                    frm.ShowDialog();
                }
            }

            InstallResource();
        }

        /// <summary>
        /// 安装此本地资源
        /// </summary>
        public void InstallResource()
        {
            // Unlike btnInstall_Click, this public entry point returns silently when no phone is
            // connected or the source file has gone.
            if (MMMainModel.Instance.CurrentMobileModel == null)
                return;
            if (!System.IO.File.Exists(LocalFileEntity.FullName))
                return;
            // The extension test is case-insensitive because the path is lowered first.
            if (LocalFileEntity.FullName.ToLower().EndsWith(".apk"))
            {
                // Target copy path is built from the entity ID, e.g. ID 42 gives CurrentDirectory
                // + "//APKFile//localfile42.apk".
                var apkPath = ZalsatoGlobalModel.Instance.CurrentDirectory + "//APKFile//localfile" + LocalFileEntity.ID + ".apk";
                var apkResource = new MobileMarketBLL.ZebraWebservice.ResourceEntity
                {
                    HashValue = Crypto.Sha1Provider.Instance.HashFile2Str(LocalFileEntity.FullName),
                    Id = LocalFileEntity.ID
                };
                // Names containing any character code of 128 or above are copied (overwriting any
                // earlier copy) and installed from the copy; other names are installed from their
                // original path. The SHA-1 hash is always taken from the original file.
                if (IsChina(LocalFileEntity.Name))
                {
                    System.IO.File.Copy(LocalFileEntity.FullName, apkPath, true);
                    apkResource.LocalFullPath = apkPath;
                    apkResource.FilePathUrl = apkPath;
                    apkResource.DownloadURL = apkPath;
                }
                else
                {
                    apkResource.LocalFullPath = LocalFileEntity.FullName;
                    apkResource.FilePathUrl = LocalFileEntity.FullName;
                    apkResource.DownloadURL = LocalFileEntity.FullName;
                }
                apkResource.ApkLocation = 1;
                apkResource.ResourceName = LocalFileEntity.Name;
                apkResource.FileSizeStr = LocalFileEntity.GetMBSize();
                apkResource.ApkLocation = 1;
                apkResource.TypeName = "应用";
                apkResource.FcatName = "应用";
                apkResource.ApkPackageName = LocalFileEntity.PackageName;
                apkResource.LocalIcoPath = LocalFileEntity.ImagePath;
                apkResource.FileSize = (int)LocalFileEntity.Length;
                apkResource.Version = LocalFileEntity.Version;
                // The resource model is created for the current phone and its install started
                // asynchronously, then the local resource search is rerun; the return keeps APKs
                // off the push path.
                var resourceModel = MMMainModel.Instance.CurrentMobileModel.ResourceManagerModel.CreateModel(apkResource);
                resourceModel.ResourceInstallModel.ZalsatoExecuteAsyn();
                LocalResourceManagerModel.Instance.SearchModel.ZalsatoExecuteAsyn();
                return;
            }

            // This model is built only as the lookup key for Exists, which yields an already
            // registered push model or null.
            LocalFilePushModel myLocalFileModel = new LocalFilePushModel(MMMainModel.Instance.CurrentMobileModel, LocalFileEntity);

            var localfilepushmodel = MMMainModel.Instance.CurrentMobileModel.LocalFilePushManagerModel.Exists(myLocalFileModel);
            if (localfilepushmodel == null) //未复制过
            {
                localfilepushmodel = MMMainModel.Instance.CurrentMobileModel.LocalFilePushManagerModel.CreateModel(LocalFileEntity);
                localfilepushmodel.ZalsatoExecuteAsyn();
                return;
            }
            // An existing push is rerun only when it is neither in progress nor failed; running or
            // failed pushes are left alone.
            if (localfilepushmodel.ModelState != CommonState.Doing
                && localfilepushmodel.ModelState != CommonState.Faulted) //复制过来了
            {
                localfilepushmodel.ZalsatoExecuteAsyn(); //重新安装一次
            }
        }

        /// <summary>
        /// 删除本地中文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Clicks while the label is hidden are ignored, so removal only works during hover.
            if (!btnDelete.Vis) return;
            // Only Cancel aborts; OK removes the entity from the local file list and reruns its
            // search to refresh the view.
            var result = MMMsg.Show(this, NoticeType.Warnning, "确定要移出文件?", "提示", Buttons.OKCancel);
            if (result == DialogResult.Cancel)
                return;
            LocalFileManagerModel.Instance.RemoveItem(LocalFileEntity);
            LocalFileManagerModel.Instance.SearchModel.ZalsatoExecuteAsyn();
        }

        private void ResourceComputerItem_Load(object sender, EventArgs e)
        {
            // Hides the delete label when the control first loads.
            btnDelete.ForeColor = BackColor;
        }

        /// <summary>
        /// 判断输入字符是否为中文
        /// </summary>
        /// <param name="CString"></param>
        /// <returns></returns>
        public bool IsChina(string CString)
        {
            // Returns true at the first character whose code is 128 or more, so "abc" gives false
            // and "ab中" returns true at index 2; an empty string gives false.
            bool BoolValue = false;
            for (int i = 0; i < CString.Length; i++)
            {
                if (Convert.ToInt32(Convert.ToChar(CString.Substring(i, 1))) < Convert.ToInt32(Convert.ToChar(128)))
                {
                    BoolValue = false;
                }
                else
                {
                    return BoolValue = true;
                }
            }
            return BoolValue;
        }

    }
}
