/*
 * Implements IRepository over the injected VOLContext. Reads query the entity's DbSet directly.
 * Writes only stage changes and call SaveChanges when saveChanges is true, so several writes can
 * be saved together, for example inside DbContextBeginTransaction. FindAsIQueryable turns an
 * orderBy lambda into chained OrderBy/ThenBy calls, and QueryByPage reuses it. DapperContext wraps
 * the same context, so raw SQL shares its connection and open transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DORDEBEX_Core.Dapper;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace DORDEBEX_Core.BaseProvider
{
    public abstract class RepositoryBase<TEntity> : IRepository<TEntity> where TEntity : class
    {
        protected VOLContext DbContext { get; }

        public RepositoryBase(VOLContext dbContext)
        {
            DbContext = dbContext;
        }

        public ISqlDapper DapperContext
        {
            get { return new SqlDapper(DbContext); }
        }

        public WebResponseContent DbContextBeginTransaction(Func<WebResponseContent> action)
        {
            using (var transaction = DbContext.Database.BeginTransaction())
            {
                try
                {
                    WebResponseContent content = action();
                    // The action's own result decides the outcome: Status false rolls back
                    // everything written inside it, yet the content is still returned.
                    if (content.Status)
                    {
                        transaction.Commit();
                    }
                    else
                    {
                        transaction.Rollback();
                    }
                    return content;
                }
                catch (Exception)
                {
                    // The transaction is rolled back before rethrowing, and the bare throw keeps
                    // the original stack trace.
                    transaction.Rollback();
                    throw;
                }
            }
        }

        public TEntity FindFirst(Expression<Func<TEntity, bool>> predicate)
        {
            // Returns null when nothing matches; no order is applied to the query.
            return DbContext.Set<TEntity>().FirstOrDefault(predicate);
        }

        public virtual List<TEntity> Find(Expression<Func<TEntity, bool>> predicate)
        {
            return DbContext.Set<TEntity>().Where(predicate).ToList();
        }

        /// <summary>
        /// orderBy: x => new Dictionary&lt;object, QueryOrderBy&gt;() { { x.A, QueryOrderBy.Desc }, { x.B, QueryOrderBy.Asc } }
        /// </summary>
        public IQueryable<TEntity> FindAsIQueryable(Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, Dictionary<object, QueryOrderBy>>> orderBy = null)
        {
            IQueryable<TEntity> query = DbContext.Set<TEntity>().Where(predicate);
            // Without orderBy, or with one whose body is not a collection initializer (such as a
            // lambda returning a dictionary variable), the filtered query is returned unsorted.
            if (orderBy?.Body is not ListInitExpression listInit)
            {
                return query;
            }
            // The first entry becomes OrderBy and each later one ThenBy, so entry order is sort
            // priority: {A: Desc, B: Asc} yields OrderByDescending(A).ThenBy(B).
            string method = "OrderBy";
            foreach (ElementInit item in listInit.Initializers)
            {
                // Keys are typed object, so a value-type property such as an int arrives inside a
                // Convert node; unwrapping it gives the real key type.
                Expression key = item.Arguments[0] is UnaryExpression { NodeType: ExpressionType.Convert } convert ? convert.Operand : item.Arguments[0];
                // The direction is compiled and run on its own, so it must not use the entity
                // parameter; any value other than Desc sorts ascending.
                var order = (QueryOrderBy)Expression.Lambda(item.Arguments[1]).Compile().DynamicInvoke();
                // The key lambda reuses orderBy's own parameter, so it stays bound.
                query = query.Provider.CreateQuery<TEntity>(Expression.Call(typeof(Queryable), order == QueryOrderBy.Desc ? method + "Descending" : method,
                    new[] { typeof(TEntity), key.Type }, query.Expression, Expression.Quote(Expression.Lambda(key, orderBy.Parameters))));
                method = "ThenBy";
            }
            return query;
        }

        public IIncludableQueryable<TEntity, TProperty> Include<TProperty>(Expression<Func<TEntity, TProperty>> incluedProperty)
        {
            return DbContext.Set<TEntity>().Include(incluedProperty);
        }

        /// <summary>
        /// pageIndex从1开始
        /// </summary>
        public List<TEntity> QueryByPage(int pageIndex, int pagesize, out int rowcount, Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, Dictionary<object, QueryOrderBy>>> orderBy, bool returnRowCount = true)
        {
            IQueryable<TEntity> query = FindAsIQueryable(predicate, orderBy);
            rowcount = returnRowCount ? query.Count() : 0;
            // Page 3 with 20 rows skips 40 and takes 20.
            return query.Skip((pageIndex - 1) * pagesize).Take(pagesize).ToList();
        }

        public int Add(TEntity entity, bool saveChanges = false)
        {
            DbContext.Set<TEntity>().Add(entity);
            // Without saveChanges the entity is only tracked and 0 is returned; a later
            // SaveChanges on this context writes it.
            return saveChanges ? DbContext.SaveChanges() : 0;
        }

        public int Update(TEntity entity, bool saveChanges = false)
        {
            DbContext.Set<TEntity>().Update(entity);
            // Update marks every property modified, so all columns are written, not only the
            // changed ones.
            return saveChanges ? DbContext.SaveChanges() : 0;
        }

        /// <summary>
        /// properties为空时更新全部字段
        /// </summary>
        public int UpdateRange<TSource>(IEnumerable<TSource> entities, string[] properties, bool saveChanges = false)
        {
            foreach (TSource entity in entities)
            {
                var entry = DbContext.Entry((object)entity);
                if (properties == null || properties.Length == 0)
                {
                    entry.State = EntityState.Modified;
                    continue;
                }
                foreach (string property in properties)
                {
                    // Each name must be a mapped property of the entity, otherwise Property
                    // throws.
                    entry.Property(property).IsModified = true;
                }
            }
            return saveChanges ? DbContext.SaveChanges() : 0;
        }

        public int Delete(TEntity entity, bool saveChanges = false)
        {
            DbContext.Set<TEntity>().Remove(entity);
            return saveChanges ? DbContext.SaveChanges() : 0;
        }
    }
}
