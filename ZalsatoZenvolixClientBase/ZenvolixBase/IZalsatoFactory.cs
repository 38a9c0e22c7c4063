namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 由参数构造实例的工厂
    /// </summary>
    /// <typeparam name="T">实例类型</typeparam>
    /// <typeparam name="TParameter">参数类型</typeparam>
    public interface IZalsatoFactory<T, TParameter>
    {
        /// <summary>
        /// 创建实例
        /// </summary>
        T CreateInstance(TParameter parameter);
    }
}
