/*
 * Declares the dispatch repository contract: normal VV_Dispatch data access through IRepository,
 * plus two queries that turn filtered dispatch rows into JobOptions lists.
 */
using System;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Common.CutomerModel;
using System.Collections.Generic;
namespace RaldaDex.IRepositories
{
    /// <summary>
    /// VV_Dispatch表的数据模型操作接口
    /// </summary>
    public interface IVV_DispatchRepository: IDependency,IRepository<VV_Dispatch>
    {
        /// <summary>
        /// Takes a predicate over VV_Dispatch rows and returns a list of JobOptions.
        /// </summary>
        List<JobOptions> FindToJobOptions(System.Linq.Expressions.Expression<Func<VV_Dispatch, bool>> predicate);
        /// <summary>
        /// Has the same signature as FindToJobOptions; the difference between the two lies only in
        /// their implementations.
        /// </summary>
        List<JobOptions> FindJobOptions(System.Linq.Expressions.Expression<Func<VV_Dispatch, bool>> predicate);
    }
}
