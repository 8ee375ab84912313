/*
 * Serves dictionary detail rows through the generic base service. Its only change is that paged
 * queries sort by OrderNo descending, then DicList_ID ascending. A static property resolves the
 * service from the container.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;

namespace RaldaDex.Services
{
    /// <summary>
    /// 字典表明细数据接口实现
    /// </summary>
    public class Sys_DictionaryListService : ServiceBase<Sys_DictionaryList, ISys_DictionaryListRepository>, ISys_DictionaryListService, IDependency
    {
        public override PageGridData<Sys_DictionaryList> GetPageData(PageDataOptions pageData)
        {
            // This order is set before delegating, so the base paging uses it; DicList_ID breaks
            // ties when several rows share the same OrderNo.
            OrderByExpression = x => new Dictionary<object, QueryOrderBy>() { { x.OrderNo, QueryOrderBy.Desc }, { x.DicList_ID, QueryOrderBy.Asc } };
            return base.GetPageData(pageData);
        }

        public static ISys_DictionaryListService Instance
        {
            get { return AutofacContainerModule.GetService<ISys_DictionaryListService>(); }
        }

        public Sys_DictionaryListService(ISys_DictionaryListRepository repository)
        : base(repository)
        {
            Init(repository);
        }
    }
}
