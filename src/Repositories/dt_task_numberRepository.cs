/*
 * Provides data access to dt_task_number rows by inheriting every query and save operation from
 * RepositoryBase over the EF Core VOLContext, and adds no logic of its own. It can be built by
 * dependency injection or fetched from the Autofac container through Instance. Its explicit
 * IRepository members only forward to the inherited ones, so interface callers get the same
 * results as class callers.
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
    /// dt_task_number表的数据模型操作
    /// </summary>
    public class dt_task_numberRepository : RepositoryBase<dt_task_number>, Idt_task_numberRepository
    {
        /// <summary>
        /// Hands the context to RepositoryBase, which does all the work.
        /// </summary>
        public dt_task_numberRepository(VOLContext dbContext)
         : base(dbContext)
        { }
        /// <summary>
        /// Resolved from Autofac on each access and never stored in a field.
        /// </summary>
        public static Idt_task_numberRepository Instance
        {
            get { return AutofacContainerModule.GetService<Idt_task_numberRepository>(); }
        }
        #region
        /// <summary>
        /// In an explicit implementation, this.DapperContext reaches the inherited public property,
        /// not this member.
        /// </summary>
        DORDEBEX_Core.Dapper.ISqlDapper IRepository<dt_task_number>.DapperContext
        {
            get
            {
                return this.DapperContext;
            }
        }
        /// <summary>
        /// Forwards the filter and the ordering expression unchanged.
        /// </summary>
        IQueryable<dt_task_number> IRepository<dt_task_number>.FindAsIQueryable(System.Linq.Expressions.Expression<Func<dt_task_number, bool>> predicate, System.Linq.Expressions.Expression<Func<dt_task_number, Dictionary<object, DORDEBEX_Core.Enums.QueryOrderBy>>> orderBy)
        {
            return this.FindAsIQueryable(predicate, orderBy);
        }

        /// <summary>
        /// Forwards the include expression to the inherited Include.
        /// </summary>
        Microsoft.EntityFrameworkCore.Query.IIncludableQueryable<dt_task_number, TProperty> IRepository<dt_task_number>.Include<TProperty>(System.Linq.Expressions.Expression<Func<dt_task_number, TProperty>> incluedProperty)
        {
            return this.Include<TProperty>(incluedProperty);
        }

        /// <summary>
        /// The out rowcount is set by the base call; the paging arguments go through untouched.
        /// </summary>
        List<dt_task_number> IRepository<dt_task_number>.QueryByPage(int pageIndex, int pagesize, out int rowcount, System.Linq.Expressions.Expression<Func<dt_task_number, bool>> predicate, System.Linq.Expressions.Expression<Func<dt_task_number, Dictionary<object, DORDEBEX_Core.Enums.QueryOrderBy>>> orderBy, bool returnRowCount)
        {
            return this.QueryByPage(pageIndex, pagesize, out rowcount, predicate, orderBy, returnRowCount);
        }

        /// <summary>
        /// The properties array and saveChanges reach the base exactly as given, and its return
        /// value comes back unchanged.
        /// </summary>
        int IRepository<dt_task_number>.UpdateRange<TSource>(IEnumerable<TSource> entities, string[] properties, bool saveChanges)
        {
            return this.UpdateRange<TSource>(entities, properties, saveChanges);
        }
        #endregion
    }
}
