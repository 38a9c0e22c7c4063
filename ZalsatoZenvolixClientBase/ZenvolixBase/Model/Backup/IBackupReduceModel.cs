namespace Zalsato.Zenvolix.Client.ZenvolixBase.Model.Backup
{
    /// <summary>
    /// 一类可备份、可还原的手机内容（短信、联系人、应用、图片……）
    /// </summary>
    public interface IBackupReduceModel
    {
        /// <summary>
        /// 把手机上的这类内容备份起来；出错时抛出 CommonException
        /// </summary>
        void Backup(IMobileModel mobileModel);

        /// <summary>
        /// 把备份的这类内容还原到手机；出错时抛出 CommonException
        /// </summary>
        void Reduce(IMobileModel mobileModel);
    }
}
