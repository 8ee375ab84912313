using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
namespace RaldaDex.IRepositories
{
    /// <summary>
    /// bill_pda_groupdisk表的数据模型操作接口
    /// </summary>
    public interface Ibill_pda_groupdiskRepository : IDependency, IRepository<bill_pda_groupdisk>
    {
    }
}
