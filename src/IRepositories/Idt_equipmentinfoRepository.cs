using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
namespace RaldaDex.IRepositories
{
    /// <summary>
    /// dt_equipmentinfo表的数据模型操作接口
    /// </summary>
    public interface Idt_equipmentinfoRepository : IDependency, IRepository<dt_equipmentinfo>
    {
    }
}
