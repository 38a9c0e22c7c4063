/*
 * Implements a collapsible row for one backup catalog that lists the catalog's contents as
 * checkboxes once expanded. A click toggles Expansion. Expanding points the current mobile model's
 * shared GetDiskResultModel at this catalog, subscribes to its completion event and starts an
 * asynchronous fetch while a loading image shows; collapsing detaches the handler. The handler
 * records the result, resizes the row and builds checkboxes whose toggles raise ChangeAddItem or
 * ChangeRemoveItem. Rows chain through NextItem, so a height change shifts every later row, and
 * expanding one row collapses its same-type siblings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.DrawFolder;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase
{
    public sealed class CaiyunReduceItem : UserControlBase
    {
        private IContainer components;

        /// <summary>
        /// This is the area where the expand/collapse icon is drawn, just left of the caption text
        /// at x=108.
        /// </summary>
        private readonly Rectangle _selectRect = new Rectangle(79, 9, 14, 14);
        private Style _style;
        private Color _borderColor = Color.FromArgb(216,215,210);
        private readonly SolidBrush _backBrush = new SolidBrush(Color.FromArgb(218, 234, 255));

        private string _btnText;

        private bool _expansion;
        public ContentInfoEntity[] ContentInfoEntities { get; set; }

        private string _loadingStr = "正在加载列表，请稍候...";
        private readonly Font _loadFont = new Font("宋体",9);
        /// <summary>
        /// Every checkbox created by SetEntities is appended here. Re-expanding a row whose data is
        /// already loaded unchecks each of them.
        /// </summary>
        private List<CheckBoxEx> _checkBoxExs = new List<CheckBoxEx>();
        /// <summary>
        /// Becomes true only in the completion handler's success branch. Expanding starts a fetch
        /// only while this is false and ContentInfoEntities is null, so a success that returned a
        /// null list shows the empty-state label instead of fetching again.
        /// </summary>
        private bool HasZalsatoExcute { get; set; }

        public event EventHandler<CommonEventArgs<bool>> ExpansionChanged;

        private void OnExpansionChanged(CommonEventArgs<bool> e)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            var tempEvent = ExpansionChanged;
            if (tempEvent != null)
            {
                tempEvent(this, e);
            }
        }

        /// <summary>
        /// Does nothing when the value is unchanged. Otherwise it resizes first. On expand it then
        /// either starts the fetch or unchecks the existing boxes; on collapse it detaches this
        /// row's handler from the shared model. Finally it raises ExpansionChanged and collapses
        /// the sibling rows.
        /// </summary>
        public bool Expansion
        {
            get
            {
                return _expansion;
            }
            set
            {
                if (_expansion != value)
                {
                    _expansion = value;
                    ExpansionChange();
                    Invalidate();
                    if (_expansion)
                    {
                        if (MMMainModel.Instance.CurrentMobileModel != null)
                        {
                            // Every row uses this one shared model, so CatalogID and StartNumber
                            // must be set to this catalog before each request. -1 is passed as the
                            // start number here and on retry.
                            MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDiskResultModel.CatalogID = CatalogInfoEntity.catalogID;
                            MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDiskResultModel.StartNumber = -1;
                            if (ContentInfoEntities == null && !HasZalsatoExcute)
                            {
                                // The handler is attached only when a fetch is started and
                                // detached on collapse. Rows collapsed by BtnMutex therefore stop
                                // receiving results requested for another catalog.
                                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDiskResultModel.ZalsatoExecuteAsynCompleted += GetDiskResultModel_ZalsatoExecuteAsynCompleted;
                                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDiskResultModel.ZalsatoExecuteAsyn();
                            }
                            else if(_checkBoxExs!=null && _checkBoxExs.Count > 0)
                            {
                                // The data is already loaded, so no request is made and the boxes
                                // are only reset to unchecked.
                                foreach (var checkBoxEx in _checkBoxExs)
                                {
                                    checkBoxEx.Checked = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (MMMainModel.Instance.CurrentMobileModel != null)
                            MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDiskResultModel.ZalsatoExecuteAsynCompleted -= GetDiskResultModel_ZalsatoExecuteAsynCompleted;
                    }
                    OnExpansionChanged(new CommonEventArgs<bool>(value));


                    // This runs after this row is resized and its event is raised. Each collapsed
                    // sibling then shrinks and relays out the rows after it through its own
                    // SetLocation call.
                    BtnMutex();
                }
            }
        }


        /// <summary>
        /// 按钮上的文字
        /// </summary>
        public string BtnText
        {
            get { return _btnText; }
            set
            {
                _btnText = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 下面的item
        /// </summary>
        public CaiyunReduceItem NextItem { get; set; }

        private PictureBox PicLoading{ get; set; }
        private Label ErrorLbl{ get; set; }
        /// <summary>
        /// 当前按钮的状态
        /// </summary>
        private Style Style
        {
            get { return _style; }
            set
            {
                _style = value;
                Invalidate();
            }
        }

        public CaiyunReduceItem()
        {
            InitializeComponent();
            ForeColor = Color.FromArgb(68, 68, 68);
            Font = new Font("宋体",9);

            // The loading image is created once and reused; AddLoading and RemoveLoading only
            // attach it to and detach it from Controls.
            PicLoading = new PictureBox{Size = new Size(20,20),Image = Resources.Gif_Loading_Caiyun_20_20};

            ErrorLbl = new Label{ForeColor = Color.Red,BackColor = Color.Transparent,Cursor = Cursors.Hand};
            // Clicking the error text retries the fetch for this catalog.
            ErrorLbl.Click += ErrorLbl_Click;

            MouseEnter += (sender, args) =>
                              {
                                  Style = Style.Moving;
                              };
            MouseLeave += (sender, args) =>
                              {
                                  Style = Style.Normal;
                              };
            MouseDown += (sender, args) => Style = Style.Down;
            // Clicking the row body toggles expansion. Clicks on child controls such as the
            // checkboxes go to those controls instead.
            Click += (sender, args) => Expansion = !Expansion;
            // Releasing the button inside the row restores the hover style; releasing it outside
            // restores the normal style.
            MouseUp += (sender, args) => Style = DisplayRectangle.Contains(args.Location) ? Style.Moving : Style.Normal;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(249, 249, 249);
            Name = "CaiyunReduceItem";
            Size = new Size(311, 30);
            ResumeLayout(false);
        }

        /// <summary>
        /// Swaps the error text for the loading image and reissues the request for this catalog.
        /// The row is still expanded, so its completion handler is still attached.
        /// </summary>
        private void ErrorLbl_Click(object sender, EventArgs e)
        {
            RemoveError();
            AddLoading();
            if (MMMainModel.Instance.CurrentMobileModel != null)
            {
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDiskResultModel.CatalogID = CatalogInfoEntity.catalogID;
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDiskResultModel.StartNumber = -1;
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDiskResultModel.ZalsatoExecuteAsyn();
            }
        }

        /// <summary>
        /// Collapsing sets the header-only height of 30 and relays out this row and every row after
        /// it. Expanding leaves the sizing to SetCatalogInfoEntities.
        /// </summary>
        private void ExpansionChange()
        {
            if (Expansion)
            {
                SetCatalogInfoEntities(ContentInfoEntities,false);
            }
            else
            {
                Height = 30;
                SetLocation(Top);
            }
        }

        /// <summary>
        /// Chooses the expanded height from the load state: 60 while loading or when there is
        /// nothing to list, otherwise 35 plus 30 per entry. For example, 3 entries give 35 + 90 =
        /// 125, which fits checkboxes at y 35, 65 and 95. It then repaints and moves the following
        /// rows.
        /// </summary>
        private void SetCatalogInfoEntities(ContentInfoEntity[] contentList,bool b)
        {
            if(MMMainModel.Instance.CurrentMobileModel == null)
                return;
                                                    if (contentList == null)
                                                    {
                                                        // A fetch has already completed with a null list, so
                                                        // the empty-state label replaces the loading image.
                                                        if (HasZalsatoExcute)
                                                        {
                                                            Height = 30 + 30;
                                                            RemoveLoading();
                                                            NoBackupItem();
                                                        }
                                                        else
                                                        {
                                                            // There is no result yet, so the loading image is
                                                            // shown and any earlier error text is cleared.
                                                            Height = 30 + 30;
                                                            AddLoading();
                                                            RemoveError();
                                                            
                                                        }
                                                    }
                                                    else if(ContentInfoEntities.Length == 0)
                                                    {
                                                        Height = 30 + 30;
                                                        RemoveLoading();
                                                        NoBackupItem();
                                                    }
                                                    else
                                                    {
                                                        Height = 35 + (30 * ContentInfoEntities.Length);
                                                    }
                                                    Invalidate();
                                                    SetLocation(Top);
        }

        private void AddLoading()
        {
            RemoveLoading();
            // Width/2-10 centres the 20-pixel image. At the default width of 311 it lands at
            // x=145, y=35, just below the header.
            PicLoading.Location =new Point(Width/2-10,35);
            Controls.Add(PicLoading);
        }

        private void RemoveLoading()
        {
            Controls.Remove(PicLoading);
        }

        private void AddError(string str)
        {
            RemoveError();
            ErrorLbl.Text = str;
            // Centres the label horizontally and around y=45 within the 60-pixel expanded area,
            // using the label's size at this moment.
            ErrorLbl.Location = new Point(Width / 2 - ErrorLbl.Width / 2, 45 - ErrorLbl.Height / 2);
            Controls.Add(ErrorLbl);
        }
        private void RemoveError()
        {
            Controls.Remove(ErrorLbl);
        }

        /// <summary>
        /// Moves this row to top. When the next row is not already at top + Height + 10, it
        /// recurses so the whole chain below keeps 10-pixel gaps. For example, a row at 0 expanded
        /// to 125 puts the next row at 135; if that row is 30 high, the one after it goes to 175.
        /// </summary>
        public void SetLocation(int top)
        {
            if (Top != top)
            {
                Top = top;
            }
            if( NextItem != null && NextItem.Top != top + 10 + Height )
            {
                NextItem.SetLocation(Height + 10 + top);
            }
        }
        //互替expansion
        public void BtnMutex()
        {
            // Acts only while this row is expanded and has a parent. It scans the parent's
            // controls for others of exactly this runtime type and collapses each one.
            if (!Expansion)
            {
                return;
            }
            if (Parent == null)
            {
                return;
            }
            int count = Parent.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                var a = Parent.Controls[i];
                if (a.GetType() != GetType())
                {
                    continue;
                }
                var item = Parent.Controls[i] as CaiyunReduceItem;
                if (item == null || item == this)
                {
                    continue;
                }
                // This is a no-op for a sibling that is already collapsed, because the setter
                // ignores unchanged values.
                item.Expansion = false;
                item.Invalidate();
            }
        }

        /// <summary>
        /// A new pen is built from _borderColor on every read, so each drawing call uses whatever
        /// color OnPaint assigned just before it.
        /// </summary>
        private Pen BorderPen
        {
            get { return new Pen(_borderColor); }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is gray in the Normal state and blue when hovered or pressed; hovering
            // also tints the 28-pixel header strip inside the border.
            _borderColor = Style == Style.Normal ? Color.FromArgb(216,215,210) : Color.FromArgb(99,143,198);
            if (Style == Style.Moving)
            {
                e.Graphics.FillRectangle(_backBrush, 1, 1, Width - 2, 28);
            }
            e.Graphics.DrawString(BtnText,Font,new SolidBrush(ForeColor),108,11);

           
            if (Expansion)
            {
                // The header separator at y=30 is drawn in the state color. After that, an
                // expanded row's outer border is forced blue whatever the hover state.
                e.Graphics.DrawLine(BorderPen,10,30,Width - 10,30);
                _borderColor = Color.FromArgb(99, 143, 198);
            }
            // A vertical offset of 14 is passed when the row is expanded and 0 when it is
            // collapsed, so the icon follows the expansion state.
            MMDraw.Instance.DrawImage(e.Graphics, Resources.Png_Caiyun_Backup_Reduce_Select_14_14, _selectRect, 0, Expansion ? 14 : 0, new Size(14, 14));
            e.Graphics.DrawRectangle(BorderPen,0,0,Width-1,Height-1);
            
        }
       
        public CatalogInfoEntity CatalogInfoEntity { get; set; }

        #region 选择内容相关

        public void SetCatalogInfoEntity(CatalogInfoEntity catalogInfoEntity)
        {
            if(MMMainModel.Instance.CurrentMobileModel == null)
                return;
            // Without a current mobile model the catalog is not stored and the caption stays
            // unchanged.
            CatalogInfoEntity = catalogInfoEntity;
            
            BtnText = catalogInfoEntity.catalogName;
        }

        private void GetDiskResultModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<GetDiskResEntity> e)
        {
            // The shared model's completion is marshalled onto the UI thread before any controls
            // are touched.
            this.UIThread(() =>
                              {
                                  if (null != e.Exception)
                                  {
                                      // HasZalsatoExcute stays false here, so expanding again
                                      // retries.
                                      RemoveLoading();
                                      AddError("列表加载失败，点击重新加载");
                                  }
                                  else
                                  {
                                      HasZalsatoExcute = true;
                                      // The list is stored before resizing because
                                      // SetCatalogInfoEntities reads ContentInfoEntities.Length
                                      // whenever its argument is not null.
                                      ContentInfoEntities = e.Result.contentList;
                                      SetCatalogInfoEntities(e.Result.contentList,true);
                                      if (Expansion == true)
                                      {
                                          SetEntities(e.Result.contentList);
                                      }
                                  }
                              });
        }

        private void SetEntities(ContentInfoEntity[] contentInfoEntities)
        {
            // Does nothing for a null or empty list. Otherwise it disposes the existing checkboxes
            // and clears every child, including the loading, error and empty-state labels. It then
            // adds one checkbox per entry at x=120, 30 pixels apart starting at y=35.
            if (contentInfoEntities == null || contentInfoEntities.Length == 0)
            {
                return;
            }
            foreach (var control in Controls)
            {
                CheckBoxEx checkbox = control as CheckBoxEx;
                if (checkbox != null)
                {
                    checkbox.Dispose();
                }
            }
            Controls.Clear();

            for (int i = 0,count = contentInfoEntities.Length; i < count; i++)
            {
                var item = new CheckBoxEx();
                var contentInfoEntity = contentInfoEntities[i];
                // The checkbox caption is the content name converted through
                // CaiyunCommonMethod.GetTypeByString.
                var checkText = CaiyunCommonMethod.GetTypeByString(contentInfoEntity.contentName).ToString();
                item.CheckText = checkText;
                item.Location = new Point(120,35 + i*30);
                // contentInfoEntity is declared inside the loop, so each handler reports its own
                // entry: checking raises ChangeAddItem and unchecking raises ChangeRemoveItem.
                item.ChangeChecked += (sender, args) =>
                                          {
                                              if (args.Result)
                                              {
                                                  OnChangeAddItem(new CommonEventArgs<ContentInfoEntity>(contentInfoEntity));
                                              }
                                              else
                                              {
                                                  OnChangeRemoveItem(new CommonEventArgs<ContentInfoEntity>(contentInfoEntity));
                                              }
                                          }; 
                Controls.Add(item);

               _checkBoxExs.Add(item);

            }
        }

       
        private Label NoBackupLbl { get; set; }
        private void NoBackupItem()
        {
            // The label is built once, centred around y=47 using its size at creation. Later calls
            // detach and reattach it, so it is present exactly once.
            if (NoBackupLbl != null)
            {
                Controls.Remove(NoBackupLbl);
            }
            else
            {
                NoBackupLbl = new Label {ForeColor = Color.Gray,AutoSize=true,Text="无备份项目"};
                NoBackupLbl.Location = new Point(Width / 2 - NoBackupLbl.Width / 2, 47 - NoBackupLbl.Height / 2);
            }

            Controls.Add(NoBackupLbl);
        }
        #endregion

        public event EventHandler<CommonEventArgs<ContentInfoEntity>> ChangeAddItem;

        private void OnChangeAddItem(CommonEventArgs<ContentInfoEntity> e)
        {
            var tempEvent = ChangeAddItem;
            if (tempEvent != null)
            {
                tempEvent(this, e);
            }
        }

        public event EventHandler<CommonEventArgs<ContentInfoEntity>> ChangeRemoveItem;

        private void OnChangeRemoveItem(CommonEventArgs<ContentInfoEntity> e)
        {
            var tempEvent = ChangeRemoveItem;
            if (tempEvent != null)
            {
                tempEvent(this, e);
            }
        }

        public void ZenvolixDispose()
        {
            // Empties the invocation lists of all three events and detaches the completion
            // handler, so the shared model no longer references this row.
            ChangeAddItem = null;
            ChangeRemoveItem = null;
            ExpansionChanged = null;
            if (MMMainModel.Instance.CurrentMobileModel != null)
                MMMainModel.Instance.CurrentMobileModel.MobileCaiyunModel.GetDiskResultModel.ZalsatoExecuteAsynCompleted -= GetDiskResultModel_ZalsatoExecuteAsynCompleted;
        }
    }
}
