using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
namespace RaldaDex.IRepositories
{
    /// <summary>
    /// bill_group_stock表的数据模型操作接口
    /// </summary>
    public interface Ibill_group_stockRepository : IDependency, IRepository<bill_group_stock>
    {
    }
}
