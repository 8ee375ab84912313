/*
 * Data-access contract for one entity type: expression lookups, ordered and paged queries, writes
 * that persist only when saveChanges is true, a transaction wrapper, and raw SQL through
 * DapperContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DORDEBEX_Core.Dapper;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Utilities;
using Microsoft.EntityFrameworkCore.Query;

namespace DORDEBEX_Core.BaseProvider
{
    public interface IRepository<TEntity> where TEntity : class
    {
        ISqlDapper DapperContext { get; }

        /// <summary>
        /// 在事务中执行action:返回Status为true时提交,否则回滚;异常时回滚并抛出
        /// </summary>
        WebResponseContent DbContextBeginTransaction(Func<WebResponseContent> action);

        TEntity FindFirst(Expression<Func<TEntity, bool>> predicate);

        List<TEntity> Find(Expression<Func<TEntity, bool>> predicate);

        /// <summary>
        /// orderBy is a lambda that builds a dictionary from key to direction; the order of its
        /// entries sets sort priority.
        /// </summary>
        IQueryable<TEntity> FindAsIQueryable(Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, Dictionary<object, QueryOrderBy>>> orderBy = null);

        IIncludableQueryable<TEntity, TProperty> Include<TProperty>(Expression<Func<TEntity, TProperty>> incluedProperty);

        /// <summary>
        /// rowcount is the total of matching rows and is filled only when returnRowCount is true.
        /// </summary>
        List<TEntity> QueryByPage(int pageIndex, int pagesize, out int rowcount, Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, Dictionary<object, QueryOrderBy>>> orderBy, bool returnRowCount = true);

        /// <summary>
        /// Returns the SaveChanges count, or 0 when the change is only tracked.
        /// </summary>
        int Add(TEntity entity, bool saveChanges = false);

        int Update(TEntity entity, bool saveChanges = false);

        int UpdateRange<TSource>(IEnumerable<TSource> entities, string[] properties, bool saveChanges = false);

        int Delete(TEntity entity, bool saveChanges = false);
    }
}
