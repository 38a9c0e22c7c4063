namespace Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice
{
    /// <summary>
    /// 一次一键搬家的使用记录（上传到市场服务）；各项状态 -1 未搬、0 成功、1 失败
    /// </summary>
    public class AKeyToMoveEntity
    {
        /// <summary>时间（服务器时间 yyyy-MM-dd HH:mm:ss）</summary>
        public string createtime { get; set; }
        /// <summary>1 单机备份还原，2 双机搬家</summary>
        public string type { get; set; }
        /// <summary>用户编号</summary>
        public string userid { get; set; }
        /// <summary>0 成功，1 失败</summary>
        public string status { get; set; }
        /// <summary>短信</summary>
        public string smsStatus { get; set; }
        /// <summary>应用</summary>
        public string appStatus { get; set; }
        /// <summary>联系人</summary>
        public string addrBookStatus { get; set; }
        /// <summary>书籍</summary>
        public string bookStatus { get; set; }
        /// <summary>音乐</summary>
        public string musicStatus { get; set; }
        /// <summary>图片</summary>
        public string picStatus { get; set; }
        /// <summary>视频</summary>
        public string videoStatus { get; set; }
        /// <summary>还原手机的IMEI</summary>
        public string restoreIMEI { get; set; }
        /// <summary>还原手机的品牌</summary>
        public string restoreBrand { get; set; }
        /// <summary>还原手机的型号</summary>
        public string restoreMode { get; set; }
        /// <summary>备份手机的IMEI</summary>
        public string backupIMEI { get; set; }
        /// <summary>备份手机的品牌</summary>
        public string backupBrand { get; set; }
        /// <summary>备份手机的型号</summary>
        public string backupMode { get; set; }
    }
}
