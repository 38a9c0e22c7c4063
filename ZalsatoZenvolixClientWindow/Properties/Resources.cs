using System.Drawing;

namespace Zalsato.Zenvolix.Client.Window.Properties
{
    /// <summary>
    /// The window library's images. The art is not part of the source: each entry is a blank
    /// placeholder of the size that its name gives (where the name gives none, the size that its
    /// controls imply, else 32 x 32).
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// A transparent image of the given size.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        /// <summary>
        /// A plain image of the given size in the window's blue: the placeholder of a button's art
        /// that carries a white label, so that the label shows.
        /// </summary>
        private static Bitmap Plain(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.FromArgb(53, 175, 255));
            }
            return bitmap;
        }

        /// <summary>
        /// ComboboxArrow (32 x 32).
        /// </summary>
        public static Bitmap ComboboxArrow
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// filebook (32 x 32).
        /// </summary>
        public static Bitmap filebook
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// filedefault (32 x 32).
        /// </summary>
        public static Bitmap filedefault
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// filemusic (32 x 32).
        /// </summary>
        public static Bitmap filemusic
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// filevideo (32 x 32).
        /// </summary>
        public static Bitmap filevideo
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Gif_Loading (32 x 32).
        /// </summary>
        public static Bitmap Gif_Loading
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Gif_Loading_Caiyun_20_20 (20 x 20).
        /// </summary>
        public static Bitmap Gif_Loading_Caiyun_20_20
        {
            get { return Blank(20, 20); }
        }

        /// <summary>
        /// GIF_MobileConn_Conning_Loading (32 x 32).
        /// </summary>
        public static Bitmap GIF_MobileConn_Conning_Loading
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// GIF_MobileConn_DriverInstall (32 x 32).
        /// </summary>
        public static Bitmap GIF_MobileConn_DriverInstall
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// GIF_ScreenShot_Doing_176_311 (176 x 311).
        /// </summary>
        public static Bitmap GIF_ScreenShot_Doing_176_311
        {
            get { return Blank(176, 311); }
        }

        /// <summary>
        /// ico_default (32 x 32).
        /// </summary>
        public static Bitmap ico_default
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_AdbConflit_Win7 (32 x 32).
        /// </summary>
        public static Bitmap Png_AdbConflit_Win7
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_AdbConflit_XP (32 x 32).
        /// </summary>
        public static Bitmap Png_AdbConflit_XP
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Antivirus_ScannerPage_ClearBtn_100_34 (100 x 34).
        /// </summary>
        public static Bitmap Png_Antivirus_ScannerPage_ClearBtn_100_34
        {
            get { return Blank(100, 34); }
        }

        /// <summary>
        /// Png_Arrow (32 x 32).
        /// </summary>
        public static Bitmap Png_Arrow
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Border_ (32 x 32).
        /// </summary>
        public static Bitmap Png_Border_
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Btn_Base (130 x 152: the four 130 x 38 states of its widest buttons).
        /// </summary>
        public static Bitmap Png_Btn_Base
        {
            get { return Plain(130, 152); }
        }

        /// <summary>
        /// Png_Btn_Base_120_32 (120 x 128: the four 120 x 32 states that its buttons read).
        /// </summary>
        public static Bitmap Png_Btn_Base_120_32
        {
            get { return Plain(120, 128); }
        }

        /// <summary>
        /// Png_Btn_Cancel_100_28 (100 x 28).
        /// </summary>
        public static Bitmap Png_Btn_Cancel_100_28
        {
            get { return Blank(100, 28); }
        }

        /// <summary>
        /// Png_Btn_Cancel_64_28 (64 x 28).
        /// </summary>
        public static Bitmap Png_Btn_Cancel_64_28
        {
            get { return Blank(64, 28); }
        }

        /// <summary>
        /// Png_Btn_Max_63_28 (63 x 28).
        /// </summary>
        public static Bitmap Png_Btn_Max_63_28
        {
            get { return Blank(63, 28); }
        }

        /// <summary>
        /// Png_Btn_Ok_64_28 (64 x 112: the four 64 x 28 states that its buttons read).
        /// </summary>
        public static Bitmap Png_Btn_Ok_64_28
        {
            get { return Plain(64, 112); }
        }

        /// <summary>
        /// Png_Btn_Pause_63_28 (63 x 28).
        /// </summary>
        public static Bitmap Png_Btn_Pause_63_28
        {
            get { return Blank(63, 28); }
        }

        /// <summary>
        /// Png_Btn_Play_64_28 (64 x 28).
        /// </summary>
        public static Bitmap Png_Btn_Play_64_28
        {
            get { return Blank(64, 28); }
        }

        /// <summary>
        /// Png_Btn_Stop_63_28 (63 x 28).
        /// </summary>
        public static Bitmap Png_Btn_Stop_63_28
        {
            get { return Blank(63, 28); }
        }

        /// <summary>
        /// Png_Btn_Top_Mobile (32 x 32).
        /// </summary>
        public static Bitmap Png_Btn_Top_Mobile
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Btn_Top_Mobile_Wifi (32 x 32).
        /// </summary>
        public static Bitmap Png_Btn_Top_Mobile_Wifi
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Caiyun_Backup_Reduce_Select_14_14 (14 x 14).
        /// </summary>
        public static Bitmap Png_Caiyun_Backup_Reduce_Select_14_14
        {
            get { return Blank(14, 14); }
        }

        /// <summary>
        /// Png_Caiyun_BackupPanel_Logo_140_110 (140 x 110).
        /// </summary>
        public static Bitmap Png_Caiyun_BackupPanel_Logo_140_110
        {
            get { return Blank(140, 110); }
        }

        /// <summary>
        /// Png_Caiyun_Logo_150_150 (150 x 150).
        /// </summary>
        public static Bitmap Png_Caiyun_Logo_150_150
        {
            get { return Blank(150, 150); }
        }

        /// <summary>
        /// Png_Caiyun_MainPanel_Text_110_23 (110 x 23).
        /// </summary>
        public static Bitmap Png_Caiyun_MainPanel_Text_110_23
        {
            get { return Blank(110, 23); }
        }

        /// <summary>
        /// Png_CheckBox_Checked (32 x 32).
        /// </summary>
        public static Bitmap Png_CheckBox_Checked
        {
            get { return Plain(32, 32); }
        }

        /// <summary>
        /// Png_CheckBox_Checked2 (32 x 32).
        /// </summary>
        public static Bitmap Png_CheckBox_Checked2
        {
            get { return Plain(32, 32); }
        }

        /// <summary>
        /// Png_Clearlogo (32 x 32).
        /// </summary>
        public static Bitmap Png_Clearlogo
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_CloseButton (32 x 32).
        /// </summary>
        public static Bitmap Png_CloseButton
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_CloseButton1 (32 x 32).
        /// </summary>
        public static Bitmap Png_CloseButton1
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Conn_InstallDrive (32 x 32).
        /// </summary>
        public static Bitmap Png_Conn_InstallDrive
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Conn_MobilePhoneConn (32 x 32).
        /// </summary>
        public static Bitmap Png_Conn_MobilePhoneConn
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Conn_NoConn (32 x 32).
        /// </summary>
        public static Bitmap Png_Conn_NoConn
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Conn_NoConnText (32 x 32).
        /// </summary>
        public static Bitmap Png_Conn_NoConnText
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Conn_Title (32 x 32).
        /// </summary>
        public static Bitmap Png_Conn_Title
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_ConnForm_WifiIco_16_12 (16 x 12).
        /// </summary>
        public static Bitmap Png_ConnForm_WifiIco_16_12
        {
            get { return Blank(16, 12); }
        }

        /// <summary>
        /// Png_Corner (32 x 32).
        /// </summary>
        public static Bitmap Png_Corner
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_ExceptionUpload_12_121 (12 x 121).
        /// </summary>
        public static Bitmap Png_ExceptionUpload_12_121
        {
            get { return Blank(12, 121); }
        }

        /// <summary>
        /// Png_Filelog (32 x 32).
        /// </summary>
        public static Bitmap Png_Filelog
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_HasConnCompleted_316_47 (316 x 47).
        /// </summary>
        public static Bitmap Png_HasConnCompleted_316_47
        {
            get { return Blank(316, 47); }
        }

        /// <summary>
        /// Png_LabelBtn_Next_5_10 (5 x 10).
        /// </summary>
        public static Bitmap Png_LabelBtn_Next_5_10
        {
            get { return Blank(5, 10); }
        }

        /// <summary>
        /// Png_LabelBtn_Pre_5_10 (5 x 10).
        /// </summary>
        public static Bitmap Png_LabelBtn_Pre_5_10
        {
            get { return Blank(5, 10); }
        }

        /// <summary>
        /// Png_Login_Location (32 x 32).
        /// </summary>
        public static Bitmap Png_Login_Location
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Login_Proxy_Top (32 x 32).
        /// </summary>
        public static Bitmap Png_Login_Proxy_Top
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Login_UserPassword_Top (32 x 32).
        /// </summary>
        public static Bitmap Png_Login_UserPassword_Top
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_LoginForm_Corner_w3_2t (32 x 32).
        /// </summary>
        public static Bitmap Png_LoginForm_Corner_w3_2t
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_MobileManager_New_33_18 (33 x 18).
        /// </summary>
        public static Bitmap Png_MobileManager_New_33_18
        {
            get { return Blank(33, 18); }
        }

        /// <summary>
        /// Png_MobileManager_NoConn (32 x 32).
        /// </summary>
        public static Bitmap Png_MobileManager_NoConn
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_MobileManager_Phone (32 x 32).
        /// </summary>
        public static Bitmap Png_MobileManager_Phone
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_MobileManager_Phone2 (32 x 32).
        /// </summary>
        public static Bitmap Png_MobileManager_Phone2
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_MobileManager_RedPoint (32 x 32).
        /// </summary>
        public static Bitmap Png_MobileManager_RedPoint
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_MobilePanelItem_APP (32 x 32).
        /// </summary>
        public static Bitmap Png_MobilePanelItem_APP
        {
            get { return Plain(32, 32); }
        }

        /// <summary>
        /// Png_MobilePanelItem_Book (32 x 32).
        /// </summary>
        public static Bitmap Png_MobilePanelItem_Book
        {
            get { return Plain(32, 32); }
        }

        /// <summary>
        /// Png_MobilePanelItem_Contact (32 x 32).
        /// </summary>
        public static Bitmap Png_MobilePanelItem_Contact
        {
            get { return Plain(32, 32); }
        }

        /// <summary>
        /// Png_MobilePanelItem_Movie (32 x 32).
        /// </summary>
        public static Bitmap Png_MobilePanelItem_Movie
        {
            get { return Plain(32, 32); }
        }

        /// <summary>
        /// Png_MobilePanelItem_Music (32 x 32).
        /// </summary>
        public static Bitmap Png_MobilePanelItem_Music
        {
            get { return Plain(32, 32); }
        }

        /// <summary>
        /// Png_MobilePanelItem_Picture (32 x 32).
        /// </summary>
        public static Bitmap Png_MobilePanelItem_Picture
        {
            get { return Plain(32, 32); }
        }

        /// <summary>
        /// Png_MobilePanelItem_SMS (32 x 32).
        /// </summary>
        public static Bitmap Png_MobilePanelItem_SMS
        {
            get { return Plain(32, 32); }
        }

        /// <summary>
        /// Png_MusicManagerPanel_Info (32 x 32).
        /// </summary>
        public static Bitmap Png_MusicManagerPanel_Info
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Notice_Congratulations (32 x 32).
        /// </summary>
        public static Bitmap Png_Notice_Congratulations
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Notice_Error (32 x 32).
        /// </summary>
        public static Bitmap Png_Notice_Error
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Notice_Warning (32 x 32).
        /// </summary>
        public static Bitmap Png_Notice_Warning
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OffPackageItemChild_BackImg_237_94 (237 x 94).
        /// </summary>
        public static Bitmap Png_OffPackageItemChild_BackImg_237_94
        {
            get { return Blank(237, 94); }
        }

        /// <summary>
        /// Png_OffPackagePage_BtnCollect_46_22 (46 x 22).
        /// </summary>
        public static Bitmap Png_OffPackagePage_BtnCollect_46_22
        {
            get { return Blank(46, 22); }
        }

        /// <summary>
        /// Png_OffPackagePage_BtnDelete_16_16 (16 x 16).
        /// </summary>
        public static Bitmap Png_OffPackagePage_BtnDelete_16_16
        {
            get { return Blank(16, 16); }
        }

        /// <summary>
        /// Png_OffPackagePage_BtnInstall_46_22 (46 x 22).
        /// </summary>
        public static Bitmap Png_OffPackagePage_BtnInstall_46_22
        {
            get { return Blank(46, 22); }
        }

        /// <summary>
        /// Png_OKM_AppLabel (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_AppLabel
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OKM_BookLabel (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_BookLabel
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OKM_BtnBase_130_38 (130 x 152: the four 130 x 38 states that its buttons read).
        /// </summary>
        public static Bitmap Png_OKM_BtnBase_130_38
        {
            get { return Plain(130, 152); }
        }

        /// <summary>
        /// Png_OKM_ChangeMobile_100_28 (100 x 28).
        /// </summary>
        public static Bitmap Png_OKM_ChangeMobile_100_28
        {
            get { return Blank(100, 28); }
        }

        /// <summary>
        /// Png_OKM_ContactLabel (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_ContactLabel
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OKM_DoingPoint (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_DoingPoint
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OKM_LittlePhone (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_LittlePhone
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OKM_MusicLabel (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_MusicLabel
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OKM_NoConn (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_NoConn
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OKM_PictureLabel (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_PictureLabel
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OKM_SMSLabel (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_SMSLabel
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OKM_VideoLabel (32 x 32).
        /// </summary>
        public static Bitmap Png_OKM_VideoLabel
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_OneKeyClear_152_48 (152 x 48).
        /// </summary>
        public static Bitmap Png_OneKeyClear_152_48
        {
            get { return Blank(152, 48); }
        }

        /// <summary>
        /// Png_Page_Collect_SaveLabel_16_16 (16 x 16).
        /// </summary>
        public static Bitmap Png_Page_Collect_SaveLabel_16_16
        {
            get { return Blank(16, 16); }
        }

        /// <summary>
        /// Png_Pages_Collect_Delete (11 x 28: as the delete button's and the label row's sizes imply).
        /// </summary>
        public static Bitmap Png_Pages_Collect_Delete
        {
            get { return Blank(11, 28); }
        }

        /// <summary>
        /// Png_Pages_Ignore (16 x 32).
        /// </summary>
        public static Bitmap Png_Pages_Ignore
        {
            get { return Blank(16, 32); }
        }

        /// <summary>
        /// Png_Pages_Install_16_16 (16 x 16).
        /// </summary>
        public static Bitmap Png_Pages_Install_16_16
        {
            get { return Blank(16, 16); }
        }

        /// <summary>
        /// Png_Pages_MoveToMemory (16 x 32).
        /// </summary>
        public static Bitmap Png_Pages_MoveToMemory
        {
            get { return Blank(16, 32); }
        }

        /// <summary>
        /// Png_Pages_MoveToSD (16 x 32).
        /// </summary>
        public static Bitmap Png_Pages_MoveToSD
        {
            get { return Blank(16, 32); }
        }

        /// <summary>
        /// Png_Pages_Refresh (16 x 32).
        /// </summary>
        public static Bitmap Png_Pages_Refresh
        {
            get { return Blank(16, 32); }
        }

        /// <summary>
        /// Png_Pages_Uninstall (16 x 32).
        /// </summary>
        public static Bitmap Png_Pages_Uninstall
        {
            get { return Blank(16, 32); }
        }

        /// <summary>
        /// Png_Pages_Uninstall2 (16 x 32).
        /// </summary>
        public static Bitmap Png_Pages_Uninstall2
        {
            get { return Blank(16, 32); }
        }

        /// <summary>
        /// Png_Pages_Upgrade (16 x 32).
        /// </summary>
        public static Bitmap Png_Pages_Upgrade
        {
            get { return Blank(16, 32); }
        }

        /// <summary>
        /// Png_PhoneNumErro (32 x 32).
        /// </summary>
        public static Bitmap Png_PhoneNumErro
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_PhoneNumOk (32 x 32).
        /// </summary>
        public static Bitmap Png_PhoneNumOk
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_RadioBtn_10_10 (10 x 10).
        /// </summary>
        public static Bitmap Png_RadioBtn_10_10
        {
            get { return Blank(10, 10); }
        }

        /// <summary>
        /// Png_ScrollBar_Style_6_2 (6 x 2).
        /// </summary>
        public static Bitmap Png_ScrollBar_Style_6_2
        {
            get { return Blank(6, 2); }
        }

        /// <summary>
        /// Png_Search_15_15 (15 x 15).
        /// </summary>
        public static Bitmap Png_Search_15_15
        {
            get { return Blank(15, 15); }
        }

        /// <summary>
        /// Png_SearchBtn_60_24 (60 x 24).
        /// </summary>
        public static Bitmap Png_SearchBtn_60_24
        {
            get { return Blank(60, 24); }
        }

        /// <summary>
        /// Png_SMSLogin_Border_212_37 (212 x 37).
        /// </summary>
        public static Bitmap Png_SMSLogin_Border_212_37
        {
            get { return Blank(212, 37); }
        }

        /// <summary>
        /// Png_SMSLogin_Btn_118_35 (118 x 35).
        /// </summary>
        public static Bitmap Png_SMSLogin_Btn_118_35
        {
            get { return Blank(118, 35); }
        }

        /// <summary>
        /// Png_Split_Line (32 x 32).
        /// </summary>
        public static Bitmap Png_Split_Line
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Task_Continue_16_16 (16 x 16).
        /// </summary>
        public static Bitmap Png_Task_Continue_16_16
        {
            get { return Blank(16, 16); }
        }

        /// <summary>
        /// Png_Task_Doing_Delete_11_11 (11 x 11).
        /// </summary>
        public static Bitmap Png_Task_Doing_Delete_11_11
        {
            get { return Blank(11, 11); }
        }

        /// <summary>
        /// Png_Task_Doing_Pause_14_11 (14 x 11).
        /// </summary>
        public static Bitmap Png_Task_Doing_Pause_14_11
        {
            get { return Blank(14, 11); }
        }

        /// <summary>
        /// Png_Task_Install_16_16 (16 x 16).
        /// </summary>
        public static Bitmap Png_Task_Install_16_16
        {
            get { return Blank(16, 16); }
        }

        /// <summary>
        /// Png_Task_Pause_16_16 (16 x 16).
        /// </summary>
        public static Bitmap Png_Task_Pause_16_16
        {
            get { return Blank(16, 16); }
        }

        /// <summary>
        /// Png_TitleTop1 (32 x 32).
        /// </summary>
        public static Bitmap Png_TitleTop1
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_TooltipsBack_316_47 (316 x 47).
        /// </summary>
        public static Bitmap Png_TooltipsBack_316_47
        {
            get { return Blank(316, 47); }
        }

        /// <summary>
        /// Png_TooltipsDown_316_47 (316 x 47).
        /// </summary>
        public static Bitmap Png_TooltipsDown_316_47
        {
            get { return Blank(316, 47); }
        }

        /// <summary>
        /// Png_Top_Min (32 x 32).
        /// </summary>
        public static Bitmap Png_Top_Min
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_TopLoginForm (32 x 32).
        /// </summary>
        public static Bitmap Png_TopLoginForm
        {
            get { return Blank(32, 32); }
        }

        /// <summary>
        /// Png_Turn_6_6 (6 x 6).
        /// </summary>
        public static Bitmap Png_Turn_6_6
        {
            get { return Blank(6, 6); }
        }

        /// <summary>
        /// Png_Unintall_58_26 (58 x 104: the four 58 x 26 states that its buttons read).
        /// </summary>
        public static Bitmap Png_Unintall_58_26
        {
            get { return Plain(58, 104); }
        }

        /// <summary>
        /// Png_UpdatePassword_Btn_154_35 (154 x 35).
        /// </summary>
        public static Bitmap Png_UpdatePassword_Btn_154_35
        {
            get { return Blank(154, 35); }
        }

        /// <summary>
        /// Png_UpdatePassword_BtnCancel_154_35 (154 x 35).
        /// </summary>
        public static Bitmap Png_UpdatePassword_BtnCancel_154_35
        {
            get { return Blank(154, 35); }
        }

        /// <summary>
        /// Png_Upgrade_58_26 (58 x 104: the four 58 x 26 states that its buttons read).
        /// </summary>
        public static Bitmap Png_Upgrade_58_26
        {
            get { return Plain(58, 104); }
        }

        /// <summary>
        /// Png_WifiForm_Ico_26_27 (26 x 27).
        /// </summary>
        public static Bitmap Png_WifiForm_Ico_26_27
        {
            get { return Blank(26, 27); }
        }

        /// <summary>
        /// Png_WifiPanel_UsbBorder_191_32 (191 x 32).
        /// </summary>
        public static Bitmap Png_WifiPanel_UsbBorder_191_32
        {
            get { return Blank(191, 32); }
        }

        /// <summary>
        /// Png_WifiPanel_UsbIco_12_17 (12 x 17).
        /// </summary>
        public static Bitmap Png_WifiPanel_UsbIco_12_17
        {
            get { return Blank(12, 17); }
        }
    }
}
