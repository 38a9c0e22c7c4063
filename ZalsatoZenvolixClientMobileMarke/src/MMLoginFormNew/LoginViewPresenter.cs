/*
 * Drives the login view: it builds the login settings and the cached-user list, waits for the area
 * cache to supply provinces, and then answers commands raised by the view. InitData runs from
 * OnStructureInit and blocks until the area-cache completion handler has filled ProvinceCodeList
 * and signalled InitDataEvent. OnInitViewComplete then pushes the settings, provinces and the
 * chosen user to the view. View commands reach a single handler, wired in OnViewChanged, that
 * dispatches on the command type. Login progress and results return through events that are hooked
 * each time LoginModel is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using System.Threading;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI.MMLoginFormNew
{
    /// <summary>
    /// MM5页面处理
    /// </summary>
    public class LoginViewPresenter : ViewPresenterBase<ILoginView>
    {
        #region Paper事件处理
        #region 参数及属性

        /// <summary>
        /// MM4登录对象
        /// </summary>
        private ILoginModel _LoginModel;

        /// <summary>
        /// 自动登录对象
        /// </summary>
        private IAutoLoginModel _AutoLoginModel;

        /// <summary>
        /// 用户登录相关对象
        /// </summary>
        protected LoginUIEntity UIEntity { get; set; }

        /// <summary>
        /// 全国用户对象
        /// </summary>
        private ProvinceCityCodeEntity EmptyProvince { get; set; }

        /// <summary>
        /// 省级用户对象
        /// </summary>
        private ProvinceCityCodeEntity EmptyCity { get; set; }

        /// <summary>
        /// Province choices for the view. Index 0 is always EmptyProvince, followed by the areas
        /// whose SuperiorCode is "0000", filled in by the area-cache completion handler. A count
        /// above 1 is how other methods tell that real provinces were loaded.
        /// </summary>
        private List<ProvinceCityCodeEntity> ProvinceCodeList { get; set; }

        /// <summary>
        /// 初始化数据事件
        /// </summary>
        private AutoResetEvent InitDataEvent { get; set; }

        /// <summary>
        /// UI配置对象
        /// </summary>
        private LoginUIConfigEntity UIConfigEntity { get; set; }

        public LoginViewPresenter()
            : base()
        { }

        public LoginViewPresenter(ILoginView view)
            : base(view)
        { }

        public ILoginModel LoginModel
        {
            get { return _LoginModel; }
            // The setter calls BindLoginModelEvent before storing the new value, while _LoginModel
            // still holds the old model. This unhooks the old model's events and hooks the new
            // one's, so only the current model reports progress and results here. Assigning null,
            // as OnDispose does, only unhooks.
            set 
            {
                BindLoginModelEvent(value, _LoginModel);
                _LoginModel = value;
            }
        }

        /// <summary>
        /// 自动登录对象
        /// </summary>
        public IAutoLoginModel AutoLoginModel
        {
            get { return _AutoLoginModel; }
            // Unlike LoginModel, no events are wired here, so this presenter does not observe
            // auto-login completion.
            set
            {
                _AutoLoginModel = value;
            }
        }

        #endregion

        #region 方法

        #region 初始化数据相关方法及事件
        /// <summary>
        /// 获取及设置基础数据以及加载对象初始化
        /// </summary>
        private void InitData()
        {
            // Each initialisation starts in online mode. The checkbox state comes from
            // ZenvolixGlobalModel.IsOffline below, not from this flag.
            MMApplicationModel.Instance.IsOffline = false;

            #region UI配置数据
            // Download speed-up starts switched on for every initialisation. The save-password and
            // offline switches are copied from the global configuration and state.
            UIConfigEntity = new LoginUIConfigEntity();
            UIConfigEntity.IsDownSpeedUp = true;
            UIConfigEntity.IsSavePwd = ZenvolixGlobalModel.Instance.ConfigData.UserLoginInfo.IsSave;
            UIConfigEntity.IsOffline = ZenvolixGlobalModel.Instance.IsOffline;
            UIConfigEntity.VersionInfo = MMApplicationModel.Instance.ZenvolixGlobalModel.Globalization.GetString("Main_Version", MMApplicationModel.Instance.ZenvolixGlobalModel.DisplayCurrentVersion);
            #endregion

            #region UI数据
            UIEntity = new LoginUIEntity();

            // EmptyProvince's code "0000" equals the SuperiorCode that marks top-level areas.
            // EmptyCity has no Code and is recognised only by its name or by reference.
            EmptyProvince = new ProvinceCityCodeEntity() { Code = "0000", Name = "全国用户" };
            EmptyCity = new ProvinceCityCodeEntity() { Name = "省级用户" };

            // UIEntity must already exist here, because RefreshUsercach dereferences it to build
            // the user list.
            RefreshUsercach();    
            
            // Until areas load, only the placeholder is listed, so the count stays at 1 and
            // OnInitViewComplete skips the province and user setup.
            ProvinceCodeList = new List<ProvinceCityCodeEntity>() { EmptyProvince };
            #endregion

            #region 登录相关
            // The property setter wires the login events. The "as" cast yields null when the
            // global model does not implement ILoginModel, and then no events are bound.
            LoginModel = ZenvolixGlobalModel.Instance.LoginModel as ILoginModel; 

            AutoLoginModel = MMApplicationModel.Instance.AutoLoginModel as IAutoLoginModel;
            if (AutoLoginModel != null)
            {
                UIConfigEntity.IsAutoLogin = AutoLoginModel.IsAutoLogin;
            }
            // The completion handler is subscribed before the asynchronous load starts, so an
            // early completion still reaches it. WaitOne blocks this thread until the handler
            // calls Set, which it does on success, on an empty result and on failure alike, so
            // InitData returns only once ProvinceCodeList is settled.
            InitDataEvent = new AutoResetEvent(false);
            AreaCacheModel.Instance.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<bool>>(Instance_ZalsatoExecuteAsynCompleted);
            AreaCacheModel.Instance.ZalsatoExecuteAsyn();
            InitDataEvent.WaitOne();
            #endregion
        }

        /// <summary>
        /// 刷新界面用户缓存
        /// </summary>
        private void RefreshUsercach()
        {
            // Rebuilds UserList in place from the user cache. Each entry is wrapped with IsSavePwd
            // forced to false when its stored password is null or empty, and otherwise copied from
            // the entry. For example, an entry with password "" and IsSavePwd true produces a
            // wrapper whose IsSavePwd is false. When the cache is null, the list is left empty.
            if (UIEntity.UserList == null)
            {
                UIEntity.UserList = new List<UserUIEntity>();
            }
            UIEntity.UserList.Clear();
            if (UserCacheModel.Instance.UserCacheEntities != null)
            {
                foreach (UserCacheEntity item in UserCacheModel.Instance.UserCacheEntities)
                {
                    bool IsSavePwd = true;
                    if (string.IsNullOrEmpty(item.Password))
                    {
                        IsSavePwd = false;
                    }
                    else
                    {
                        IsSavePwd = item.IsSavePwd;
                    }
                    UserUIEntity uiitem = new UserUIEntity() { Useritem = item, IsSavePwd = IsSavePwd };
                    UIEntity.UserList.Add(uiitem);
                }
                // After this sort the newest login is at index 0, which is what GetCurrentUser
                // takes as the online default.
                UIEntity.UserList.Sort(ComparisonLastLoginTime);
            }
        }

        /// <summary>
        /// 设置当前用户的地区数据
        /// </summary>
        /// <param name="useritem"></param>
        private void SetuserAreaData(UserUIEntity useritem)
        {
            // Selects the given user's province in the province list and then reloads the cities
            // for it. A null user, or a user with no province, falls back to the placeholder at
            // index 0.
            ProvinceCityCodeEntity Pitem = EmptyProvince;

            if (useritem != null)
                Pitem = useritem.Useritem.Province;
            if (Pitem == null) Pitem = EmptyProvince;

            int index = 0;

            // Only a real province is searched for, matching Id or Name and skipping the
            // placeholder. FindIndex returns -1 when nothing matches.
            if (!"全国用户".Equals(Pitem.Name) && !EmptyProvince.Code.Equals(Pitem.Code))
            {
                index = ProvinceCodeList.FindIndex(a => !a.Equals(EmptyProvince) && (a.Id.Equals(Pitem.Id) || a.Name.Equals(Pitem.Name)));
            }
            if (View != null)
            {
                View.SetProvinceData(ProvinceCodeList, index);
                // The user's own province object is passed on, not the list entry, so cities are
                // looked up by that object's Code.
                selectedProvince(Pitem);
            }
        }

        /// <summary>
        /// For the placeholder province, or a province with no Code, the city choice is cleared
        /// with (null, -1). Otherwise the city list is EmptyCity followed by every area whose
        /// SuperiorCode equals the province's Code.
        /// </summary>
        private void selectedProvince(ProvinceCityCodeEntity Provinceitem)
        {
            if (Provinceitem == null)
                return;
            if (string.IsNullOrEmpty(Provinceitem.Code) || Provinceitem.Code.Equals(EmptyProvince.Code))
            {
                if (View != null)
                {
                    View.SetCityData(null, -1);
                }
            }
            else
            {
                // Children are read from the full area cache on every call, so the city list
                // reflects whatever AreaCacheModel holds at that moment.
                var result = from item in AreaCacheModel.Instance.AllArea where item.SuperiorCode == Provinceitem.Code select item;

                List<ProvinceCityCodeEntity> list = result.ToList();
                List<ProvinceCityCodeEntity> citylist = new List<ProvinceCityCodeEntity>() {EmptyCity};
                if (list != null && list.Count > 0)
                {
                    foreach (ProvinceCityCodeEntity item in list)
                    {
                        citylist.Add(item);
                    }
                }

                // The preselected city comes from the current user, not from the chosen province.
                // Example: a province with three child areas, where the user's city Id matches the
                // second child, gives a list of four entries and index 2.
                ProvinceCityCodeEntity currentcityitem = null;
                if (UIEntity.CurrentUser != null)
                {
                    currentcityitem = UIEntity.CurrentUser.Useritem.City;
                }
                if (currentcityitem == null)
                {
                    currentcityitem = EmptyCity;
                }

                int index = 0;
                if (!"省级用户".Equals(currentcityitem.Name))
                {
                    index = citylist.FindIndex(a => !a.Equals(EmptyCity) && a.Id.Equals(currentcityitem.Id));
                }
                // An unmatched city, which makes FindIndex return -1, falls back to the EmptyCity
                // placeholder at index 0.
                if (citylist != null && citylist.Count > 0 && index < 0)
                {
                    index = 0;
                }

                if (View != null)
                {
                    ILoginView thisview = View;
                    thisview.SetCityData(citylist, index);

                }
            }
        }

        /// <summary>
        /// 设置错误提示信息
        /// </summary>
        /// <param name="error">错误对象</param>
        private void SetError(Exception error)
        {
            // Any exception thrown while showing the message is swallowed, so the catch in the
            // command handler that calls this cannot raise a second error.
            try
            {
                if (View != null)
                {
                    View.ShowErrorMessage("调用出错了", error);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 按照时间降序排
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int ComparisonLastLoginTime(UserUIEntity x, UserUIEntity y)
        {
            // Negating CompareTo reverses the order, so a later LastLoginTime sorts first. A null
            // on either side counts as equal.
            if (x != null && y != null)
            {
                return (-1) * x.Useritem.LastLoginTime.CompareTo(y.Useritem.LastLoginTime);
            }
            return 0;
        }

        /// <summary>
        /// 获取当前用户数据
        /// </summary>
        /// <param name="IsOffline">是否是离线登录</param>
        /// <returns></returns>
        private UserCacheEntity GetCurrentUser(bool IsOffline,out List<UserCacheEntity> userlist)
        {
            // Picks the current user from UserList and returns every cached user through userlist.
            // Offline, it re-sorts newest first and takes the newest entry flagged IsOffline, or
            // the newest entry if none is flagged. Online, it takes entry 0. The pick is stored in
            // UIEntity.CurrentUser.
            userlist = new List<UserCacheEntity>();

            List< UserUIEntity > uilist = null;
            UserUIEntity uiitem = null;
            try
            {
                uilist = UIEntity.UserList;
                // An empty or null list returns here with an empty userlist, before the assignment
                // to UIEntity.CurrentUser below, so the previous current user stays in place.
                if (uilist == null || uilist.Count == 0)
                {
                    return null;
                }

                // The offline branch re-sorts because the list may have been reordered since
                // RefreshUsercach. The online branch relies on the existing order.
                if (IsOffline)
                {
                    uilist.Sort(ComparisonLastLoginTime);
                    #region 离线
                    uiitem = uilist.Find(a => a.Useritem.IsOffline);
                    if (uiitem == null)
                    {
                        uiitem = uilist[0];
                    }
                    #endregion
                }
                else
                {
                    if (uilist != null && uilist.Count > 0)
                    {
                        if (uiitem == null)
                        {
                            uiitem = uilist[0];
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // The cached entities are copied out in the same order as the UI list, so the view
            // shows them newest first when the list is sorted.
            if (uilist != null)
            {
                userlist =new  List<UserCacheEntity>();
                foreach (var item in uilist)
                {
                    userlist.Add(item.Useritem);
                }
            }

            UIEntity.CurrentUser = uiitem;

            if (uiitem == null)
            {
                return null;
            }
            return uiitem.Useritem;
        }

        /// <summary>
        /// Re-picks the current user using MMApplicationModel's offline flag and sends the user
        /// list and the pick to the view. When offline mode finds no user, both the province and
        /// city lists are cleared.
        /// </summary>
        private void ReSetUser()
        {
            if (View != null)
            {
                List<UserCacheEntity> userlist = null;
                // Calling GetCurrentUser also overwrites UIEntity.CurrentUser whenever the list is
                // non-empty.
                UserCacheEntity cacheitem = GetCurrentUser(MMApplicationModel.Instance.IsOffline, out userlist);
                View.SetUserInfo(userlist, cacheitem);

                if (cacheitem == null &&MMApplicationModel.Instance.IsOffline)
                {
                    View.SetCityData(null, -1);
                    View.SetProvinceData(null, -1);
                }
            }
        }

        private void AutoLogin()
        {
            if (UIEntity != null)
            {
                UserUIEntity  userCacheEntity = UIEntity.CurrentUser; 
            }
        }

        /// <summary>
        /// Checks the input, copies the credentials into the login models, applies the browser
        /// proxy and starts the asynchronous login. The result arrives later in
        /// newitem_ZalsatoExecuteAsynCompleted. The offline switch is read from ZenvolixGlobalModel
        /// here.
        /// </summary>
        private void login(string UserName,string pwd,ProvinceCityCodeEntity Provincecode, ProvinceCityCodeEntity citycode)
        {
            bool isOffline = ZenvolixGlobalModel.Instance.IsOffline; 

            // An empty user name is reported and stops the login before any model is changed.
            if (UserName == "")
            {
                if (View != null)
                {
                    View.LoginResult(LoginResultType.UserIsEmpty, ZenvolixGlobalModel.Instance.Globalization.GetString("Login_User_Null"));
                }
                return;
            }

            // A missing password is accepted offline and rejected online.
            if (string.IsNullOrEmpty(pwd) && !isOffline)
            {
                if (View != null)
                {
                    View.LoginResult(LoginResultType.PwdIsEmpty, ZenvolixGlobalModel.Instance.Globalization.GetString("Login_Pass_Null"));
                }
                return;
            }

            // Offline always counts as saving. For example, offline with save-password switched
            // off still gives isSavePwd true, so LoginModel.IsSave is true.
            bool isSavePwd = UIConfigEntity.IsSavePwd || isOffline;

            LoginModel.IsSave = (isOffline == true) ? true : isSavePwd;
            LoginModel.UserName = UserName;
            // LoginModel receives the trimmed password, or string.Empty. SetLoginData below
            // receives pwd as passed in.
            LoginModel.Password = string.IsNullOrEmpty(pwd) ? string.Empty : pwd.Trim();

            MMLoginModel mMLoginModel = ZenvolixGlobalModel.Instance.LoginModel as  MMLoginModel;
            if (mMLoginModel != null)
            {
                // The download speed-up switch is passed as the string "1" or "0".
                mMLoginModel.SetLoginData(UserName, pwd, Provincecode, citycode, isSavePwd, false, UIConfigEntity.IsDownSpeedUp ? "1" : "0");
            }


            if (MMApplicationModel.Instance.WebProxyModel.WebProxyType !=WebProxyType.None)
            {
                // The proxy is given as "server:port". For example, Server "proxyhost" and Port
                // 8080 give "proxyhost:8080". With no proxy type, the proxy is cleared with null.
                string strProxy = MMApplicationModel.Instance.WebProxyModel.Server + ":" + MMApplicationModel.Instance.WebProxyModel.Port;
                WebBrowserProxyModel.SetProxy(strProxy);
            }
            else
            {
                WebBrowserProxyModel.SetProxy(null);
            }

            if (View != null)
            {
                // BeginLogin is also raised by newitem_ChangeModelState when the model reports
                // Executing, so the view can receive it twice.
                View.BeginLogin();
            }

            // The login is started on the global model, the same object whose events are hooked
            // through the LoginModel property.
            ZenvolixGlobalModel.Instance.LoginModel.ZalsatoExecuteAsyn();
        }
        #endregion
        #endregion 

        #region 其他
        /// <summary>
        /// When auto login is enabled, the user is chosen with the offline rule: the newest entry
        /// flagged offline, or the newest entry overall. Auto login starts only if that user has
        /// both a name and a password. AutoLoginModel is dereferenced directly, so it must be set
        /// before this runs. UIEntity.CurrentUser is updated as a side effect.
        /// </summary>
        public override void PresenterInit()
        {
            if (AutoLoginModel.IsAutoLogin)
            {
                List<UserCacheEntity> userlist = null;
                UserCacheEntity currentUser = GetCurrentUser(true, out userlist);
                if (currentUser != null &&
                    !string.IsNullOrEmpty(currentUser.UserName) &&
                    !string.IsNullOrEmpty(currentUser.Password))
                {
                    AutoLoginModel.UserCache = currentUser;
                    AutoLoginModel.ZalsatoExecuteAsyn();
                }
            }
        }

        protected override void OnStructureInit()
        {
            // InitData blocks here until the area cache reports completion.
            InitData();
        }

        protected override void OnInitViewComplete()
        {
            if (View != null)
            {
                // The settings are always sent. Proxy display, provinces and the cached user are
                // set only once real provinces exist beyond the placeholder.
                View.SetInifConfig(UIConfigEntity);
                if (ProvinceCodeList != null && ProvinceCodeList.Count > 1)
                {
                    View.SetProxyShown(MMApplicationModel.Instance.WebProxyModel.WebProxyType);
                    View.SetProvinceData(ProvinceCodeList, 0);
                    ReSetUser();
                }
            }
        }

        /// <summary>
        /// Moves the single command subscription from the old view to the new one. Removal with a
        /// freshly created delegate works because delegates to the same method on the same instance
        /// compare equal.
        /// </summary>
        protected override void OnViewChanged(ILoginView newview, ILoginView oldview)
        {
            if (oldview != null)
            {
                oldview.LoginUICommandEvent -= new EventHandler<LoginUICommandArgs>(newview_LoginUICommandEvent);
            }

            if (newview != null)
            {
                newview.LoginUICommandEvent += new EventHandler<LoginUICommandArgs>(newview_LoginUICommandEvent);
            }
        }

        protected override void OnDispose()
        {
            // The wait handle is closed here, and the area completion is unhooked below, so a later
            // completion (the next login window's) no longer reaches this presenter.
            if (InitDataEvent != null)
            {
                InitDataEvent.Reset();
                InitDataEvent.Close();
                InitDataEvent = null;
            }
            AreaCacheModel.Instance.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<bool>>(Instance_ZalsatoExecuteAsynCompleted);

            // Assigning null through the property unhooks this presenter from the global login
            // model's events.
            if (LoginModel != null)
            {
                LoginModel = null;
            }
            AutoLoginModel = null;

            // The entities are disposed and then set to null. Several command branches check these
            // fields for null before using them.
            if (UIConfigEntity != null)
            {
                UIConfigEntity.Dispose();
                UIConfigEntity = null;
            }
            if (UIEntity != null)
            {
                UIEntity.Dispose();
                UIEntity = null;
            }
            ProvinceCodeList = null;
            EmptyProvince = null;
            EmptyCity = null;
        }
        #endregion

        #endregion

        #region 子类控件的事件处理
        #region 事件绑定
        /// <summary>
        /// The old model is unhooked before the new one is hooked. Passing the same model as both
        /// arguments therefore leaves exactly one subscription, never two.
        /// </summary>
        private void BindLoginModelEvent(ILoginModel newitem, ILoginModel olditem)
        {
            if (olditem != null)
            {
                olditem.ChangeModelState -= new EventHandler<CommonEventArgs<CommonState>>(newitem_ChangeModelState);
                olditem.ZalsatoExecuteAsynCompleted -= new EventHandler<CommonEventArgs<IUserEntity>>(newitem_ZalsatoExecuteAsynCompleted);
            }
            if (newitem != null)
            {
                newitem.ChangeModelState += new EventHandler<CommonEventArgs<CommonState>>(newitem_ChangeModelState);
                newitem.ZalsatoExecuteAsynCompleted += new EventHandler<CommonEventArgs<IUserEntity>>(newitem_ZalsatoExecuteAsynCompleted);
            }
        }
        #endregion

        /// <summary>
        /// 界面上控件触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newview_LoginUICommandEvent(object sender, LoginUICommandArgs e)
        {
            // The argument count is checked before the arguments are read. Boolean and entity
            // arguments use direct casts, so a wrong type throws InvalidCastException, which the
            // catch below hands to SetError.
            if (e != null)
            {
                try
                {
                    switch (e.UICommandType)
                    {
                        case LoginUICommandType.ChangeLoginMode:
                            // 切换登录模式
                            if (e.ArgsCount == 1)
                            {
                                bool isOffline = (bool)e.CommandArgs[0];
                                // The config entity and the global flag are both updated, because
                                // login reads ZenvolixGlobalModel while user selection reads
                                // MMApplicationModel.
                                if (UIConfigEntity != null)
                                {
                                    UIConfigEntity.IsOffline = isOffline;
                                }
                                MMApplicationModel.Instance.IsOffline = isOffline;

                                #region 改变登录地区
                                // Returning to online mode resets the province selection to index
                                // 0, the placeholder.
                                if (!isOffline)
                                {
                                    View.SetProvinceData(ProvinceCodeList, 0);
                                }
                                #endregion

                                #region 设置记住密码
                                if (View != null)
                                {
                                    // Offline turns the save-password switch off in the view.
                                    // Online restores the current user's own save flag.
                                    if (isOffline)
                                    {
                                        View.SetSavePwdType(false);
                                        View.SetLoginType(isOffline);
                                    }
                                    else
                                    {
                                        View.SetLoginType(isOffline);
                                        if (UIEntity != null && UIEntity.CurrentUser != null)
                                        {
                                            View.SetSavePwdType(UIEntity.CurrentUser.IsSavePwd);
                                        }
                                    }
                                }
                                #endregion

                                // ReSetUser reads the MMApplicationModel flag just set above, so
                                // the user pick follows the new mode.
                                ReSetUser();
                            }
                            break;
                        case LoginUICommandType.ChangeSavePassWord:
                            // 改变记住密码时间
                            if (e.ArgsCount > 0)
                            {
                                bool IsSavePwd = (bool)e.CommandArgs[0];
                                if (UIConfigEntity != null)
                                {
                                    UIConfigEntity.IsSavePwd = IsSavePwd;
                                }
                                // The per-user save flag changes only in online mode. Offline,
                                // only the configuration switch is updated.
                                if (!UIConfigEntity.IsOffline && UIEntity != null && UIEntity.CurrentUser != null)
                                {
                                    UIEntity.CurrentUser.IsSavePwd = IsSavePwd;
                                }
                            }
                            break;
                        case LoginUICommandType.ChangeAutoLogin:
                            if (e.ArgsCount > 0)
                            {
                                bool IsAutoLogin = (bool)e.CommandArgs[0];
                                if (UIConfigEntity != null)
                                {
                                    UIConfigEntity.IsAutoLogin = IsAutoLogin;
                                }
                                if (AutoLoginModel != null)
                                {
                                    // The switch is kept in two places: the configuration that is
                                    // shown and the model that PresenterInit checks.
                                    AutoLoginModel.IsAutoLogin = IsAutoLogin;
                                }
                            }
                            break;
                        case LoginUICommandType.ChangeDownSpeedUp:
                            // 改变下载加速
                            if (e.ArgsCount > 0)
                            {
                                bool DownSpeedUp = (bool)e.CommandArgs[0];
                                if (UIConfigEntity != null)
                                {
                                   UIConfigEntity.IsDownSpeedUp = DownSpeedUp;
                                }
                            }
                            break;
                        case LoginUICommandType.Login:
                            // 用户登录
                            if (e.ArgsCount > 3)
                            {
                                string UserName = (string)e.CommandArgs[0];
                                string pwd = (string)e.CommandArgs[1];
                                ProvinceCityCodeEntity Provincecode = (ProvinceCityCodeEntity)e.CommandArgs[2];
                                ProvinceCityCodeEntity Ciytcode = (ProvinceCityCodeEntity)e.CommandArgs[3];
                                login(UserName, pwd, Provincecode, Ciytcode);
                            }
                            break;
                        case LoginUICommandType.SelectProvinceCode:
                            // 改变省选择
                            if (e.ArgsCount > 0)
                            {
                                ProvinceCityCodeEntity Provinceitem = e.CommandArgs[0] as ProvinceCityCodeEntity;
                                selectedProvince(Provinceitem);
                            }
                            break;
                        case LoginUICommandType.SelectUser:
                            // 选择用户
                            if (e.ArgsCount > 0)
                            {
                                UserCacheEntity user = e.CommandArgs[0] as UserCacheEntity;
                                // The user is matched by Equals against the cached entity. If
                                // nothing matches, CurrentUser becomes null and nothing else is
                                // updated.
                                UIEntity.CurrentUser = UIEntity.UserList.Find(a => a.Useritem.Equals(user));

                                if (UIEntity.CurrentUser != null && View != null)
                                {
                                    if (!UIConfigEntity.IsOffline)
                                    {
                                        View.SetSavePwdType(UIEntity.CurrentUser.IsSavePwd);
                                    }

                                    // The area selection is updated only when real provinces were
                                    // loaded.
                                    if (ProvinceCodeList != null && ProvinceCodeList.Count > 1)
                                    {
                                        SetuserAreaData(UIEntity.CurrentUser);
                                    }
                                }
                            }
                            break;
                        case LoginUICommandType.DeleteUser:
                            // 清除用户
                            if (e.ArgsCount > 0)
                            {
                                UserCacheEntity removeuser = e.CommandArgs[0] as UserCacheEntity;
                                if (removeuser != null)
                                {
                                    // The user is removed from the persistent cache and from the
                                    // UI list. ReSetUser then picks a new current user, because
                                    // the removed user may have been the current one.
                                    UserCacheModel.Instance.Remove(removeuser);
                                    UserUIEntity useritem = UIEntity.UserList.Find(a => a.Useritem.Equals(removeuser));
                                    if (useritem != null)
                                    {
                                        UIEntity.UserList.Remove(useritem);
                                    }
                                    ReSetUser();
                                }
                            }

                            break;
                        case LoginUICommandType.LoadUsers:
                            // The current user is re-picked from the existing UserList, without
                            // rebuilding it from the cache.
                            ReSetUser();
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    SetError(ex);
                }
            }
        }

        /// <summary>
        /// 登录结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newitem_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<IUserEntity> e)
        {
            // On success, the save flag is persisted. The name and password from
            // LoginModel.UserEntity are stored when saving is on, and cleared to "" when it is
            // off.
            if (e.Exception == null)
            {
                ZenvolixGlobalModel.Instance.ConfigData.UserLoginInfo.IsSave = LoginModel.IsSave;
                if (LoginModel.IsSave)
                {
                    ZenvolixGlobalModel.Instance.ConfigData.UserLoginInfo.SetOriginName(LoginModel.UserEntity.UserName);
                    ZenvolixGlobalModel.Instance.ConfigData.UserLoginInfo.SetOriginPassword(LoginModel.UserEntity.Password);
                }
                else
                {
                    ZenvolixGlobalModel.Instance.ConfigData.UserLoginInfo.SetOriginName("");
                    ZenvolixGlobalModel.Instance.ConfigData.UserLoginInfo.SetOriginPassword("");
                }
                if (View != null)
                {
                    View.LoginResult(LoginResultType.Success, "登录成功");
                }
            }
            else
            {
                LoginResultType errtype;
                string MessageInfo = "登录失败";
                //密码过于简单时单独提示
                if (e.Exception != null && e.Exception.ExceptionCode == "SimplePassword")
                {
                    errtype = LoginResultType.PwdIsSimple;
                    MessageInfo = "您的密码过于简单,存在安全风险,请及时修改密码。";
                }
                else if (MMApplicationModel.Instance.WebProxyModel.WebProxyType == WebProxyType.Manual)
                {
                    MessageInfo = ZenvolixGlobalModel.Instance.Globalization.GetString("Proxy_Connection_False");
                    errtype = LoginResultType.WebProxyError;
                }
                else
                {
                    #region 设置登录状态模板
                    // The message comes from the channel entity's LoginMsg when the sender is an
                    // MMLoginModel with a UserInfoChannelEntity. Otherwise it is the localised
                    // text keyed by the exception code.
                    MMLoginModel mmModel = sender as MMLoginModel;
                    if (mmModel != null)
                    {
                        if (mmModel.UserInfoChannelEntity != null)
                        {
                            MessageInfo = mmModel.UserInfoChannelEntity.LoginMsg;
                        }
                        else
                        {
                            MessageInfo = ZenvolixGlobalModel.Instance.Globalization.GetString(e.Exception.ExceptionCode);
                        }
                    }
                    else
                    {
                        MessageInfo = ZenvolixGlobalModel.Instance.Globalization.GetString(e.Exception.ExceptionCode);
                    }
                    #endregion
                    errtype = LoginResultType.OtherFail;
                }

                if (View != null)
                {
                    View.LoginResult(errtype, MessageInfo);
                }
            }
        }

        /// <summary>
        /// 状态变化（设置进度）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newitem_ChangeModelState(object sender, CommonEventArgs<CommonState> e)
        {
            // Only the Executing state is acted on. Other states leave the view unchanged.
            if (e != null && e.Result == CommonState.Executing)
            {
                if (View != null)
                {
                    View.BeginLogin();
                }
            }
        }

        /// <summary>
        /// 初始化下拉菜单数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Instance_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // This branch runs when there is no exception or when Result is true. It rebuilds the
            // province list as the placeholder followed by each top-level area whose Code is not
            // already present, keeping the first of any duplicates. Example: top-level areas A
            // (11), B (11) and C (12) give [placeholder, A, C].
            if (e.Exception == null || e.Result)
            {
                List<ProvinceCityCodeEntity> list = AreaCacheModel.Instance.AllArea.FindAll(item => item.SuperiorCode == "0000");
                if (list != null && list.Count > 0)
                {
                    ProvinceCodeList.Clear();
                    ProvinceCodeList.Add(EmptyProvince);
                    foreach (var newitem in list)
                    {
                        // The placeholder's code "0000" takes part in this check too, so a
                        // top-level area coded "0000" is not added.
                        if (!ProvinceCodeList.Exists(a => a.Code.Equals(newitem.Code)))
                        {
                            ProvinceCodeList.Add(newitem);
                        }
                    }
                   
                }
                else if (View != null)
                {
                    // An empty area result leaves the previous list in place and only reports the
                    // problem.
                    View.ShowErrorMessage("获取区域信息列表为空", null);
                }

            }
            else if (View != null)
            {
                View.ShowErrorMessage("获取区域信息失败", e.Exception.Exception);
            }
            // Set is reached on every path through this handler, releasing the WaitOne in
            // InitData.
            InitDataEvent.Set();
        }
        #endregion
    }
}
