using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using ButtonBase = Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.ShadowWindows
{
    /// <summary>
    /// 手机截屏的大图：跟随手机的新截屏；可再截一帧，可把当前截屏保存到程序数据目录的 Screenshot 下
    /// </summary>
    public class ScreenShotForm : DialogFormBase
    {
        private readonly MMMobileModel _mobileModel;
        private readonly PictureBox picScreen;
        private readonly ButtonBase btnRefresh;
        private readonly ButtonBase btnSave;
        private readonly ButtonBase btnClose;
        private readonly Label lblInfo;

        /// <summary>
        /// 以手机和当前截屏（可为null）创建
        /// </summary>
        public ScreenShotForm(MMMobileModel mobileModel, Image image)
        {
            _mobileModel = mobileModel;
            this.TextTitle = "手机截屏";
            this.Text = "手机截屏";
            this.ClientSize = new Size(380, 680);
            this.picScreen = new PictureBox { Location = new Point(10, 40), Size = new Size(360, 580), SizeMode = PictureBoxSizeMode.Zoom, Name = "picScreen" };
            this.picScreen.Image = image == null ? null : new Bitmap(image);
            this.btnRefresh = NewButton("btnRefresh", "刷新", new Point(100, 640), Resources.Png_Btn_Ok_64_28);
            this.btnSave = NewButton("btnSave", "保存", new Point(216, 640), Resources.Png_Btn_Ok_64_28);
            this.btnClose = NewButton("btnClose", null, new Point(356, 0), Resources.Png_CloseButton);
            this.btnClose.ButtonSize = new Size(22, 24);
            this.btnClose.Size = new Size(22, 24);
            this.lblInfo = new Label { Location = new Point(10, 622), Size = new Size(360, 16), ForeColor = Color.FromArgb(119, 119, 119), Name = "lblInfo" };
            this.Controls.AddRange(new Control[] { this.picScreen, this.btnRefresh, this.btnSave, this.btnClose, this.lblInfo });
            this.btnRefresh.Click += (sender, e) => _mobileModel.ScreenshotModel.ScreenshotOne();
            this.btnSave.Click += this.btnSave_Click;
            this.btnClose.Click += (sender, e) => this.Close();
            _mobileModel.ScreenshotModel.ChangeScreenshot += this.ScreenshotModel_ChangeScreenshot;
        }

        /// <summary>
        /// 最近一次保存的文件
        /// </summary>
        public string SavedPath { get; private set; }

        private void ScreenshotModel_ChangeScreenshot(object sender, CommonEventArgs<string> e)
        {
            if (e.Exception != null || string.IsNullOrEmpty(e.Result))
            {
                return;
            }
            this.UIThread(delegate
            {
                // The frame file belongs to the phone page, which deletes it at the next frame,
                // so the form keeps its own copy of the image.
                using (Image frame = Image.FromFile(e.Result))
                {
                    Image old = this.picScreen.Image;
                    this.picScreen.Image = new Bitmap(frame);
                    if (old != null)
                    {
                        old.Dispose();
                    }
                }
            });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.picScreen.Image == null)
            {
                this.lblInfo.Text = "还没有截屏";
                return;
            }
            string folder = Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "Screenshot");
            Directory.CreateDirectory(folder);
            this.SavedPath = Path.Combine(folder, _mobileModel.MobileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".png");
            this.picScreen.Image.Save(this.SavedPath, ImageFormat.Png);
            this.lblInfo.Text = "截屏已保存到 " + this.SavedPath;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _mobileModel.ScreenshotModel.ChangeScreenshot -= this.ScreenshotModel_ChangeScreenshot;
            base.OnFormClosed(e);
        }

        private static ButtonBase NewButton(string name, string text, Point location, Bitmap background)
        {
            return new ButtonBase
            {
                Name = name,
                BtnText = text,
                IsText = text != null,
                Background = background,
                ButtonSize = new Size(64, 28),
                Size = new Size(64, 28),
                Location = location,
                BackColor = Color.Transparent,
                ForeColor = Color.White
            };
        }
    }
}
