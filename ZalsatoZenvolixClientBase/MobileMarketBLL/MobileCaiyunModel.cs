/*
 * Handles one phone's access to the cloud backup service through CaiyunWS. A dynamic password is
 * requested by SMS, and a login with it stores the result that holds the token. Every later
 * request reads Token from that stored login, so the login must succeed first, or Caiyun_NotLogin
 * is thrown. Each request model shares this MobileCaiyunModel and builds a fresh service from the
 * configured URL on each call. The backup catalog under the root is found by name or created, and
 * each directory listing goes through CheckDisk, which turns a non-zero result code into an
 * exception.
 */
using System;
using System.Linq;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Caiyun;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 一部手机的彩云：短信动态密码、登录、手机备份目录、备份文件的上传与下载
    /// </summary>
    public class MobileCaiyunModel
    {
        /// <summary>
        /// 彩云中存放手机备份的目录名（在根目录下）
        /// </summary>
        public const string BackCatalogName = "手机备份";

        /// <summary>
        /// 这部手机的彩云
        /// </summary>
        public MobileCaiyunModel(MMMobileModel mobileModel)
        {
            // All five request models share this instance, and so they share the login held by
            // GetThirdResultModel.
            this.GetDyncPasswdResultModel = new GetDyncPasswdResultModel(this);
            this.GetThirdResultModel = new GetThirdResultModel(this);
            this.CaiyunScanFileModel = new CaiyunScanFileModel(this);
            this.CreateBackFileModel = new CreateBackFileModel(this, mobileModel);
            this.GetDiskResultModel = new GetDiskResultModel(this);
        }

        /// <summary>
        /// 获取短信动态密码
        /// </summary>
        public GetDyncPasswdResultModel GetDyncPasswdResultModel { get; private set; }

        /// <summary>
        /// 以动态密码登录
        /// </summary>
        public GetThirdResultModel GetThirdResultModel { get; private set; }

        /// <summary>
        /// 读取手机备份目录：各次备份与是否备份过短信、联系人
        /// </summary>
        public CaiyunScanFileModel CaiyunScanFileModel { get; private set; }

        /// <summary>
        /// 为一次备份创建目录
        /// </summary>
        public CreateBackFileModel CreateBackFileModel { get; private set; }

        /// <summary>
        /// 读取一个目录中的文件
        /// </summary>
        public GetDiskResultModel GetDiskResultModel { get; private set; }

        /// <summary>
        /// 彩云服务
        /// </summary>
        public CaiyunWS CreateService()
        {
            // A new service is built for every call, so the URL currently in the configuration is
            // used for each request.
            return new CaiyunWS { Url = ZenvolixGlobalModel.Instance.ConfigData.CaiyunUrl };
        }

        /// <summary>
        /// 登录所得的令牌；未登录时抛出 CommonException("Caiyun_NotLogin")
        /// </summary>
        public string Token
        {
            get
            {
                // ResultEntity is set only when a login succeeds, so a later failed login leaves
                // the earlier token in use.
                GetThirdResEntity login = this.GetThirdResultModel.ResultEntity;
                if (login == null)
                {
                    throw new CommonException("Caiyun_NotLogin");
                }
                return login.token;
            }
        }

        /// <summary>
        /// 根目录下的手机备份目录，没有时创建
        /// </summary>
        public string FindBackCatalogID()
        {
            CaiyunWS ws = this.CreateService();
            // Lists the root (null catalog, start and end -1) and takes the first catalog with the
            // backup name. If there is none, one is created under the root and its ID is used.
            // When two catalogs share the name, the first one listed wins.
            CatalogInfoEntity back = CheckDisk(ws.GetDisk(this.Token, null, -1, -1)).catalogList.FirstOrDefault(c => c.catalogName == BackCatalogName)
                ?? ws.CreateCatalog(this.Token, null, BackCatalogName);
            return back.catalogID;
        }

        /// <summary>
        /// 目录中名为 contentName 的文件，没有时为null
        /// </summary>
        public ContentInfoEntity FindContent(string catalogID, string contentName)
        {
            // Matches the exact name and returns the first match, or null when the catalog has no
            // such file.
            return CheckDisk(this.CreateService().GetDisk(this.Token, catalogID, -1, -1)).contentList.FirstOrDefault(c => c.contentName == contentName);
        }

        /// <summary>
        /// 把文件上传到目录，替换同名的文件
        /// </summary>
        public ContentInfoEntity Upload(string catalogID, string contentName, string localPath)
        {
            return this.CreateService().Upload(this.Token, catalogID, contentName, localPath);
        }

        /// <summary>
        /// 把彩云中的文件下载到本机
        /// </summary>
        public void Download(string contentID, string localPath)
        {
            this.CreateService().Download(this.Token, contentID, localPath);
        }

        /// <summary>
        /// 目录列表的结果，失败时抛出 CommonException("Caiyun_GetDiskFailure")
        /// </summary>
        internal static GetDiskResEntity CheckDisk(GetDiskResEntity result)
        {
            // Any code other than the string 0 counts as failure, including a null code.
            if (result.resultCode != "0")
            {
                throw new CommonException("Caiyun_GetDiskFailure");
            }
            return result;
        }
    }

    /// <summary>
    /// 向一部手机的彩云发出的请求
    /// </summary>
    /// <typeparam name="TResult">结果类型</typeparam>
    public abstract class CaiyunRequestModel<TResult> : ZalsatoExecuteAsynModel<TResult>
    {
        /// <summary>
        /// 这部手机的彩云的请求
        /// </summary>
        protected CaiyunRequestModel(MobileCaiyunModel caiyun)
        {
            this.Caiyun = caiyun;
        }

        /// <summary>
        /// 手机的彩云
        /// </summary>
        protected MobileCaiyunModel Caiyun { get; private set; }
    }

    /// <summary>
    /// 获取短信动态密码：发到 Account；失败时结果为null
    /// </summary>
    public class GetDyncPasswdResultModel : CaiyunRequestModel<GetDyncPasswdResEntity>
    {
        /// <summary>
        /// 这部手机的彩云的动态密码
        /// </summary>
        public GetDyncPasswdResultModel(MobileCaiyunModel caiyun)
            : base(caiyun)
        {
        }

        /// <summary>
        /// 彩云帐号（手机号码）
        /// </summary>
        public string Account { get; set; }

        protected override GetDyncPasswdResEntity Execute()
        {
            // Only the account is sent, with no token, so this request can run before login. A
            // non-zero code throws instead of returning a result.
            GetDyncPasswdResEntity result = this.Caiyun.CreateService().GetDyncPasswd(this.Account);
            if (result.resultCode != "0")
            {
                throw new CommonException("Caiyun_GetDyncPasswdFailure");
            }
            return result;
        }
    }

    /// <summary>
    /// 以帐号 msisdn 和动态密码 dycpwd 登录彩云；成功后 ResultEntity 为登录结果
    /// </summary>
    public class GetThirdResultModel : CaiyunRequestModel<GetThirdResEntity>
    {
        /// <summary>
        /// 这部手机的彩云的登录
        /// </summary>
        public GetThirdResultModel(MobileCaiyunModel caiyun)
            : base(caiyun)
        {
        }

        /// <summary>
        /// 彩云帐号（手机号码）
        /// </summary>
        public string msisdn { get; set; }

        /// <summary>
        /// 短信动态密码
        /// </summary>
        public string dycpwd { get; set; }

        /// <summary>
        /// 最近一次成功登录的结果，未登录时为null
        /// </summary>
        public GetThirdResEntity ResultEntity { get; private set; }

        protected override GetThirdResEntity Execute()
        {
            // ResultEntity is updated only after the code is 0, which is what makes Caiyun.Token
            // available to the other requests.
            GetThirdResEntity result = this.Caiyun.CreateService().GetThird(this.msisdn, this.dycpwd);
            if (result.resultCode != "0")
            {
                throw new CommonException("Caiyun_LoginFailure");
            }
            this.ResultEntity = result;
            return result;
        }
    }

    /// <summary>
    /// 读取手机备份目录（没有时创建）：BackCatalogID 为它的编号，MMDiskResEntity 为其中的各次备份
    /// 及是否备份过短信、联系人
    /// </summary>
    public class CaiyunScanFileModel : CaiyunRequestModel<GetDiskResEntity>
    {
        /// <summary>
        /// 这部手机的彩云的备份目录
        /// </summary>
        public CaiyunScanFileModel(MobileCaiyunModel caiyun)
            : base(caiyun)
        {
        }

        /// <summary>
        /// 手机备份目录的编号
        /// </summary>
        public string BackCatalogID { get; set; }

        /// <summary>
        /// 最近一次读到的备份目录
        /// </summary>
        public MMDiskResEntity MMDiskResEntity { get; private set; }

        protected override GetDiskResEntity Execute()
        {
            // BackCatalogID is overwritten on every run, which costs one root listing (and
            // possibly a create) before the backup catalog is listed.
            this.BackCatalogID = this.Caiyun.FindBackCatalogID();
            GetDiskResEntity disk = MobileCaiyunModel.CheckDisk(this.Caiyun.CreateService().GetDisk(this.Caiyun.Token, this.BackCatalogID, -1, -1));
            // The flags are true when any file name directly in the backup catalog maps to SMS or
            // Contact through GetTypeByString. Subfolders, such as the folders of individual
            // backups, are not searched.
            this.MMDiskResEntity = new MMDiskResEntity
            {
                resultCode = disk.resultCode,
                desc = disk.desc,
                catalogList = disk.catalogList,
                contentList = disk.contentList,
                nodeCount = disk.nodeCount,
                IsHaveSms = disk.contentList.Any(c => CaiyunCommonMethod.GetTypeByString(c.contentName) == CaiyunFileType.SMS),
                IsHaveContact = disk.contentList.Any(c => CaiyunCommonMethod.GetTypeByString(c.contentName) == CaiyunFileType.Contact)
            };
            return disk;
        }
    }

    /// <summary>
    /// 在手机备份目录（BackCatalogID）中为这次备份创建目录，以时间和手机型号命名
    /// </summary>
    public class CreateBackFileModel : CaiyunRequestModel<CatalogInfoEntity>
    {
        private readonly MMMobileModel _mobileModel;

        /// <summary>
        /// 为这部手机的备份创建目录
        /// </summary>
        public CreateBackFileModel(MobileCaiyunModel caiyun, MMMobileModel mobileModel)
            : base(caiyun)
        {
            _mobileModel = mobileModel;
        }

        /// <summary>
        /// 手机备份目录的编号
        /// </summary>
        public string BackCatalogID { get; set; }

        protected override CatalogInfoEntity Execute()
        {
            // Uses a BackCatalogID already set by the caller or by an earlier run, and looks the
            // catalog up only when that value is empty.
            if (string.IsNullOrEmpty(this.BackCatalogID))
            {
                this.BackCatalogID = this.Caiyun.FindBackCatalogID();
            }
            // The name is the local time to the second, a space, then MobileName as the phone
            // model holds it now. Two backups of the same model in the same second get the same
            // name.
            string name = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + _mobileModel.MobileName;
            return this.Caiyun.CreateService().CreateCatalog(this.Caiyun.Token, this.BackCatalogID, name);
        }
    }

    /// <summary>
    /// 读取目录 CatalogID 中的文件，从第 StartNumber 个起（-1 为从头起）
    /// </summary>
    public class GetDiskResultModel : CaiyunRequestModel<GetDiskResEntity>
    {
        /// <summary>
        /// 这部手机的彩云的目录
        /// </summary>
        public GetDiskResultModel(MobileCaiyunModel caiyun)
            : base(caiyun)
        {
        }

        /// <summary>
        /// 目录编号
        /// </summary>
        public string CatalogID { get; set; }

        /// <summary>
        /// 从第几个起，-1 为从头起
        /// </summary>
        public int StartNumber { get; set; }

        protected override GetDiskResEntity Execute()
        {
            // Lists from StartNumber to the end, because -1 is passed as the end, just as the root
            // listings pass -1 for both values.
            return MobileCaiyunModel.CheckDisk(this.Caiyun.CreateService().GetDisk(this.Caiyun.Token, this.CatalogID, this.StartNumber, -1));
        }
    }
}
