using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.Controls;


namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.CaiyunBackupControls.CaiyunControlBase
{
    public class CaiyunReducePanel : UserControlBase, System.IDisposable
    {

        #region 构造方法

        public CaiyunReducePanel()
        {
            this.InitializeComponent();
            this.zenvolixPageScroll1.SetPanel(this.panelItems);

            this.LblTips = new System.Windows.Forms.Label()
            {
                AutoSize = true,
                Text = "无其它备份项目",
                BackColor = System.Drawing.Color.Transparent,
                ForeColor = System.Drawing.Color.FromArgb(80, 80, 80),
                Font = new System.Drawing.Font("宋体", 11F),
            };

            this.ContentSMS = new Client.MobileMarketBLL.Caiyun.ContentInfoEntity()
            {
                contentName = "Sms",
            };

            this.ContentContact = new Client.MobileMarketBLL.Caiyun.ContentInfoEntity()
            {
                contentName = "Contact",
            };

            _linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

        }

        #endregion

        #region 内部方法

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
            this.panelItems = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.zenvolixPageScroll1 = new Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll();
            this.panelMain = new Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            //
            // panelItems
            //
            this.panelItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelItems.AutoScroll = true;
            this.panelItems.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.panelItems.ChildMidleCenterPanel = null;
            this.panelItems.Location = new System.Drawing.Point(0, 0);
            this.panelItems.Name = "panelItems";
            this.panelItems.Size = new System.Drawing.Size(343, 317);
            this.panelItems.TabIndex = 0;
            //
            // zenvolixPageScroll1
            //
            this.zenvolixPageScroll1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.zenvolixPageScroll1.BackColor = System.Drawing.Color.Transparent;
            this.zenvolixPageScroll1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.zenvolixPageScroll1.IsDrawBorder = false;
            this.zenvolixPageScroll1.Location = new System.Drawing.Point(313, 1);
            this.zenvolixPageScroll1.Margin = new System.Windows.Forms.Padding(0);
            this.zenvolixPageScroll1.MaxCount = 0;
            this.zenvolixPageScroll1.Name = "zenvolixPageScroll1";
            this.zenvolixPageScroll1.PageCount = 1;
            this.zenvolixPageScroll1.Panel = null;
            this.zenvolixPageScroll1.Size = new System.Drawing.Size(11, 316);
            this.zenvolixPageScroll1.TabIndex = 1;
            //
            // panelMain
            //
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.ChildMidleCenterPanel = null;
            this.panelMain.Controls.Add(this.zenvolixPageScroll1);
            this.panelMain.Controls.Add(this.panelItems);
            this.panelMain.Location = new System.Drawing.Point(15, 1);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(323, 317);
            this.panelMain.TabIndex = 1;
            //
            // CaiyunReducePanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelMain);
            this.Name = "CaiyunReducePanel";
            this.Size = new System.Drawing.Size(343, 319);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Label LblTips { get; set; }

        public bool NoBackupItem
        {
            get { return this.CatalogInfoEntities.Count == 0; }
            set { this._NoBackupItem = value; }
        }

        private bool _NoBackupItem = true;

        private void AddInfo()
        {
            this.NoBackupItem = true;
            this.Controls.Remove(this.LblTips);
            this.LblTips.Left = (this.Width / 2) - (this.LblTips.Width / 2) + 5;
            this.LblTips.Top = (this.Height / 2) - (this.LblTips.Height / 2);
            this.Controls.Add(this.LblTips);
            this.LblTips.BringToFront();
        }

        public Client.MobileMarketBLL.Caiyun.CatalogInfoEntity[] CatalogItems { get; set; }

        public void SetItems(Client.MobileMarketBLL.Caiyun.CatalogInfoEntity[] entities)
        {
            this.CatalogItems = entities;

            foreach (var item in panelItems.Controls)
            {
                var bitem = item as CaiyunReduceItem;

                if (bitem != null)
                    bitem.ZenvolixDispose();
            }
            this.panelItems.Controls.Clear();


            if (entities == null)
            {
                this.AddInfo();
                this.zenvolixPageScroll1.ReSetScroll();
                return;
            }

            if (entities.Length == 0)
            {
                this.AddInfo();

                this.zenvolixPageScroll1.ReSetScroll();
                return;
            }


            this.NoBackupItem = false;

            
                    CaiyunReduceItem upitem = null;
                    this.Controls.Remove(this.LblTips);

                    for (int i = 0; i < entities.Length; i++)
                    {
                        var info = entities[i];

                        var item = new CaiyunReduceItem() { BtnText = info.catalogName };
                        item.SetCatalogInfoEntity(info);
                        item.ChangeAddItem += (sender, args) =>
                        {
                            if (!this.CatalogInfoEntities.Exists(catalog => catalog == args.Result))
                            {
                                this.CatalogInfoEntities.Add(args.Result);
                            }
                        };
                        item.ChangeRemoveItem += (sender, args) =>
                        {
                            if (this.CatalogInfoEntities.Exists(catalog => catalog == args.Result))
                            {
                                this.CatalogInfoEntities.Remove(args.Result);
                            }
                        };

                        if (upitem != null)
                            upitem.NextItem = item;

                        upitem = item;

                        item.Location = new Point(0, 12 + (item.Height + 10) * i);
                        item.SizeChanged += this.item_SizeChanged;
                        this.panelItems.Controls.Add(item);

                    }

                    this.zenvolixPageScroll1.ReSetScroll();
        }
        #endregion
        private bool _boolSMS = false;


        private bool BoolSMS
        {
            get { return this._boolSMS; }
            set
            {
                if (this._boolSMS != value)
                {
                    this._boolSMS = value;
                    this.NoBackupItem = !value;
                    this.Invalidate();
                }
            }
        }

        private bool _boolContact = false;

        private bool BoolContact
        {
            get { return this._boolContact; }
            set
            {
                if (this._boolContact != value)
                {
                    this._boolContact = value;
                    this.NoBackupItem = !value;
                    this.Invalidate();
                }
            }
        }
        private Client.MobileMarketBLL.Caiyun.ContentInfoEntity ContentSMS { get; set; }
        protected Client.MobileMarketBLL.Caiyun.ContentInfoEntity ContentContact { get; set; }

        /// <summary>
        /// 选择项
        /// </summary>
        public List<Client.MobileMarketBLL.Caiyun.ContentInfoEntity> CatalogInfoEntities = new List<Client.MobileMarketBLL.Caiyun.ContentInfoEntity>();

        public void SetSMSContact(bool sms, bool contact)
        {
            this.BoolSMS = sms;
            this.BoolContact = contact;

            if (sms && contact)
            {
                if (this.panelMain.Top != 65)
                    this.panelMain.Top = 65;
            }
            else if (sms || contact)
            {
                if (this.panelMain.Top != 35)
                    this.panelMain.Top = 35;
            }


            this.panelMain.Height = this.Height - panelMain.Top - 2;

            if (sms)
            {
                var smsCheckBox = new CheckBoxEx()
                {
                    CheckText = "短信",
                    Font = new Font("宋体", 9F),
                    Left = 140,
                    Top = 5,
                };

                smsCheckBox.ChangeChecked += (sender, args) =>
                                       {
                                           if (args.Result)
                                           {
                                               if (!this.CatalogInfoEntities.Exists(catalog => catalog.contentName == "Sms"))
                                               {
                                                   this.CatalogInfoEntities.Add(this.ContentSMS);
                                               }
                                           }
                                           else
                                           {
                                               if (this.CatalogInfoEntities.Exists(catalog => catalog.contentName == "Sms"))
                                               {
                                                   this.CatalogInfoEntities.Remove(this.ContentSMS);
                                               }
                                           }

                                       };

                this.Controls.Add(smsCheckBox);
            }
            if (contact)
            {
                var contactCheckBox = new CheckBoxEx()
                {
                    CheckText = "联系人",
                    Font = new Font("宋体", 9F),
                    Left = 140,
                    Top = sms ? 35 : 5,
                };

                contactCheckBox.ChangeChecked += (sender, args) =>
                {
                    if (args.Result)
                    {
                        if (!this.CatalogInfoEntities.Exists(catalog => catalog.contentName == "Contact"))
                        {
                            this.CatalogInfoEntities.Add(this.ContentContact);
                        }
                    }
                    else
                    {
                        if (this.CatalogInfoEntities.Exists(catalog => catalog.contentName == "Contact"))
                        {
                            this.CatalogInfoEntities.Remove(this.ContentContact);
                        }
                    }

                };

                this.Controls.Add(contactCheckBox);
            }


        }

        private void item_SizeChanged(object sender, EventArgs e)
        {
            this.zenvolixPageScroll1.ReSetScroll();
        }


        private Pen BorderPen
        {
            get
            {
                return new Pen(this._borderColor);
            }
        }
        private readonly Color _borderColor = Color.FromArgb(216, 215, 210);

        private Pen _linePen = new Pen(Color.FromArgb(216, 215, 210));


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.DrawRectangle(this.BorderPen, 0, 0, this.Width - 1, this.Height - 1);

            if (BoolSMS && BoolContact)
            {
                e.Graphics.DrawLine(_linePen, 10, 59, this.Width - 10, 59);
            }
            else if (BoolContact || BoolSMS)
            {
                e.Graphics.DrawLine(_linePen, 10, 29, this.Width - 10, 29);
            }
        }



        public void Dispose()
        {
            base.Dispose();

            foreach (var item in panelItems.Controls)
            {
                var bitem = item as CaiyunReduceItem;

                if (bitem != null)
                    bitem.ZenvolixDispose();
            }
        }
        private System.ComponentModel.IContainer components;
        private Zalsato.Zenvolix.Client.Window.ControlBase.PanelBasePanel panelItems;
        private Zalsato.Zenvolix.Client.Window.Controls.ZenvolixPageScroll zenvolixPageScroll1;
        private ControlBase.PanelBasePanel panelMain;
    }
}
