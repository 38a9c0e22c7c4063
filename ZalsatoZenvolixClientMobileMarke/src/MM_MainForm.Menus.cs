/*
 * Handles the main window's menu and navigation buttons: the settings and connection pop-up menus,
 * a password-change dialog fed with province and city lists, and the buttons that switch the
 * central page panel. Online web pages open in an embedded browser at a URL that appends the user
 * id, a timestamp from GetvalidateTime and an MD5 of the three concatenated. While one browser is
 * navigated, the other is pointed at about:blank, and IsClickDefault records whether the default
 * page is the one showing. Offline, each button falls back to an offline page, to OfflineSet or to
 * the offline message dialog, depending on ExportPackageManageModel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.Window.MMForms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using Zalsato.Zenvolix.Client.Window;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl;
using System.Threading;
using Zalsato.Zenvolix.Client.Window.ControlBase;
using Zalsato.Zenvolix.Client.Window.MMNewUIControl.Pages;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;
namespace Zalsato.Zenvolix.Client.MobileMarketNewUI
{
    public partial class MM_MainForm : MainFormBase, ITaskShowMessageView
    {
        #region 重连逻辑
        /// <summary>
        /// 重连
        /// </summary>
        private void innerReConnect()
        {
            //断开
            MMApplicationModel.Instance.ZenvolixGlobalModel.DeviceInfoMonitorModel.DisConnect();
            // Both monitors are disconnected, but the reconnect below is issued only on
            // DeviceInfoMonitorModel.
            MMApplicationModel.Instance.ZenvolixGlobalModel.WifiDeviceInfoMonitorModel.DisConnect();
            // Blocks the calling thread for one second between the disconnect and the reconnect;
            // on the UI thread the window stops responding for that time.
            Thread.Sleep(1000);
            //重连
            MMApplicationModel.Instance.ZenvolixGlobalModel.DeviceInfoMonitorModel.ReConnect();
        }
        #endregion
        private void btnSet_Click(object sender, EventArgs e)
        {
            // The X offset centres the menu under the button: with a menu 120 wide and a button 40
            // wide, -60 + 20 = -40, so the menu starts 40 px left of the button's left edge.
            cmenuSetting.Show(btnSet, -cmenuSetting.Width / 2 + btnSet.Width / 2, btnSet.Bottom);
        }
        #region 显示修改密码界面
        private void ShowUpdatePwd()
        {
            // The lists for the dialog come from the area cache, so a missing cache ends the
            // method before the form is hidden.
            if (AreaCacheModel.Instance == null || AreaCacheModel.Instance.AllArea == null)
            {
                MMMsg.Show("区域资源获取失败");
                return;
            }
            MMLoginModel loginModel = MMApplicationModel.Instance.ZenvolixGlobalModel.LoginModel as MMLoginModel;
            if (loginModel == null)
            {
                MMMsg.Show("获取不到登录信息");
                return;
            }
            string username = MMApplicationModel.Instance.ZenvolixGlobalModel.LoginModel.UserName;
            // The main form stays hidden while the modal dialog is open and is shown and activated
            // again after the try/catch, whether or not the dialog raised an exception.
            this.Hide();
            try
            {
                // This entry always sits at index 0 of the province list and stands for a
                // nationwide account. Its Code "0000" is also the SuperiorCode used below to
                // select the top-level provinces.
                ProvinceCityCodeEntity ON_ALLPROV = new ProvinceCityCodeEntity()
                {
                    Code = "0000",
                    Name = "全国用户"
                };
                // This entry sits at index 0 of the city list and stands for a province-level
                // account. It has no Code, and the lookups below exclude it by Name.
                ProvinceCityCodeEntity ON_ALLCITY = new ProvinceCityCodeEntity()
                {
                    Name = "省级用户"
                };

                List<ProvinceCityCodeEntity> prov = new List<ProvinceCityCodeEntity>() { ON_ALLPROV };
                List<ProvinceCityCodeEntity> city = new List<ProvinceCityCodeEntity>() { ON_ALLCITY };

                //用户账号的省市信息
                ProvinceCityCodeEntity UserProvince = loginModel.Province;
                ProvinceCityCodeEntity UserCity = loginModel.City;
                //省市Index初始值
                int PageProvIndex = 0;
                int PageCityIndex = 0;

                var provitems = AreaCacheModel.Instance.AllArea
                    .FindAll(aritem => aritem.SuperiorCode == "0000");

                //组装数据
                if (provitems != null && provitems.Count > 0)
                {
                    foreach (var newitem in provitems)
                    {
                        // Skips provinces whose Code is already present, so a repeated code in the
                        // cache, or one equal to the sentinel's "0000", is added only once.
                        if (!prov.Exists(a => a.Code.Equals(newitem.Code)))
                        {
                            prov.Add(newitem);
                        }
                    }
                    if (UserProvince != null)
                    {
                        //为非全国用户，设置PageProvIndex为对应的序列号
                        if (!"全国用户".Equals(UserProvince.Name))
                        {
                            // The Name check comes first, so the sentinel, whose Id is never set,
                            // is never compared. Example: prov = [sentinel, Id 5, Id 7] and a user
                            // province with Id 7 gives index 2. FindIndex returns -1 when no entry
                            // matches, and that -1 is passed on to UpdatePassword.
                            PageProvIndex = prov.FindIndex(a => !"全国用户".Equals(a.Name) && a.Id.Equals(UserProvince.Id));
                        }
                        // Cities are collected only for the account's own province and are
                        // appended without de-duplication. Without a UserProvince the city list
                        // holds only the sentinel.
                        var citys = AreaCacheModel.Instance.AllArea
                    .FindAll(cityitem => cityitem.SuperiorCode == UserProvince.Code);
                        if (citys != null && citys.Count > 0)
                        {
                            foreach (var c in citys)
                            {
                                city.Add(c);
                            }
                        }
                        //为非省级用户，设置PageCityIndex为对应的序列号
                        if (UserCity != null && !"省级用户".Equals(UserCity.Name))
                        {
                            // Works the same way as the province index: the sentinel is excluded
                            // by name, and -1 is passed through when the user's city is not under
                            // the province.
                            PageCityIndex = city.FindIndex(a => !"省级用户".Equals(a.Name) && a.Id.Equals(UserCity.Id));
                        }
                    }
                }
                // The dialog receives the two lists, the indices to preselect, and the login user
                // name.
                UpdatePassword frm = new UpdatePassword(prov, city,
                    PageProvIndex, PageCityIndex, username);
                frm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MMMsg.Show(string.Format("请求资源错误,{0}", ex.Message));
            }
            this.Show();
            this.Activate();
        }
        #endregion
        private void toolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
            {
                // A single handler serves all items and chooses the action by the displayed Text.
                // Changing an item's caption without changing its case label makes that item do
                // nothing.
                switch (item.Text)
                {
                    case "设置":
                        MM_SettingForm frmsetting = new MM_SettingForm();
                        frmsetting.ShowDialog(this);
                        break;
                    case "修改密码":
                        ShowUpdatePwd();
                        break;
                    case "切换账号":
                        // IsReStart is set before Close so the code handling the closing main form
                        // can see that an account switch was requested.
                        MMApplicationModel.Instance.IsReStart = true;
                        //当前是否有自动登录成功过
                        if (MMApplicationModel.Instance != null && MMApplicationModel.Instance.AutoLoginModel != null)
                        {
                            // Clears the stored auto-login permission, so the next start does not
                            // log in again automatically with the current account.
                            MMApplicationModel.Instance.AutoLoginModel.SaveAllowAutoLoginValue(false);
                        }
                        this.Close();
                        break;
                    case "检查更新":
                        UpgradeConfigEntity upgradeConfigEntity = UpgradeModel.Instance.UpgradeConfigEntity;
                        MM_UpgradeForm upgradeForm = new MM_UpgradeForm(upgradeConfigEntity);
                        // The handler must be attached before ShowDialog, because UpgradeNow can
                        // only fire while the dialog is open.
                        upgradeForm.UpgradeNow += new EventHandler(UpgradeForm_UpgradeNow);
                        upgradeForm.ShowDialog(this);
                        // Upgrade now: the main form closes once the dialog's loop has ended.
                        if (MMApplicationModel.Instance.IsUpgrade) this.Close();
                        break;
                    case "版本新特性":
                        UpgradeItemForm upgradeItem = new UpgradeItemForm();
                        upgradeItem.ShowDialog(this);
                        break;
                    case "后台管理系统":
                        // The URL is passed to Process.Start, which opens it with the system's
                        // default handler. Any exception from that call is reported as a
                        // missing-browser message.
                        string ManagementUrl = MMApplicationModel.Instance.ConfigData.ManagementUrl;
                        try
                        {
                            System.Diagnostics.Process.Start(ManagementUrl);
                        }
                        catch (Exception)
                        {
                            MMMsg.Show("操作系统缺少IE组件，无法打开后台管理系统");
                        }
                        break;
                    case "异常上报":
                        // Exception reporting is only offered online. Offline shows a notice, and
                        // a null Instance does nothing.
                        if (MMApplicationModel.Instance != null && !MMApplicationModel.Instance.IsOffline)
                        {
                            MM_ExceptionForm exceptions = new MM_ExceptionForm();
                            exceptions.ShowDialog(this);
                        }
                        else
                        {
                            if (MMApplicationModel.Instance != null && MMApplicationModel.Instance.IsOffline)
                            {
                                MMMsg.Show("离线状态无法异常上报");
                            }
                        }
                        break;
                }
            }
        }
        private void btnMobileConn_Click(object sender, EventArgs e)
        {
            // The coordinates are relative to the form: the menu opens 2 px below the button's
            // bottom edge and is aligned with its left edge.
            this.cmenuConn.Show(this, btnMobileConn.Left, btnMobileConn.Top + btnMobileConn.Height + 2);
        }
        private void lblUserName_Click(object sender, EventArgs e)
        {

        }
        private void lblUserName_MouseEnter(object sender, EventArgs e)
        {
            // If the login model is not an MMLoginModel, hovering shows nothing. Otherwise the
            // role, province and city come from UserInfoChannelEntity.
            MMLoginModel model = MMApplicationModel.Instance.ZenvolixGlobalModel.LoginModel as MMLoginModel;
            if (model == null)
            {
                return;
            }
            ShowUserInfo(model.UserName, model.UserInfoChannelEntity.RoleName, model.UserInfoChannelEntity.ProvinceName, model.UserInfoChannelEntity.CityName);
        }
        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (MMApplicationModel.Instance.IsOffline == false)
            {
                if (!string.IsNullOrEmpty(MMApplicationModel.Instance.ConfigData.IndexUrl))
                {
                    // Key = MD5(userId + validatime + InnerUrlKey) as one concatenated string, so
                    // a user "42" at time "T" gets MD5("42T" + InnerUrlKey). The configured URL is
                    // followed directly by "&userId=", so it must already contain a query string.
                    string validatime = MMApplicationModel.Instance.GetvalidateTime();
                    string key = CommonUtility.MD5Encoding(ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id + validatime + MMApplicationModel.Instance.InnerUrlKey);
                    string navUrl = "";
                    navUrl = MMApplicationModel.Instance.ConfigData.IndexUrl + "&userId={0}&Timestamp={1}&Key={2}";
                    navUrl = string.Format(navUrl, ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validatime, key);
                    pageDefault1.WebBrowser.Navigate(navUrl);
                    // The shared browser is blanked so the page that had been loaded there does
                    // not remain loaded while the default page is shown.
                    this.webBrowser1.Navigate("about:blank");
                }
            }
            // The default page is shown even when offline or when IndexUrl is empty; in those
            // cases it is shown without a new navigation.
            IsClickDefault = true;
            this.panelPagesMain.Show(pageDefault1);
        }

        private void btnMobileManager_Click(object sender, EventArgs e)
        {
            IsClickDefault = false;
            this.panelPagesMain.Show(pageMobileManager1);
            // The page is switched first, and the PV request of type TM then runs asynchronously
            // so the click does not wait for it.
            MMPVModel mmpv = new MMPVModel(MMPVType.TM);
            mmpv.ZalsatoExecuteAsyn();
        }

        private void btnRwManage_Click(object sender, EventArgs e)
        {
            // TaskManagerIsShow makes Show(this) run only on the first click. Later clicks only
            // restore the window state, which brings a minimized task manager back.
            if (!TaskManagerIsShow)
            {
                TaskManagerIsShow = true;
                this.MMTaskManagerForm.Show(this);
            }
            this.MMTaskManagerForm.WindowState = FormWindowState.Normal;

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 省份地市
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnProvincesPrefecture_Click(object sender, EventArgs e)
        {
            // Offline, the page is available only if the exported package contains this function.
            // Otherwise the offline dialog is shown and the method returns before ClickEvent, so
            // the button is not left selected.
            if (MMApplicationModel.Instance.IsOffline)
            {
                if (ExportPackageManageModel.Instance.GetFuncExist((int)OffFuncEnum.ProvincesPrefecture))
                {
                    panelPagesMain.Show(this.offPackagePage1);
                    offPackagePage1.SetDefault();
                }
                else
                {
                    OfflineInfo(sender);
                    return;
                }
            }
            else
            {
                string validatime = MMApplicationModel.Instance.GetvalidateTime();
                string key = CommonUtility.MD5Encoding(ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id
                    + validatime + MMApplicationModel.Instance.InnerUrlKey);

                string navUrl = "";
                // Without a configured ProvinceCityUrl, the default address is built from
                // ServiceBaseUrl, which must end with a slash because "MM/..." is appended
                // directly. A configured URL gets the parameters appended after '&'.
                if (string.IsNullOrEmpty(MMApplicationModel.Instance.ConfigData.ProvinceCityUrl))
                {
                    navUrl = "{0}MM/Package1.aspx?userId={1}&Timestamp={2}&Key={3}";
                    navUrl = string.Format(navUrl, ZenvolixGlobalModel.Instance.ConfigData.ServiceBaseUrl
                    , ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validatime, key);
                }
                else
                {
                    navUrl = MMApplicationModel.Instance.ConfigData.ProvinceCityUrl + "&userId={0}&Timestamp={1}&Key={2}";
                    navUrl = string.Format(navUrl, ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validatime, key);
                }
                // Navigates the shared browser, blanks the default page's browser, and marks the
                // default page as not showing before displaying the shared browser.
                this.webBrowser1.Navigate(navUrl);
                pageDefault1.WebBrowser.Navigate("about:blank");
                IsClickDefault = false;
                this.panelPagesMain.Show(webBrowser1);
            }
            // Reached both online and offline when the package has this function, so the button
            // takes its clicked appearance in both cases.
            btnProvincesPrefecture.ClickEvent();
        }

        //热门包
        private void btnHot_Click(object sender, EventArgs e)
        {
            if (MMApplicationModel.Instance.IsOffline)
            {
                // Works the same way as the province button: a missing HotPackage function shows
                // the offline dialog and returns early.
                if (ExportPackageManageModel.Instance.GetFuncExist((int)OffFuncEnum.HotPackage))
                {
                    panelPagesMain.Show(this.offPackagePage2);
                    offPackagePage2.SetDefault();
                }
                else
                {
                    OfflineInfo(sender);
                    return;
                }
            }
            else
            {
                string validatime = MMApplicationModel.Instance.GetvalidateTime();
                string key = CommonUtility.MD5Encoding(ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id
                    + validatime + MMApplicationModel.Instance.InnerUrlKey);

                string navUrl = "";

                // The fallback builds the address from ServiceBaseUrl the same way as the province
                // page, pointing to HotPackage.aspx.
                if (string.IsNullOrEmpty(MMApplicationModel.Instance.ConfigData.HotPackageUrl))
                {
                    navUrl = "{0}MM/HotPackage.aspx?userId={1}&Timestamp={2}&Key={3}";
                    navUrl = string.Format(navUrl, ZenvolixGlobalModel.Instance.ConfigData.ServiceBaseUrl
                    , ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validatime, key);
                }
                else
                {
                    navUrl = MMApplicationModel.Instance.ConfigData.HotPackageUrl + "&userId={0}&Timestamp={1}&Key={2}";
                    navUrl = string.Format(navUrl, ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validatime, key);
                }
                this.webBrowser1.Navigate(navUrl);
                pageDefault1.WebBrowser.Navigate("about:blank");
                IsClickDefault = false;
                this.panelPagesMain.Show(webBrowser1);
            }
            // Skipped on the early return above, so an unavailable offline function leaves the
            // button unselected.
            btnHot.ClickEvent();

        }

        private void OfflineInfo(object sender)
        {
            // The dialog is modal, so the button is reset only after the user has closed it.
            MMMsgBox_Offline msg = new MMMsgBox_Offline();
            msg.ShowDialog(this);
            // Only buttons derived from ButtonBase are reset to their normal look; any other
            // sender is left unchanged.
            Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase button = sender as Zalsato.Zenvolix.Client.Window.ControlBase.ButtonBase;
            if (button == null) { return; }
            button.SetNormal();
        }
        /// <summary>
        /// 离线下显示默认导航
        /// </summary>
        private void OfflineLogin()
        {
            // Picks the first offline page the exported package supports, in this order:
            // provinces, then hot packages, otherwise the recent-import page reached through
            // OnClickGoTo.
            if (MMApplicationModel.Instance.IsOffline)
            {
                bool provexist = ExportPackageManageModel.Instance.GetFuncExist((int)OffFuncEnum.ProvincesPrefecture);
                bool hotexist = ExportPackageManageModel.Instance.GetFuncExist((int)OffFuncEnum.HotPackage);
                if (provexist)
                {
                    MainFormPageClickGoto.Instance.OnClickMainMenu(new CommonEventArgs<MainFormPageClickGoto.MainMenuEnum>(MainFormPageClickGoto.MainMenuEnum.ProvincesPrefecture));
                }
                else if (hotexist)
                {
                    MainFormPageClickGoto.Instance.OnClickMainMenu(new CommonEventArgs<MainFormPageClickGoto.MainMenuEnum>(MainFormPageClickGoto.MainMenuEnum.Hot));
                }
                else
                {
                    MainFormPageClickGoto.Instance.OnClickGoTo(new CommonEventArgs<string>("最近导入"));
                }
            }
        }
        /// <summary>
        /// 应用中心
        /// </summary>
        private void btnAppCenter_Click(object sender, EventArgs e)
        {
            // Offline goes straight to the offline panel for this page, without the signed URL.
            if (MMApplicationModel.Instance.IsOffline)
            {
                OfflineSet(OfflinePanel.PageEnum.AppCenter);
                return;
            }
            // Online with no configured URL, the click does nothing at all: the visible page and
            // IsClickDefault are left unchanged.
            if (string.IsNullOrEmpty(MMApplicationModel.Instance.ConfigData.ResourceSoftwareUrl))
            {
                return;
            }
            string validatime = MMApplicationModel.Instance.GetvalidateTime();
            string key = CommonUtility.MD5Encoding(ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id
                + validatime + MMApplicationModel.Instance.InnerUrlKey);

            string navUrl = "";
            // Uses the same signed parameters as the other online pages: userId, the timestamp and
            // the MD5 key are appended after '&'.
            navUrl = MMApplicationModel.Instance.ConfigData.ResourceSoftwareUrl + "&userId={0}&Timestamp={1}&Key={2}";
            navUrl = string.Format(navUrl
            , ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validatime, key);
            this.webBrowser1.Navigate(navUrl);
            pageDefault1.WebBrowser.Navigate("about:blank");
            IsClickDefault = false;
            this.panelPagesMain.Show(webBrowser1);
        }

        /// <summary>
        /// 音乐资源
        /// </summary>
        private void btnMusic_Click(object sender, EventArgs e)
        {
            if (MMApplicationModel.Instance.IsOffline)
            {
                // Offline goes to the music page of the offline panel.
                OfflineSet(OfflinePanel.PageEnum.Music);
                return;
            }
            // An empty MusicUrl leaves the current page in place, as the app centre button does.
            if (string.IsNullOrEmpty(MMApplicationModel.Instance.ConfigData.MusicUrl))
            {
                return;
            }
            string validatime = MMApplicationModel.Instance.GetvalidateTime();
            string key = CommonUtility.MD5Encoding(ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id
                + validatime + MMApplicationModel.Instance.InnerUrlKey);

            string navUrl = "";
            navUrl = MMApplicationModel.Instance.ConfigData.MusicUrl + "&userId={0}&Timestamp={1}&Key={2}";
            navUrl = string.Format(navUrl, ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validatime, key);
            // The shared browser takes the new page, and the default page's browser is blanked.
            this.webBrowser1.Navigate(navUrl);
            pageDefault1.WebBrowser.Navigate("about:blank");
            IsClickDefault = false;
            this.panelPagesMain.Show(webBrowser1);
        }

        /// <summary>
        /// 阅读资源
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            if (MMApplicationModel.Instance.IsOffline)
            {
                // Offline goes to the reading page of the offline panel.
                OfflineSet(OfflinePanel.PageEnum.Read);
                return;
            }
            // An empty ReadUrl leaves the current page in place.
            if (string.IsNullOrEmpty(MMApplicationModel.Instance.ConfigData.ReadUrl))
            {
                return;
            }
            string validatime = MMApplicationModel.Instance.GetvalidateTime();
            string key = CommonUtility.MD5Encoding(ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id
                + validatime + MMApplicationModel.Instance.InnerUrlKey);

            string navUrl = "";
            navUrl = MMApplicationModel.Instance.ConfigData.ReadUrl + "&userId={0}&Timestamp={1}&Key={2}";
            navUrl = string.Format(navUrl
            , ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id, validatime, key);
            // Follows the same switch as the other online pages: the shared browser is navigated,
            // the default browser is blanked and IsClickDefault is cleared.
            this.webBrowser1.Navigate(navUrl);
            pageDefault1.WebBrowser.Navigate("about:blank");
            IsClickDefault = false;
            this.panelPagesMain.Show(webBrowser1);
        }

    }
}
