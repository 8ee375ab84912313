using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
namespace RaldaDex.IRepositories
{
    /// <summary>
    /// base_routing_table表的数据模型操作接口
    /// </summary>
    public interface Ibase_routing_tableRepository : IDependency, IRepository<base_routing_table>
    {
    }
}
