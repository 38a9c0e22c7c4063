namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems
{
    partial class MyMobileManager
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyMobileManager));
            this.lblSd2 = new System.Windows.Forms.Label();
            this.lblSd1 = new System.Windows.Forms.Label();
            this.progressBar3 = new Zalsato.Zenvolix.Client.Window.Controls.ProgressBar();
            this.progressBar2 = new Zalsato.Zenvolix.Client.Window.Controls.ProgressBar();
            this.lblMemory = new System.Windows.Forms.Label();
            this.progressBar1 = new Zalsato.Zenvolix.Client.Window.Controls.ProgressBar();
            this.lblMobileName = new System.Windows.Forms.Label();
            this.playStopFuction1 = new PlayStopFuction();
            this.myMobileManagerItem1 = new MyMobileManagerItem();
            this.ItemSMS = new MobilePageItemPanel();
            this.ItemApp = new MobilePageItemPanel();
            this.ItemMovie = new MobilePageItemPanel();
            this.ItemPicture = new MobilePageItemPanel();
            this.ItemBook = new MobilePageItemPanel();
            this.ItemMusic = new MobilePageItemPanel();
            this.ItemContact = new MobilePageItemPanel();
            this.battery1 = new Battery();
            this.picScreen = new System.Windows.Forms.PictureBox();
            this.btnMemoryClear = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            this.btnOneKeyMoving = new Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.picScreen)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSd2
            // 
            this.lblSd2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSd2.Location = new System.Drawing.Point(505, 555);
            this.lblSd2.Name = "lblSd2";
            this.lblSd2.Size = new System.Drawing.Size(144, 17);
            this.lblSd2.TabIndex = 9;
            this.lblSd2.Text = "SD卡2:";
            this.lblSd2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSd1
            // 
            this.lblSd1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSd1.Location = new System.Drawing.Point(262, 554);
            this.lblSd1.Name = "lblSd1";
            this.lblSd1.Size = new System.Drawing.Size(144, 17);
            this.lblSd1.TabIndex = 10;
            this.lblSd1.Text = "SD卡1:";
            this.lblSd1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progressBar3
            // 
            this.progressBar3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.progressBar3.IsTextShow = false;
            this.progressBar3.Location = new System.Drawing.Point(655, 555);
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.ProgressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.progressBar3.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(195)))), ((int)(((byte)(255)))));
            this.progressBar3.Size = new System.Drawing.Size(107, 11);
            this.progressBar3.TabIndex = 8;
            this.progressBar3.TextShow = null;
            this.progressBar3.Value = 0;
            // 
            // progressBar2
            // 
            this.progressBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.progressBar2.IsTextShow = false;
            this.progressBar2.Location = new System.Drawing.Point(411, 555);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.ProgressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.progressBar2.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(195)))), ((int)(((byte)(255)))));
            this.progressBar2.Size = new System.Drawing.Size(107, 11);
            this.progressBar2.TabIndex = 7;
            this.progressBar2.TextShow = null;
            this.progressBar2.Value = 0;
            // 
            // lblMemory
            // 
            this.lblMemory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMemory.Location = new System.Drawing.Point(5, 555);
            this.lblMemory.Name = "lblMemory";
            this.lblMemory.Size = new System.Drawing.Size(144, 17);
            this.lblMemory.TabIndex = 6;
            this.lblMemory.Text = "内存:";
            this.lblMemory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.progressBar1.IsTextShow = false;
            this.progressBar1.Location = new System.Drawing.Point(151, 555);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.ProgressBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.progressBar1.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(195)))), ((int)(((byte)(255)))));
            this.progressBar1.Size = new System.Drawing.Size(107, 11);
            this.progressBar1.TabIndex = 5;
            this.progressBar1.TextShow = null;
            this.progressBar1.Value = 0;
            // 
            // lblMobileName
            // 
            this.lblMobileName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMobileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblMobileName.Location = new System.Drawing.Point(91, 455);
            this.lblMobileName.Name = "lblMobileName";
            this.lblMobileName.Size = new System.Drawing.Size(164, 19);
            this.lblMobileName.TabIndex = 16;
            this.lblMobileName.Text = "手机名称";
            // 
            // playStopFuction1
            // 
            this.playStopFuction1.Location = new System.Drawing.Point(69, 490);
            this.playStopFuction1.Margin = new System.Windows.Forms.Padding(0);
            this.playStopFuction1.MaximumSize = new System.Drawing.Size(253, 28);
            this.playStopFuction1.MinimumSize = new System.Drawing.Size(253, 28);
            this.playStopFuction1.Name = "playStopFuction1";
            this.playStopFuction1.Size = new System.Drawing.Size(253, 28);
            this.playStopFuction1.TabIndex = 13;
            // 
            // myMobileManagerItem1
            // 
            this.myMobileManagerItem1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.myMobileManagerItem1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.myMobileManagerItem1.Location = new System.Drawing.Point(0, 0);
            this.myMobileManagerItem1.Margin = new System.Windows.Forms.Padding(0);
            this.myMobileManagerItem1.Name = "myMobileManagerItem1";
            this.myMobileManagerItem1.Size = new System.Drawing.Size(819, 606);
            this.myMobileManagerItem1.TabIndex = 17;
            // 
            // ItemSMS
            // 
            this.ItemSMS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ItemSMS.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_SMS;
            this.ItemSMS.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_SMS;
            this.ItemSMS.ItemName = "短信";
            this.ItemSMS.Location = new System.Drawing.Point(565, 312);
            this.ItemSMS.Margin = new System.Windows.Forms.Padding(0);
            this.ItemSMS.Name = "ItemSMS";
            this.ItemSMS.Size = new System.Drawing.Size(220, 105);
            this.ItemSMS.TabIndex = 25;
            // 
            // ItemApp
            // 
            this.ItemApp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ItemApp.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_APP;
            this.ItemApp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ItemApp.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_APP;
            this.ItemApp.ItemName = "应用";
            this.ItemApp.Location = new System.Drawing.Point(335, 312);
            this.ItemApp.Margin = new System.Windows.Forms.Padding(0);
            this.ItemApp.Name = "ItemApp";
            this.ItemApp.Size = new System.Drawing.Size(220, 105);
            this.ItemApp.TabIndex = 24;
            this.ItemApp.Click += new System.EventHandler(this.ItemApp_Click);
            // 
            // ItemMovie
            // 
            this.ItemMovie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ItemMovie.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Movie;
            this.ItemMovie.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Movie;
            this.ItemMovie.ItemName = "视频";
            this.ItemMovie.Location = new System.Drawing.Point(680, 197);
            this.ItemMovie.Margin = new System.Windows.Forms.Padding(0);
            this.ItemMovie.Name = "ItemMovie";
            this.ItemMovie.Size = new System.Drawing.Size(105, 105);
            this.ItemMovie.TabIndex = 23;
            // 
            // ItemPicture
            // 
            this.ItemPicture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ItemPicture.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Picture;
            this.ItemPicture.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Picture;
            this.ItemPicture.ItemName = "图片";
            this.ItemPicture.Location = new System.Drawing.Point(565, 197);
            this.ItemPicture.Margin = new System.Windows.Forms.Padding(0);
            this.ItemPicture.Name = "ItemPicture";
            this.ItemPicture.Size = new System.Drawing.Size(105, 105);
            this.ItemPicture.TabIndex = 22;
            // 
            // ItemBook
            // 
            this.ItemBook.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ItemBook.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Book;
            this.ItemBook.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Book;
            this.ItemBook.ItemName = "图书";
            this.ItemBook.Location = new System.Drawing.Point(680, 82);
            this.ItemBook.Margin = new System.Windows.Forms.Padding(0);
            this.ItemBook.Name = "ItemBook";
            this.ItemBook.Size = new System.Drawing.Size(105, 105);
            this.ItemBook.TabIndex = 21;
            // 
            // ItemMusic
            // 
            this.ItemMusic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ItemMusic.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Music;
            this.ItemMusic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ItemMusic.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Music;
            this.ItemMusic.ItemName = "音乐";
            this.ItemMusic.Location = new System.Drawing.Point(565, 82);
            this.ItemMusic.Margin = new System.Windows.Forms.Padding(0);
            this.ItemMusic.Name = "ItemMusic";
            this.ItemMusic.Size = new System.Drawing.Size(105, 105);
            this.ItemMusic.TabIndex = 20;
            this.ItemMusic.Click += new System.EventHandler(this.ItemMusic_Click);
            // 
            // ItemContact
            // 
            this.ItemContact.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ItemContact.BackgroundImage = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Contact;
            this.ItemContact.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_MobilePanelItem_Contact;
            this.ItemContact.ItemName = "通迅录";
            this.ItemContact.Location = new System.Drawing.Point(335, 82);
            this.ItemContact.Margin = new System.Windows.Forms.Padding(0);
            this.ItemContact.Name = "ItemContact";
            this.ItemContact.Size = new System.Drawing.Size(220, 220);
            this.ItemContact.TabIndex = 19;
            // 
            // battery1
            // 
            this.battery1.BackColor = System.Drawing.Color.Transparent;
            this.battery1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("battery1.BackgroundImage")));
            this.battery1.Location = new System.Drawing.Point(258, 457);
            this.battery1.Margin = new System.Windows.Forms.Padding(0);
            this.battery1.Name = "battery1";
            this.battery1.Size = new System.Drawing.Size(27, 12);
            this.battery1.TabIndex = 18;
            this.battery1.Value = 0;
            // 
            // picScreen
            // 
            this.picScreen.BackColor = System.Drawing.Color.Transparent;
            this.picScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picScreen.Image = Zalsato.Zenvolix.Client.Window.Properties.Resources.GIF_ScreenShot_Doing_176_311;
            this.picScreen.Location = new System.Drawing.Point(103, 97);
            this.picScreen.Name = "picScreen";
            this.picScreen.Size = new System.Drawing.Size(176, 311);
            this.picScreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picScreen.TabIndex = 15;
            this.picScreen.TabStop = false;
            // 
            // btnMemoryClear
            // 
            this.btnMemoryClear.BackColor = System.Drawing.Color.Transparent;
            this.btnMemoryClear.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Base;
            this.btnMemoryClear.BtnText = "内存清理";
            this.btnMemoryClear.ButtonSize = new System.Drawing.Size(130, 38);
            this.btnMemoryClear.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnMemoryClear.Font = new System.Drawing.Font("宋体", 11.6F);
            this.btnMemoryClear.FontColor_Click = System.Drawing.Color.White;
            this.btnMemoryClear.ForeColor = System.Drawing.Color.White;
            this.btnMemoryClear.IsText = true;
            this.btnMemoryClear.Location = new System.Drawing.Point(563, 480);
            this.btnMemoryClear.Name = "btnMemoryClear";
            this.btnMemoryClear.OffSetX = 0;
            this.btnMemoryClear.OffSetY = 2;
            this.btnMemoryClear.Selected = false;
            this.btnMemoryClear.Size = new System.Drawing.Size(130, 38);
            this.btnMemoryClear.TabIndex = 12;
            this.btnMemoryClear.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnMemoryClear.TextMaxWidth = 0;
            this.btnMemoryClear.Click += new System.EventHandler(this.btnMemoryClear_Click);
            // 
            // btnOneKeyMoving
            // 
            this.btnOneKeyMoving.BackColor = System.Drawing.Color.Transparent;
            this.btnOneKeyMoving.Background = Zalsato.Zenvolix.Client.Window.Properties.Resources.Png_Btn_Base;
            this.btnOneKeyMoving.BtnText = "一键搬家";
            this.btnOneKeyMoving.ButtonSize = new System.Drawing.Size(130, 38);
            this.btnOneKeyMoving.EButtonStyle = Zalsato.Zenvolix.Client.Window.ControlBase.EButtonStyle.Normal;
            this.btnOneKeyMoving.Font = new System.Drawing.Font("宋体", 11.6F);
            this.btnOneKeyMoving.FontColor_Click = System.Drawing.Color.White;
            this.btnOneKeyMoving.ForeColor = System.Drawing.Color.White;
            this.btnOneKeyMoving.IsText = true;
            this.btnOneKeyMoving.Location = new System.Drawing.Point(411, 480);
            this.btnOneKeyMoving.Name = "btnOneKeyMoving";
            this.btnOneKeyMoving.OffSetX = -1;
            this.btnOneKeyMoving.OffSetY = 2;
            this.btnOneKeyMoving.Selected = false;
            this.btnOneKeyMoving.Size = new System.Drawing.Size(130, 38);
            this.btnOneKeyMoving.TabIndex = 11;
            this.btnOneKeyMoving.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnOneKeyMoving.TextMaxWidth = 0;
            this.btnOneKeyMoving.Click += new System.EventHandler(this.btnOneKeyMoving_Click);
            // 
            // MyMobileManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.ItemSMS);
            this.Controls.Add(this.ItemApp);
            this.Controls.Add(this.ItemMovie);
            this.Controls.Add(this.ItemPicture);
            this.Controls.Add(this.ItemBook);
            this.Controls.Add(this.ItemMusic);
            this.Controls.Add(this.ItemContact);
            this.Controls.Add(this.battery1);
            this.Controls.Add(this.lblMobileName);
            this.Controls.Add(this.picScreen);
            this.Controls.Add(this.playStopFuction1);
            this.Controls.Add(this.btnMemoryClear);
            this.Controls.Add(this.btnOneKeyMoving);
            this.Controls.Add(this.lblSd2);
            this.Controls.Add(this.lblSd1);
            this.Controls.Add(this.progressBar3);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.lblMemory);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.myMobileManagerItem1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.Name = "MyMobileManager";
            this.Size = new System.Drawing.Size(819, 606);
            ((System.ComponentModel.ISupportInitialize)(this.picScreen)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblSd2;
        private System.Windows.Forms.Label lblSd1;
        private Zalsato.Zenvolix.Client.Window.Controls.ProgressBar progressBar3;
        private Zalsato.Zenvolix.Client.Window.Controls.ProgressBar progressBar2;
        private System.Windows.Forms.Label lblMemory;
        private Zalsato.Zenvolix.Client.Window.Controls.ProgressBar progressBar1;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnOneKeyMoving;
        private Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase btnMemoryClear;
        private PlayStopFuction playStopFuction1;
        private System.Windows.Forms.PictureBox picScreen;
        private System.Windows.Forms.Label lblMobileName;
        private MyMobileManagerItem myMobileManagerItem1;
        private Battery battery1;
        private MobilePageItemPanel ItemContact;
        private MobilePageItemPanel ItemMusic;
        private MobilePageItemPanel ItemBook;
        private MobilePageItemPanel ItemPicture;
        private MobilePageItemPanel ItemMovie;
        private MobilePageItemPanel ItemApp;
        private MobilePageItemPanel ItemSMS;
    }
}
