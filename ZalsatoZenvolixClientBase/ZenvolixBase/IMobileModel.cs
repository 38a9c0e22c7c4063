namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 一部已连接的手机
    /// </summary>
    public partial interface IMobileModel
    {
    }
}
