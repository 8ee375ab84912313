using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
namespace RaldaDex.IRepositories
{
    /// <summary>
    /// base_ware_location表的数据模型操作接口
    /// </summary>
    public interface Ibase_ware_locationRepository : IDependency, IRepository<base_ware_location>
    {
    }
}
