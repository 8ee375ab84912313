namespace DORDEBEX_Core.Extensions.AutofacManager
{
    /// <summary>
    /// 实现此接口的类在启动时注册到容器
    /// </summary>
    public interface IDependency
    {
    }
}
