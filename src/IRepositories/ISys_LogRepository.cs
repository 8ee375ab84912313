using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
namespace RaldaDex.IRepositories
{
    /// <summary>
    /// Sys_Log表的数据模型操作接口
    /// </summary>
    public interface ISys_LogRepository : IDependency, IRepository<Sys_Log>
    {
    }
}
