using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
namespace RaldaDex.IRepositories
{
    /// <summary>
    /// VV_StockLocation表的数据模型操作接口
    /// </summary>
    public interface IVV_StockLocationRepository : IDependency, IRepository<VV_StockLocation>
    {
    }
}
