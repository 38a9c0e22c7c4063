using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using Zalsato.FrameworkBase;
using Zalsato.StandIn;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.DigitalWebservice;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.DigitalContent;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.Zenvolix.Client.Window.Controls;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.LabelFolder;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.PageItems;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace ZenvolixTests
{
    /// <summary>
    /// Favourites and labels, and digital content: the SMS code and the membership that the
    /// content service asks for before an install.
    /// </summary>
    public class DigitalContentTests
    {
        /// <summary>
        /// Typed into the phone field of both the SMS verification form and the membership form.
        /// </summary>
        private const string PhoneNumber = "13800000001";

        [Fact]
        public void FavouriteGoesUnderANewLabelAndTheLabelIsDeleted()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    bench.Download("20001");
                    ResourceDownloadItem row = bench.Show(new ResourceDownloadItem());
                    row.SetResourceItem(LocalResourceManagerModel.Instance.Find(resource => resource.Id == "20001"));
                    // This handler only runs once btnCollect below opens the classify form. Inside
                    // it, the LabelAddForm handler is likewise set before btnNew opens that form.
                    UiTestHelper.WhenOpen<LabelClassifyForm>(classify =>
                    {
                        UiTestHelper.WhenOpen<LabelAddForm>(add =>
                        {
                            UiTestHelper.Field<TextBoxMask>(add, "textBoxMask1").Text = "常用";
                            UiTestHelper.Click(UiTestHelper.Field<Control>(add, "btnOk"));
                        });
                        UiTestHelper.Click(UiTestHelper.Field<Control>(classify, "btnNew"));
                        LabelList labels = UiTestHelper.Field<LabelList>(classify, "labelList1");
                        // The label list fills asynchronously, so the test pumps until the new
                        // label shows up. It is then selected so that btnOk files the app under
                        // it.
                        Assert.True(UiTestHelper.PumpUntil(() => labels.LabelListItems.Exists(item => item.LabelName == "常用")));
                        labels.LabelListItems.Find(item => item.LabelName == "常用").Selected = true;
                        UiTestHelper.Click(UiTestHelper.Field<Control>(classify, "btnOk"));
                    });
                    UiTestHelper.Click(UiTestHelper.Field<Control>(row, "btnCollect"));
                    Assert.True(UiTestHelper.PumpUntil(() => Favourites().Elements("app").Any()));
                    XElement tag = Favourites().Element("tag");
                    Assert.Equal("常用", (string)tag.Attribute("name"));
                    // The app element refers to its label through its tag attribute, which must
                    // equal the tag element's id.
                    Assert.Equal((string)tag.Attribute("id"), (string)Favourites().Element("app").Attribute("tag"));

                    // Collecting the same app a second time raises a message box instead of the
                    // classify form. The answer is registered before the click so the box gets
                    // closed.
                    Func<string> notice = AnswerMessage();
                    UiTestHelper.Click(UiTestHelper.Field<Control>(row, "btnCollect"));
                    Assert.True(UiTestHelper.PumpUntil(() => notice() != null));
                    Assert.Equal("该应用已收藏", notice());

                    UiTestHelper.WhenOpen<LabelClassifyForm>(classify =>
                    {
                        UiTestHelper.WhenOpen<LabelDeleteForm>(delete =>
                        {
                            LabelList deleting = UiTestHelper.Field<LabelList>(delete, "labelList1");
                            // "常用" is the only label, so item 0 is the one deleted.
                            UiTestHelper.Click(UiTestHelper.Field<Control>(deleting.LabelListItems[0], "btnTestDelete"));
                            UiTestHelper.Click(UiTestHelper.Field<Control>(delete, "btnOk"));
                        });
                        UiTestHelper.Click(UiTestHelper.Field<Control>(classify, "btnDelete"));
                        LabelList labels = UiTestHelper.Field<LabelList>(classify, "labelList1");
                        Assert.True(UiTestHelper.PumpUntil(() => labels.LabelListItems.Count == 0));
                        classify.Close();
                    });
                    // ShowDialog returns only after this form closes. The check that follows
                    // expects the user's favourites to be empty, with neither the tag nor the app
                    // left.
                    using (LabelClassifyForm form = new LabelClassifyForm(new List<CollectAppEntity>(), true))
                    {
                        form.ShowDialog();
                    }
                    Assert.False(Favourites().Elements().Any());
                }
            });
        }

        [Fact]
        public void DownloadedMusicIsPushedToThePhoneAfterTheSmsCode()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    MusicEntity song = DownloadMusic("40002", "AfterRain.mp3", "after-rain.mp3");
                    Assert.True(File.Exists(Path.Combine(bench.Folder, "MP3", "AfterRain.mp3")));
                    // The phone is connected only after the download. The music page is then
                    // expected to list exactly one row, this song.
                    bench.ConnectPhone();
                    MusicDownload page = bench.Show(new MusicDownload());
                    Control rows = UiTestHelper.Field<Control>(page, "panelItem");
                    Assert.True(UiTestHelper.PumpUntil(() => rows.Controls.Count == 1));
                    ((DigitalContentDownloadItem)rows.Controls[0]).IsSelect = true;
                    UiTestHelper.Click(UiTestHelper.Field<Control>(page, "btnInstall"));

                    // The verify form is a shared instance held by DigitalContentMsgBoxModel, so
                    // its fields are read directly rather than through WhenOpen.
                    MessageVerify verify = DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm;
                    Label hint = UiTestHelper.Field<Label>(verify, "lblHintMessage");
                    // The first answer of a run can be slow on a new machine.
                    Assert.True(UiTestHelper.PumpUntil(() => verify.Visible && hint.Text == "下载需短信验证，请获取并输入短信验证码", 30000));
                    UiTestHelper.Field<TextBoxMask>(verify, "txtPhoneNum").Tbx.Text = PhoneNumber;
                    // This form is expected to have logged two captcha fetches before its shown
                    // code is read; the membership form below waits for one.
                    UiTestHelper.Field<TextBoxMask>(verify, "tbxImgVerifyCode").Tbx.Text = Captcha(verify, 2);
                    UiTestHelper.Click(UiTestHelper.Field<Control>(verify, "btnMessageVerifyCode"));
                    Assert.True(UiTestHelper.PumpUntil(() => hint.Text == "成功获取短信验证码"));

                    TextBox smsCode = UiTestHelper.Field<TextBoxMask>(verify, "tbxVerifyCode").Tbx;
                    // A wrong code is sent first, to check the error hint. The real code from
                    // sms.txt is sent after that.
                    smsCode.Text = "000000";
                    UiTestHelper.Click(UiTestHelper.Field<Control>(verify, "DownLoadbtn"));
                    Assert.True(UiTestHelper.PumpUntil(() => hint.Text == "短信验证码错误，请重新输入"));
                    smsCode.Text = SmsCode();
                    UiTestHelper.Click(UiTestHelper.Field<Control>(verify, "DownLoadbtn"));

                    string pushed = Path.Combine(bench.PhoneFolder, "sdcard", "Music", "AfterRain.mp3");
                    // Success means one completed item on the phone and the verify form hidden.
                    // The pushed file must then be the same size as the local record.
                    Assert.True(UiTestHelper.PumpUntil(() => bench.Phone.CompletedManagerModel.ItemCount == 1 && !verify.Visible));
                    Assert.Equal(song.Size, new FileInfo(pushed).Length);
                }
            });
        }

        [Fact]
        public void MembershipOrderStaysUnpaidUntilThePaymentArrives()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    MusicEntity song = DownloadMusic("40001", "Morning.mp3", "morning.mp3");
                    bench.ConnectPhone();
                    DigitalContentDownloadItem row = bench.Show(new DigitalContentDownloadItem());
                    row.SetMusicItem(song);
                    Control install = UiTestHelper.Field<Control>(row, "btnInstall");
                    MM_DredgeMember dredge = DigitalContentMsgBoxModel.Instance.MM_DredgeMember;
                    UiTestHelper.Click(install);
                    // Without membership, installing opens the membership form instead of the
                    // verify form.
                    Assert.True(UiTestHelper.PumpUntil(() => dredge.Visible));

                    UiTestHelper.Field<TextBoxMask>(dredge, "tbxPhoneNum").Tbx.Text = PhoneNumber;
                    UiTestHelper.Field<TextBoxMask>(dredge, "tbxVerify").Tbx.Text = Captcha(dredge, 1);
                    Func<string> notice = AnswerMessage();
                    // The button is a LinkLabel, so a plain click would not raise LinkClicked;
                    // ClickLink does.
                    ClickLink(UiTestHelper.Field<LinkLabel>(dredge, "btnGetVerifyNum"));
                    Assert.True(UiTestHelper.PumpUntil(() => notice() == "成功获取短信验证码"));
                    UiTestHelper.Field<TextBoxMask>(dredge, "tbxVerifyNum").Tbx.Text = SmsCode();
                    notice = AnswerMessage();
                    UiTestHelper.Click(UiTestHelper.Field<Control>(dredge, "btnGo"));
                    Assert.True(UiTestHelper.PumpUntil(() => notice() != null));
                    // The order is accepted but not paid.
                    Assert.Equal("订购已受理，请按短信提示完成支付后开通会员", notice());

                    UiTestHelper.Click(UiTestHelper.Field<Control>(dredge, "btnClose"));
                    // Installing again still opens the membership form, so the unpaid order alone
                    // does not open membership.
                    UiTestHelper.Click(install);
                    Assert.True(UiTestHelper.PumpUntil(() => dredge.Visible));
                    UiTestHelper.Click(UiTestHelper.Field<Control>(dredge, "btnClose"));

                    // Once the logged-in user's order is marked paid, the next install goes
                    // straight to the verify form and the membership form stays hidden.
                    DigitalContentWS.SetPaid(ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id);
                    UiTestHelper.Click(install);
                    MessageVerify verify = DigitalContentMsgBoxModel.Instance.DigitalContentVerifyForm;
                    Assert.True(UiTestHelper.PumpUntil(() => verify.Visible));
                    Assert.False(dredge.Visible);
                    UiTestHelper.Click(UiTestHelper.Field<Control>(verify, "btnClose"));
                }
            });
        }

        /// <summary>
        /// Downloads a music file of the catalogue to the PC, as the music page's download does
        /// without a phone.
        /// </summary>
        private static MusicEntity DownloadMusic(string id, string name, string file)
        {
            // DownID is the id prefixed with "d", e.g. "40002" gives "d40002".
            MusicEntity song = new MusicEntity { ResourceID = id, FileName = name, FilePath = StandInHttpServer.FileUrl(file), DownID = "d" + id, DownTime = DateTime.Now };
            IDownloadModel download = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModel(song);
            download.ZalsatoExecuteAsyn();
            Assert.True(UiTestHelper.PumpUntil(() => download.ModelState == CommonState.Completed));
            // Returns the local music record found by ResourceID, not the entity built above. Its
            // Size is what the push test compares.
            return LocalMusicManagerModel.Instance.Find(item => item.ResourceID == id);
        }

        /// <summary>
        /// Once the form has fetched its captchas, the code of the one it shows.
        /// </summary>
        private static string Captcha(Form form, int fetches)
        {
            string file = Path.Combine(DigitalContentWS.DataFolder, "captcha.txt");
            // Waits until captcha.txt holds at least the given number of lines and the form has an
            // ImgVerifyID.
            Assert.True(UiTestHelper.PumpUntil(() => File.Exists(file) && File.ReadAllLines(file).Length >= fetches && !string.IsNullOrEmpty(UiTestHelper.Field<string>(form, "ImgVerifyID"))));
            // A condition that is always false makes this a fixed 300 ms pump.
            UiTestHelper.PumpUntil(() => false, 300);
            // The id is read again after the pause, so a captcha fetched during the pause is the
            // one matched.
            return CaptchaCode(UiTestHelper.Field<string>(form, "ImgVerifyID"));
        }

        private static string CaptchaCode(string id)
        {
            // Each line is "id code". The last line with a matching id wins: lines "a x" and "a y"
            // give "y". If no line matches, Last throws.
            return File.ReadAllLines(Path.Combine(DigitalContentWS.DataFolder, "captcha.txt")).Select(line => line.Split(' ')).Last(parts => parts[0] == id)[1];
        }

        /// <summary>
        /// The last SMS code the content service sent.
        /// </summary>
        private static string SmsCode()
        {
            // Takes the fourth space-separated field of the last line: a line "p q r s" gives "s".
            return File.ReadAllLines(Path.Combine(DigitalContentWS.DataFolder, "sms.txt")).Last().Split(' ')[3];
        }

        /// <summary>
        /// The user's element of the market service's favourites.
        /// </summary>
        private static XElement Favourites()
        {
            string file = Path.Combine(MMZebraWS.DataFolder, "favourites.xml");
            try
            {
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    // With no user element, an empty one is returned. More than one makes
                    // SingleOrDefault throw, and that error is not caught below.
                    return XDocument.Load(stream).Root.Elements("user").SingleOrDefault() ?? new XElement("user");
                }
            }
            catch (Exception ex) when (ex is IOException || ex is System.Xml.XmlException)
            {
                // Not written yet, or being written.
                return new XElement("user");
            }
        }

        /// <summary>
        /// Answers the next message box with OK; the function gives its text once it was shown.
        /// </summary>
        private static Func<string> AnswerMessage()
        {
            // Stays null until the box is shown, which is why callers pump until the function
            // returns non-null.
            string text = null;
            UiTestHelper.WhenOpen<MMMsgBox>(box =>
            {
                text = UiTestHelper.Field<Label>(box, "lblInfo").Text;
                UiTestHelper.Click(UiTestHelper.Field<Control>(box, "btnOK"));
            });
            return () => text;
        }

        private static void ClickLink(LinkLabel link)
        {
            // OnLinkClicked is protected, so it is invoked by reflection with the first link,
            // raising LinkClicked as a user click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        [Fact]
        public void AnimeOnThePcIsAskedForWhenAPhoneIsConnected()
        {
            UiThread.Run(() =>
            {
                using (StoreBench bench = new StoreBench())
                {
                    // The factory builds a fresh entity on each call, with the same ids, for the
                    // PC download and for the phone model.
                    Func<AnimeEntity> anime = () => new AnimeEntity { ResourceID = "60001", FileName = "SeaPatrol", FilePath = StandInHttpServer.FileUrl("anime-sea.apk"), DownID = "d60001", DownTime = DateTime.Now };
                    IDownloadModel download = ZenvolixGlobalModel.Instance.DownloadManagerModel.CreateDownloadModel(anime());
                    download.ZalsatoExecuteAsyn();
                    Assert.True(UiTestHelper.PumpUntil(() => download.ModelState == CommonState.Completed));
                    bench.ConnectPhone();

                    DigitalAnimeModel model = bench.Phone.DigitalAnimeManagerModel.CreateModel(anime());
                    model.ZalsatoExecuteAsyn();
                    // The install web service's result is set asynchronously. Dredge is the answer
                    // expected for a user without membership.
                    Assert.True(UiTestHelper.PumpUntil(() => model.DigitalInstallWSModel.Result != null));
                    Assert.Equal((int)InstallResultCode.Dredge, model.DigitalInstallWSModel.Result.Code);
                }
            });
        }
    }
}
