/*
 * Provides data access to dt_trackloginfo tracking-log rows by inheriting all query and save
 * operations from RepositoryBase over the EF Core VOLContext. No logic is added here. The
 * repository can come from dependency injection or from the Autofac container through Instance,
 * and its explicit IRepository members forward to the inherited members, so calls made through the
 * interface behave exactly like calls made on the class.
 */
using System;
using System.Collections.Generic;
using DORDEBEX_Core.BaseProvider;
using RaldaDex.IRepositories;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.Repositories;
using System.Linq;
namespace RaldaDex.Repositories
{
    /// <summary>
    /// dt_trackloginfo表的数据模型操作
    /// </summary>
    public class dt_trackloginfoRepository : RepositoryBase<dt_trackloginfo>, Idt_trackloginfoRepository
    {
        /// <summary>
        /// Passes the context on to RepositoryBase; the class itself holds nothing.
        /// </summary>
        public dt_trackloginfoRepository(VOLContext dbContext)
         : base(dbContext)
        { }
        /// <summary>
        /// Looks up the registered implementation in Autofac on every read, with no caching.
        /// </summary>
        public static Idt_trackloginfoRepository Instance
        {
            get { return AutofacContainerModule.GetService<Idt_trackloginfoRepository>(); }
        }
        #region
        /// <summary>
        /// this.DapperContext here resolves to the inherited public property, so the explicit
        /// member does not call itself.
        /// </summary>
        DORDEBEX_Core.Dapper.ISqlDapper IRepository<dt_trackloginfo>.DapperContext
        {
            get
            {
                return this.DapperContext;
            }
        }
        /// <summary>
        /// Filter and ordering expressions are handed to the base without change.
        /// </summary>
        IQueryable<dt_trackloginfo> IRepository<dt_trackloginfo>.FindAsIQueryable(System.Linq.Expressions.Expression<Func<dt_trackloginfo, bool>> predicate, System.Linq.Expressions.Expression<Func<dt_trackloginfo, Dictionary<object, DORDEBEX_Core.Enums.QueryOrderBy>>> orderBy)
        {
            return this.FindAsIQueryable(predicate, orderBy);
        }

        /// <summary>
        /// Delegates the include expression to the inherited Include.
        /// </summary>
        Microsoft.EntityFrameworkCore.Query.IIncludableQueryable<dt_trackloginfo, TProperty> IRepository<dt_trackloginfo>.Include<TProperty>(System.Linq.Expressions.Expression<Func<dt_trackloginfo, TProperty>> incluedProperty)
        {
            return this.Include<TProperty>(incluedProperty);
        }

        /// <summary>
        /// rowcount is filled by the base call; the other arguments are passed as received.
        /// </summary>
        List<dt_trackloginfo> IRepository<dt_trackloginfo>.QueryByPage(int pageIndex, int pagesize, out int rowcount, System.Linq.Expressions.Expression<Func<dt_trackloginfo, bool>> predicate, System.Linq.Expressions.Expression<Func<dt_trackloginfo, Dictionary<object, DORDEBEX_Core.Enums.QueryOrderBy>>> orderBy, bool returnRowCount)
        {
            return this.QueryByPage(pageIndex, pagesize, out rowcount, predicate, orderBy, returnRowCount);
        }

        /// <summary>
        /// Entities, properties and saveChanges go straight to the base, and its count is returned.
        /// </summary>
        int IRepository<dt_trackloginfo>.UpdateRange<TSource>(IEnumerable<TSource> entities, string[] properties, bool saveChanges)
        {
            return this.UpdateRange<TSource>(entities, properties, saveChanges);
        }
        #endregion
    }
}
