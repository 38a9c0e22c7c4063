/*
 * Shows one finished task as a single row in the completed list, and lets the user install it,
 * delete it or select it. SetCompletedResourceModel stores the model and fills the labels and
 * picture after testing its concrete type. btnInstall_Click later runs that stored model
 * asynchronously, and btnDelete_Click removes it from the current phone's completed list through
 * the global model. Selection lives in Selected and is mirrored to the check box through the two
 * ChangeChecked subscriptions made in the constructor, while IsSelect keeps a separate flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;
using Zalsato.Android;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel
{
    /// <summary>
    /// 已完成项控件
    /// </summary>
    public class TaskCompleteItem : UserControlBase
    {
        /// <summary>
        /// Created first in InitializeComponent so that toolTipName can be registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CheckBoxSingle chk;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblInstallTime;
        private ButtonBase btnDelete;
        private ButtonBase btnInstall;
        /// <summary>
        /// Holds the full name for lblAppName, and is set only when EntityNameSet shortens a name.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipName;

        public TaskCompleteItem()
        {
            InitializeComponent();
            // The check box sets Selected, and Selected raises ChangeChecked, which sets
            // chk.Checked back. The loop ends only because Selected raises the event when its
            // value actually changes.
            this.chk.ChangeChecked += (sender, args) => { Selected = args.Result; };
            // This handler is added before any outside subscriber can be, so it always runs first
            // when ChangeChecked is raised.
            this.ChangeChecked += (args, obj) => { chk.Checked = obj.Result; };
        }


        /// <summary>
        /// 获取应用的Model
        /// </summary>
        public IResourceInstallModel IResourceInstallModel { get; private set; }

        /// <summary>
        /// 获取应用的Entity
        /// </summary>
        public ResourceEntity ResourceEntity { get; private set; }

        /// <summary>
        /// Names over 5 characters are cut to 5 plus "...". For example, "ABCDEFG" becomes
        /// "ABCDE...". The full name goes into the tooltip only when it is cut. The name must not
        /// be null.
        /// </summary>
        private string EntityNameSet(string name)
        {
            var result = name;
            if (name.Length > 5)
            {
                result = name.Substring(0, 5) + "...";
                this.toolTipName.SetToolTip(this.lblAppName, name); 
            }
            return result;
        }

        /// <summary>
        /// Holds whatever model was last passed to SetCompletedResourceModel, including a type that
        /// no branch there recognises.
        /// </summary>
        public IZalsatoExtensionsAsynModel<CommonState, bool> CommonModel { get; private set; }

        /// <summary>
        /// The type checks run in this order and the first match wins. Only the
        /// IResourceInstallModel branch sets IResourceInstallModel and ResourceEntity; the other
        /// branches leave both as they were.
        /// </summary>
        public void SetCompletedResourceModel(IZalsatoExtensionsAsynModel<CommonState, bool> CommonModel)
        {
            // The model is stored before any type test. So even when no branch matches, install
            // and delete still act on this model while the labels keep their previous text.
            this.CommonModel = CommonModel;
            if (this.CommonModel is AnimeInstallModel)
            {
                // The is test above ensures that as gives a non-null model here, but AnimeEntity
                // and its FileName must also be non-null for EntityNameSet.
                var model = this.CommonModel as AnimeInstallModel;
                var entity = model.AnimeEntity;
                this.lblAppName.Text = EntityNameSet(entity.FileName);
                double size = entity.Size;
                // Converts bytes to MB with two decimals. For example, 3208642 bytes / 1024 / 1024
                // = 3.06, giving "3.06MB".
                size = (size / 1024.0) / 1024.0;
                this.lblSize.Text = size.ToString("f2") + "MB";
                this.lblSource.Text = "服务器";
                this.lblType.Text = "动漫";
                // Unlike the read and music branches, this branch leaves lblVersion as it was.
                this.pbImage.Image = Properties.Resources.ico_default;
            }
            else if (this.CommonModel is ReadInstallModel)
            {
                var model = this.CommonModel as ReadInstallModel;
                var entity = model.ReadEntity;
                this.lblAppName.Text = EntityNameSet(entity.FileName);
                double size = entity.Size;
                size = (size / 1024.0) / 1024.0;
                this.lblSize.Text = size.ToString("f2") + "MB";
                this.lblSource.Text = "服务器";
                this.lblType.Text = "阅读";
                this.pbImage.Image = Properties.Resources.ico_default;
                this.lblVersion.Text = string.Empty;
            }
            else if (this.CommonModel is MusicInstallModel)
            {
                var model = this.CommonModel as MusicInstallModel;
                var entity = model.MusicEntity;
                this.lblAppName.Text = EntityNameSet(entity.FileName);
                double size = entity.Size;
                size = (size / 1024.0) / 1024.0;
                this.lblSize.Text = size.ToString("f2") + "MB";
                this.lblSource.Text = "服务器";
                this.lblType.Text = "音乐";
                this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Music;
                this.lblVersion.Text = string.Empty;
            }
            else
            {
                if (this.CommonModel is IResourceInstallModel)
                {
                    IResourceInstallModel = this.CommonModel as IResourceInstallModel;
                    // The entity must really be a ResourceEntity. Otherwise as yields null and
                    // reading ResourceName on the next line throws NullReferenceException.
                    ResourceEntity = IResourceInstallModel.ResourceEntity as ResourceEntity;
                    lblAppName.Text = EntityNameSet(ResourceEntity.ResourceName);
                    lblSize.Text = ResourceEntity.FileSizeStr;
                    // A preformatted FileSizeStr wins. FileSize is converted only when that string
                    // is null or empty.
                    if (string.IsNullOrEmpty(ResourceEntity.FileSizeStr))
                    {
                        // For example, 1048576 bytes gives 1.0 and is shown as "1.00MB".
                        double size = ResourceEntity.FileSize;
                        size = (size / 1024.0) / 1024.0;
                        this.lblSize.Text = size.ToString("f2") + "MB";
                    }

                    lblVersion.Text = ResourceEntity.Version;
                    // Only 0, 1 and 2 are mapped. Any other ApkLocation leaves lblSource with its
                    // previous text.
                    switch (ResourceEntity.ApkLocation)
                    {
                        case 0:
                            lblSource.Text = "服务器";
                            break;
                        case 1:
                            lblSource.Text = "本地";
                            break;
                        case 2:
                        lblSource.Text = "离线包";
                            break;
                    }

                    lblType.Text = ResourceEntity.FcatName;
                    var imagePath = ResourceEntity.GetIamage();
                    if (!string.IsNullOrEmpty(imagePath))
                    {
                        // Any non-empty path is handed to ImageLocation for loading, with no check
                        // that it exists. This differs from the local-file branch below, which
                        // checks with File.Exists.
                        this.pbImage.ImageLocation = imagePath;
                    }
                    else
                    {
                        this.pbImage.Image = Properties.Resources.ico_default;
                    }
                }
                else if (!(this.CommonModel is APKInstallModel) && this.CommonModel is LocalFilePushModel)
                {
                    var model = this.CommonModel as LocalFilePushModel;
                    var localFileEntity = model.LocalFileEntity;

                    this.lblAppName.Text = EntityNameSet(localFileEntity.Name);
                    this.lblVersion.Text = string.Empty;
                    this.lblSize.Text = localFileEntity.GetMBSize();
                    this.lblSource.Text = "本地";
                    // Only code 4 can use the file's own picture, and only if that path exists on
                    // disk. Unknown codes get an empty type and the default icon.
                    switch(localFileEntity.FileResourceType)
                    {
                        case 1:
                            this.lblType.Text = "音乐";
                            this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Music;
                            break;
                        case 2:
                            this.lblType.Text = "视频";
                            this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Movie;
                            break;
                        case 3:
                            this.lblType.Text = "阅读";
                            this.pbImage.Image = Properties.Resources.Png_MobilePanelItem_Book;
                            break;
                        case 4:
                            if (!(string.IsNullOrEmpty(localFileEntity.ImagePath)) && File.Exists(localFileEntity.ImagePath))
                            {
                                this.pbImage.ImageLocation = localFileEntity.ImagePath;
                            }
                            else
                            {
                                this.pbImage.Image = Properties.Resources.ico_default;
                            }
                            this.lblType.Text = "应用";
                            break;
                        case -1:
                            this.lblType.Text = "其他";
                            this.pbImage.Image = Properties.Resources.filedefault;
                            break;
                        default:
                            this.lblType.Text = "";
                            this.pbImage.Image = Properties.Resources.ico_default;
                            break;
                    }
                }
            }
            // The date shown is the day this method runs, not a value taken from the entity.
            this.lblInstallTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Control properties may only be touched on the thread that created the control, so the
        /// change goes through UIThread.
        /// </summary>
        private void CompletedResourceModel_ChangeCanInstall(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(delegate
                              {
                                  this.btnInstall.Enabled = e.Result;
                              });
        }

        /// <summary>
        /// Works like the install handler, but for btnDelete, and through the same UIThread
        /// marshalling.
        /// </summary>
        private void CompletedResourceModel_ChangeCanDelete(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(delegate
                              {
                                  this.btnDelete.Enabled = e.Result;
                              });
        }

        /// <summary>
        /// Removes this item's model from the current phone's completed list. Every object along
        /// that chain must be non-null.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            ZenvolixGlobalModel.Instance.MobileManagerModel.CurrentMobileModel.CompletedManagerModel.RemoveItem(
                this.CommonModel);
        }

        /// <summary>
        /// The constructor subscribes its own handler, so after construction this field is no
        /// longer null.
        /// </summary>
        private EventHandler<CommonEventArgs<bool>> _changeChecked;
        public event EventHandler<CommonEventArgs<bool>> ChangeChecked
        {
            // Synchronized add and remove lock on the instance, so concurrent subscribes cannot
            // lose a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this._changeChecked = (EventHandler<CommonEventArgs<bool>>)Delegate.Combine(this._changeChecked, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this._changeChecked = (EventHandler<CommonEventArgs<bool>>)Delegate.Remove(this._changeChecked, value);
            }
        }

        /// <summary>
        /// Within this class it is called only from the Selected setter, after the field has
        /// changed.
        /// </summary>
        protected virtual void OnChangeChecked(CommonEventArgs<bool> e)
        {
            // Copying to a local means a handler removed between the null test and the call cannot
            // cause a null call.
            EventHandler<CommonEventArgs<bool>> handler = this._changeChecked;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Writing this protected field directly skips the check box update made by the IsSelect
        /// setter.
        /// </summary>
        protected bool _IsSelect;
        /// <summary>
        /// IsSelect keeps its own field, apart from Selected. Setting it only drives the check box;
        /// Selected changes through the check box's event.
        /// </summary>
        public bool IsSelect
        {
            get
            {
                return _IsSelect;
            }
            set
            {
                _IsSelect = value;
                // A click on the check box does not update _IsSelect, so IsSelect can differ from
                // Selected.
                this.chk.Checked = _IsSelect;
            }
        }

        /// <summary>
        /// Starts false, which matches chk.Checked being set to false in InitializeComponent.
        /// </summary>
        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set
            {
                // This guard stops the feedback loop with chk and prevents duplicate ChangeChecked
                // events.
                if (_selected != value)
                {
                    _selected = value;
                    this.OnChangeChecked(new CommonEventArgs<bool>(value, null));
                }
            }
        }



        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Install runs asynchronously. SetCompletedResourceModel must have been called first,
            // or CommonModel is null.
            this.CommonModel.ZalsatoExecuteAsyn();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes toolTipName, because the tooltip was created
            // inside it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 564 by 44 row: the check box at x 16, the 40 by 40 icon at 34, and the
        /// 94-wide name label at 77. The version, type, source, size and date labels follow at x
        /// 177, 239, 284, 326 and 381, then the install and delete buttons at 506 and 549. Only
        /// btnInstall shows text; the other button is image-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskCompleteItem));
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblInstallTime = new System.Windows.Forms.Label();
            this.chk = new CheckBoxSingle();
            this.btnDelete = new ButtonBase();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.btnInstall = new ButtonBase();
            this.toolTipName = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAppName
            // 
            this.lblAppName.Location = new System.Drawing.Point(77, 3);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(94, 41);
            this.lblAppName.TabIndex = 4;
            this.lblAppName.Text = "应用名称";
            this.lblAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(177, 17);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(29, 12);
            this.lblVersion.TabIndex = 5;
            this.lblVersion.Text = "V1.0";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(239, 17);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(29, 12);
            this.lblType.TabIndex = 6;
            this.lblType.Text = "游戏";
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(284, 17);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(17, 12);
            this.lblSource.TabIndex = 7;
            this.lblSource.Text = "MM";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(326, 17);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(35, 12);
            this.lblSize.TabIndex = 8;
            this.lblSize.Text = "3.06M";
            // 
            // lblInstallTime
            // 
            this.lblInstallTime.AutoSize = true;
            this.lblInstallTime.Location = new System.Drawing.Point(381, 17);
            this.lblInstallTime.Name = "lblInstallTime";
            this.lblInstallTime.Size = new System.Drawing.Size(65, 12);
            this.lblInstallTime.TabIndex = 13;
            this.lblInstallTime.Text = "2013-08-19";
            // 
            // chk
            // 
            this.chk.BackColor = System.Drawing.Color.White;
            this.chk.BackGround = System.Drawing.Color.White;
            this.chk.BorderColor = System.Drawing.Color.FromArgb(172, 172, 172);
            this.chk.Checked = false;
            this.chk.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("chk.CheckedImage")));
            this.chk.Location = new System.Drawing.Point(16, 16);
            this.chk.Margin = new System.Windows.Forms.Padding(0);
            this.chk.Name = "chk";
            this.chk.Size = new System.Drawing.Size(13, 13);
            this.chk.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Background = Properties.Resources.Png_Task_Doing_Delete_11_11;
            this.btnDelete.BtnText = null;
            this.btnDelete.ButtonSize = new System.Drawing.Size(12, 12);
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.EButtonStyle = EButtonStyle.Normal;
            this.btnDelete.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelete.IsMutex = false;
            this.btnDelete.IsOpenSelected = false;
            this.btnDelete.IsText = false;
            this.btnDelete.Location = new System.Drawing.Point(549, 17);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.OffSetX = 1;
            this.btnDelete.OffSetY = 0;
            this.btnDelete.Selected = false;
            this.btnDelete.Size = new System.Drawing.Size(12, 12);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(34, 3);
            this.pbImage.Margin = new System.Windows.Forms.Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(40, 40);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 3;
            this.pbImage.TabStop = false;
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = System.Drawing.Color.Transparent;
            this.btnInstall.Background = ((System.Drawing.Bitmap)(resources.GetObject("btnInstall.Background")));
            this.btnInstall.BtnText = "安装";
            this.btnInstall.ButtonSize = new System.Drawing.Size(14, 11);
            this.btnInstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInstall.EButtonStyle = EButtonStyle.Normal;
            this.btnInstall.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInstall.ForeColor = System.Drawing.Color.LimeGreen;
            this.btnInstall.IsMutex = false;
            this.btnInstall.IsOpenSelected = false;
            this.btnInstall.IsText = true;
            this.btnInstall.Location = new System.Drawing.Point(506, 17);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.OffSetX = 0;
            this.btnInstall.OffSetY = 0;
            this.btnInstall.Selected = false;
            this.btnInstall.Size = new System.Drawing.Size(32, 15);
            this.btnInstall.TabIndex = 12;
            this.btnInstall.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // TaskCompleteItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblInstallTime);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.chk);
            this.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Name = "TaskCompleteItem";
            this.Size = new System.Drawing.Size(564, 44);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
