using System;
using System.Collections.Generic;
using System.IO;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 把本机备份（数据目录 Backuptemp\手机序列号）中选中的各类内容还原到一部手机
    /// </summary>
    public class ReduceModel : ZalsatoExecuteAsynModel<bool>, IDisposable
    {
        private readonly List<BookModel> _models = new List<BookModel>();

        /// <summary>
        /// 还原到这部手机
        /// </summary>
        public ReduceModel(MMMobileModel mobileModel)
        {
            this.MobileModel = mobileModel;
        }

        /// <summary>
        /// 还原到的手机
        /// </summary>
        public MMMobileModel MobileModel { get; private set; }

        /// <summary>
        /// 选中一类内容
        /// </summary>
        public void AddBackupReduceModel(BookModel model)
        {
            _models.Add(model);
        }

        protected override bool Execute()
        {
            string folder = Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "Backuptemp"), this.MobileModel.AndroidDevice.SerialNumber);
            _models.ForEach(model => model.Reduce(this.MobileModel, folder));
            return true;
        }

        /// <summary>
        /// 清除选中的内容
        /// </summary>
        public void Dispose()
        {
            _models.Clear();
        }
    }
}

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup
{
    /// <summary>
    /// 书籍的还原：备份目录 Book 下的文件放回手机的 /sdcard/Books
    /// </summary>
    public class BookModel
    {
        /// <summary>
        /// 还原的文件数
        /// </summary>
        public int SuccessCount { get; private set; }

        /// <summary>
        /// 把备份目录中的书籍还原到手机
        /// </summary>
        public void Reduce(MMMobileModel mobileModel, string backupFolder)
        {
            string folder = Path.Combine(backupFolder, "Book");
            this.SuccessCount = 0;
            foreach (string file in Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0])
            {
                mobileModel.AndroidDevice.PushFile(file, "/sdcard/Books/" + Path.GetFileName(file));
                this.SuccessCount++;
            }
        }
    }
}
