/*
 * Displays one music file from the connected phone as a selectable row and runs per-file actions
 * on it. SetItem binds a MobileMusicUIModel. It shows the parsed title and author if the parse
 * already succeeded; otherwise it shows the file name and starts a parse that fills the labels
 * later. Hovering shows three action labels. Each click checks for a connected phone, subscribes
 * this row to the matching sub-model's completion event, then starts that sub-model, and each
 * handler reports its result inside UIThread. SetItem must run before any action click, because
 * the clicks and handlers read MobileMusicUIModel without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Android;
using Zalsato.Zenvolix.Client.Window.MMUserControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    /// <summary>
    /// One song row in the phone music list, with hover actions for preview, ringtone and delete.
    /// </summary>
    public class MobileMusicManagerItem : TableControlItemBase
    {
        /// <summary>
        /// Owns toolTip1, which is created with this container, so disposing components in Dispose
        /// also disposes the tooltip.
        /// </summary>
        private IContainer components;
        private CheckBoxSingle ckb;
        private Label lblMusicName;
        private Label lblSingerName;
        /// <summary>
        /// Shows only delete failures. SetItem hides it again and empties it when the row is
        /// rebound.
        /// </summary>
        private Label lblError;
        /// <summary>
        /// These three LabelEx actions start with Vis false and are shown only while the pointer is
        /// over the row or one of its children.
        /// </summary>
        private LabelEx btnTryListion;
        private LabelEx btnSetSing;
        private LabelEx btnDelete;
        private ToolTip toolTip1;

        /// <summary>
        /// InitializeComponent must run first, because the loop below and the checkbox subscription
        /// both need the child controls it creates.
        /// </summary>
        public MobileMusicManagerItem()
        {
            InitializeComponent();
            // A child control raises MouseEnter and MouseLeave on itself, and the pointer entering
            // a child raises MouseLeave on the row. Hooking every child keeps the hover state
            // while over the labels. Only controls added by InitializeComponent are hooked.
            foreach (var ctrl in Controls)
            {
                var c = ctrl as Control;
                if (c != null)
                {
                    c.MouseEnter += MobileMusicManagerItem_MouseEnter;
                    c.MouseLeave += MobileMusicManagerItem_MouseLeave;
                }
            }
            // Ticking the checkbox drives both IsSelect and Selected. The row's ChangeChecked
            // below pushes the result back to the checkbox.
            ckb.ChangeChecked += (sender, args) =>
            {
                this.IsSelect = args.Result;
                this.Selected = args.Result;
            };
            this.ChangeChecked += (sender, args) =>
            {
                ckb.Checked = args.Result;
                // Gives the action labels the row's current BackColor as ForeColor, the same step
                // that ends SetItem.
                btnTryListion.ForeColor = BackColor;
                btnSetSing.ForeColor = BackColor;
                btnDelete.ForeColor = BackColor;
            };
        }

        void MobileMusicManagerItem_MouseLeave(object sender, EventArgs e)
        {
            // A selected row keeps its selection color. Only unselected rows switch between the
            // hover color and DiversityColor.
            if (!this.Selected)
            {
                // DiversityColor comes from the base class; this row only restores it when the
                // pointer leaves.
                BackColor = this.DiversityColor;
            }
            btnTryListion.Vis = false;
            btnSetSing.Vis = false;
            btnDelete.Vis = false;
        }

        void MobileMusicManagerItem_MouseEnter(object sender, EventArgs e)
        {
            if (!this.Selected)
            {
                // A light blue hover color, RGB 228, 241, 255, used only on unselected rows.
                BackColor = Color.FromArgb(228, 241, 255);
            }
            btnTryListion.Vis = true;
            btnSetSing.Vis = true;
            btnDelete.Vis = true;
        }

        /// <summary>
        /// IsSelect is kept apart from the inherited Selected; the checkbox handler writes both,
        /// but this setter writes only IsSelect and the checkbox.
        /// </summary>
        public bool IsSelect
        {
            get { return _IsSelect; }
            // Setting the property also updates the checkbox.
            set { _IsSelect = value; ckb.Checked = _IsSelect; }
        }
        protected bool _IsSelect;

        /// <summary>
        /// Null until the first SetItem; ZenvolixDispose uses that null to tell whether anything
        /// was ever bound.
        /// </summary>
        public MobileMusicUIModel MobileMusicUIModel { get; private set; }
        protected MobileMusicUIManageModel MobileMusicManageModel { get; set; }

        /// <summary>
        /// Detaches all four completion handlers before disposing the model, so later completions
        /// no longer reach this row. It returns early if SetItem never ran.
        /// </summary>
        public void ZenvolixDispose()
        {
            if (MobileMusicUIModel == null)
            {
                return;
            }
            // Handlers are detached before the model is disposed, so completions raised during or
            // after disposal no longer call into this row.
            MobileMusicUIModel.MobileMusicSetRingtoneModel.ZalsatoExecuteAsynCompleted -= MobileMusicSetRingtoneModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.MobileMusicDeleteModel.ZalsatoExecuteAsynCompleted -= MobileMusicDeleteModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.MobileMusicParsingModel.ZalsatoExecuteAsynCompleted -=
                MobileMusicParsingModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.MobileMusicPlayModel.ZalsatoExecuteAsynCompleted -= MobileMusicPlayModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.Dispose();
        }

        public void SetItem(MobileMusicUIModel fileData)
        {
            // Assigned before the parse starts, so the parse handler, which reads this property
            // and not the sender, sees the model bound here.
            this.MobileMusicUIModel = fileData;
            // A finished parse supplies title and author. Otherwise the last path segment stands
            // in, for example "/sdcard/Music/a.mp3" gives "a.mp3", and a parse is started to fill
            // the labels later.
            if (fileData.MobileMusicParsingModel.ModelState == CommonState.Success)
            {
                this.lblMusicName.Text = fileData.MobileMusicEntity.Title;
                this.lblSingerName.Text = fileData.MobileMusicEntity.Author;
            }
            else
            {
                // A path that ends in '/' has an empty last segment, so "/sdcard/Music/" would
                // leave the name label empty.
                var arr = fileData.MobileFileData.path.Split('/');
                if (arr.Length > 0)
                {
                    this.lblMusicName.Text = arr[arr.Length - 1];
                }
                else
                {
                    this.lblMusicName.Text = fileData.MobileFileData.path;
                }
                // Placeholder author text, replaced once a parse succeeds.
                this.lblSingerName.Text = "未知歌手";
                // Removing before adding keeps a reused row from holding the handler twice, which
                // would run the completion twice.
                MobileMusicUIModel.MobileMusicParsingModel.ZalsatoExecuteAsynCompleted -=
                    MobileMusicParsingModel_ZalsatoExecuteAsynCompleted;
                MobileMusicUIModel.MobileMusicParsingModel.ZalsatoExecuteAsynCompleted +=
                    MobileMusicParsingModel_ZalsatoExecuteAsynCompleted;
                // Runs asynchronously; the labels set above stay until
                // MobileMusicParsingModel_ZalsatoExecuteAsynCompleted rewrites them.
                MobileMusicUIModel.MobileMusicParsingModel.ZalsatoExecuteAsyn();
            }
            // Clears any error left from a previous item, since rows are rebound.
            this.lblError.Visible = false;
            this.lblError.Text = "";
            // The action labels get the current BackColor as ForeColor again, matching the step in
            // the row's ChangeChecked handler.
            btnTryListion.ForeColor = BackColor;
            btnSetSing.ForeColor = BackColor;
            btnDelete.ForeColor = BackColor;
        }

        /// <summary>
        /// The string result and the sender are ignored; only the model's ModelState decides
        /// whether the labels change.
        /// </summary>
        void MobileMusicParsingModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<String> e)
        {
            // As in every completion handler here, the label writes are wrapped in UIThread.
            this.UIThread(() =>
                              {
                                  // This reads the model bound when the callback runs, not the
                                  // sender, and writes the labels only once that model's parse has
                                  // succeeded, so the file-name fallback stays otherwise.
                                  var model = MobileMusicUIModel;
                                  if (model != null && model.MobileMusicParsingModel.ModelState == CommonState.Success)
                                  {
                                      lblMusicName.Text = model.MobileMusicEntity.Title;
                                      lblSingerName.Text = model.MobileMusicEntity.Author;
                                  }
                              });
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            // Only OK leads to Delete; Cancel or closing the box leaves the file alone.
            var rt = MMMsg.Show("确认删除歌曲？", Buttons.OKCancel);
            if (rt == DialogResult.OK)
            {
                Delete();
            }
        }

        /// <summary>
        /// No confirmation here; only btnDelete_Click asks. It does nothing without a connected
        /// phone.
        /// </summary>
        public void Delete()
        {
            // Without a connected phone this returns silently, with no message and no event.
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }
            // The handler is removed and then added, the same step as in the parse, ringtone and
            // preview paths, so repeated clicks leave one subscription.
            MobileMusicUIModel.MobileMusicDeleteModel.ZalsatoExecuteAsynCompleted -= MobileMusicDeleteModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.MobileMusicDeleteModel.ZalsatoExecuteAsynCompleted += MobileMusicDeleteModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.MobileMusicDeleteModel.ZalsatoExecuteAsyn();
        }

        void MobileMusicDeleteModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
            {
                // Only failure is reported in the row. The exception code goes into the tooltip
                // when there is one.
                if (!e.Result)
                {
                    this.lblError.Visible = true;
                    // A successful delete changes nothing in this row. The failure text stays
                    // until the next SetItem.
                    this.lblError.Text = "删除音乐失败";
                    if (e.Exception != null)
                    {
                        // The tooltip on lblError is set only when an exception comes with the
                        // result.
                        toolTip1.SetToolTip(lblError, e.Exception.ExceptionCode);
                    }
                }
            });
        }

        void btnSetSing_Click(object sender, EventArgs e)
        {
            // A silent no-op without a connected phone, like Delete and the preview click.
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }
            MobileMusicUIModel.MobileMusicSetRingtoneModel.ZalsatoExecuteAsynCompleted -= MobileMusicSetRingtoneModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.MobileMusicSetRingtoneModel.ZalsatoExecuteAsynCompleted += MobileMusicSetRingtoneModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.MobileMusicSetRingtoneModel.ZalsatoExecuteAsyn();
        }

        void MobileMusicSetRingtoneModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
                              {
                                  if (e.Result)
                                  {
                                      MMMsg.Show("设置振铃成功");
                                  }
                                  else
                                  {
                                      // The extension is the text after the last '.', compared
                                      // case-sensitively. For example, "/sdcard/a.MP3" yields
                                      // "MP3" and gets the unsupported-format message. A path with
                                      // no dot gives LastIndexOf -1, so the whole path is used.
                                      var suffix = MobileMusicUIModel.MobileFileData.path;
                                      var extension = suffix.Substring(suffix.LastIndexOf(".") + 1,
                                                                       suffix.Length - suffix.LastIndexOf(".") - 1);
                                      // For mp3 and ogg files the generic failure message is
                                      // shown; any other extension, including uppercase forms,
                                      // gets the unsupported-format message.
                                      if (extension != "mp3" && extension != "ogg")
                                      {
                                          MMMsg.Show("当前歌曲格式暂不支持设为振铃，请尝试其他歌曲");
                                      }
                                      else
                                      {
                                          MMMsg.Show("设置振铃失败");
                                      }
                                  }
                              });
        }

        void btnTryListion_Click(object sender, EventArgs e)
        {
            if (MMMainModel.Instance.CurrentMobileModel == null)
            {
                return;
            }
            // Uses the same remove-then-add subscription step as the other actions before starting
            // playback on the model.
            MobileMusicUIModel.MobileMusicPlayModel.ZalsatoExecuteAsynCompleted -= MobileMusicPlayModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.MobileMusicPlayModel.ZalsatoExecuteAsynCompleted += MobileMusicPlayModel_ZalsatoExecuteAsynCompleted;
            MobileMusicUIModel.MobileMusicPlayModel.ZalsatoExecuteAsyn();
        }

        void MobileMusicPlayModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            this.UIThread(() =>
                              {
                                  // A successful preview shows nothing; only failure opens a
                                  // message box.
                                  if (!e.Result)
                                  {
                                      MMMsg.Show("试听失败");
                                  }
                              });
        }

        /// <summary>
        /// This does not call ZenvolixDispose. Model handlers are released only there.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the row's model and its completion
            // handlers are left to ZenvolixDispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an 819 by 47 row. The action labels sit at x 577, 637 and 721, and lblError at
        /// (721, 32) under the delete label. The row's own MouseEnter and MouseLeave are wired
        /// here, while the constructor hooks the children added here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileMusicManagerItem));
            this.ckb = new Zalsato.Zenvolix.Client.Window.Controls.CheckBoxSingle();
            this.lblMusicName = new System.Windows.Forms.Label();
            this.lblSingerName = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.btnTryListion = new Zalsato.Zenvolix.Client.Window.Controls.LabelEx();
            this.btnSetSing = new Zalsato.Zenvolix.Client.Window.Controls.LabelEx();
            this.btnDelete = new Zalsato.Zenvolix.Client.Window.Controls.LabelEx();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ckb
            // 
            this.ckb.BackGround = System.Drawing.Color.White;
            this.ckb.BorderColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.ckb.Checked = false;
            this.ckb.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ckb.CheckedImage")));
            this.ckb.Location = new System.Drawing.Point(23, 16);
            this.ckb.Margin = new System.Windows.Forms.Padding(0);
            this.ckb.Name = "ckb";
            this.ckb.Size = new System.Drawing.Size(14, 14);
            this.ckb.TabIndex = 1;
            // 
            // lblMusicName
            // 
            this.lblMusicName.Location = new System.Drawing.Point(40, 4);
            this.lblMusicName.Name = "lblMusicName";
            this.lblMusicName.Size = new System.Drawing.Size(282, 38);
            this.lblMusicName.TabIndex = 3;
            this.lblMusicName.Text = "歌曲名称";
            this.lblMusicName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSingerName
            // 
            this.lblSingerName.AutoSize = true;
            this.lblSingerName.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblSingerName.Location = new System.Drawing.Point(345, 17);
            this.lblSingerName.Name = "lblSingerName";
            this.lblSingerName.Size = new System.Drawing.Size(29, 12);
            this.lblSingerName.TabIndex = 3;
            this.lblSingerName.Text = "歌手";
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblError.Location = new System.Drawing.Point(721, 32);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 12);
            this.lblError.TabIndex = 5;
            this.lblError.Visible = false;
            // 
            // btnTryListion
            // 
            this.btnTryListion.AutoSize = true;
            this.btnTryListion.BackColor = System.Drawing.Color.Transparent;
            this.btnTryListion.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnTryListion.ForeColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.btnTryListion.ForeColour = System.Drawing.Color.FromArgb(72, 181, 54);
            this.btnTryListion.Location = new System.Drawing.Point(577, 17);
            this.btnTryListion.Name = "btnTryListion";
            this.btnTryListion.Size = new System.Drawing.Size(29, 12);
            this.btnTryListion.TabIndex = 6;
            this.btnTryListion.TabStop = true;
            this.btnTryListion.Text = "试听";
            this.btnTryListion.Vis = false;
            this.btnTryListion.Click += new System.EventHandler(this.btnTryListion_Click);
            // 
            // btnSetSing
            // 
            this.btnSetSing.AutoSize = true;
            this.btnSetSing.BackColor = System.Drawing.Color.Transparent;
            this.btnSetSing.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSetSing.ForeColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.btnSetSing.ForeColour = System.Drawing.Color.FromArgb(3, 135, 229);
            this.btnSetSing.Location = new System.Drawing.Point(637, 17);
            this.btnSetSing.Name = "btnSetSing";
            this.btnSetSing.Size = new System.Drawing.Size(53, 12);
            this.btnSetSing.TabIndex = 7;
            this.btnSetSing.TabStop = true;
            this.btnSetSing.Text = "设为振铃";
            this.btnSetSing.Vis = false;
            this.btnSetSing.Click += new System.EventHandler(this.btnSetSing_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = true;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.btnDelete.ForeColour = System.Drawing.Color.FromArgb(240, 172, 40);
            this.btnDelete.Location = new System.Drawing.Point(721, 17);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(29, 12);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.TabStop = true;
            this.btnDelete.Text = "删除";
            this.btnDelete.Vis = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // MobileMusicManagerItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSetSing);
            this.Controls.Add(this.btnTryListion);
            this.Controls.Add(this.lblSingerName);
            this.Controls.Add(this.lblMusicName);
            this.Controls.Add(this.ckb);
            this.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.MinimumSize = new System.Drawing.Size(819, 47);
            this.Name = "MobileMusicManagerItem";
            this.Size = new System.Drawing.Size(819, 47);
            this.MouseLeave += new System.EventHandler(this.MobileMusicManagerItem_MouseLeave);
            this.MouseEnter += new System.EventHandler(this.MobileMusicManagerItem_MouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
