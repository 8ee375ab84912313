/*
 * CRUD contract for one entity type, answered with grid data or a WebResponseContent; extending
 * IDependency marks implementations for container registration.
 */
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;

namespace DORDEBEX_Core.BaseProvider
{
    public interface IService<T> : IDependency where T : class
    {
        PageGridData<T> GetPageData(PageDataOptions options);

        WebResponseContent Add(SaveModel saveDataModel);

        WebResponseContent Update(SaveModel saveModel);

        WebResponseContent Del(object[] keys, bool delList = true);
    }
}
