/*
 * Generic CRUD service for one entity type over its repository. Records are identified by the
 * property marked [Key], which is found once per entity type. Update and Del turn a raw key into
 * an equality predicate with KeyEquals. Every write is saved at once, and loosely typed input is
 * converted through JSON tokens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using Newtonsoft.Json.Linq;

namespace DORDEBEX_Core.BaseProvider
{
    public abstract class ServiceBase<T, TRepository> : IService<T>
        where T : class
        where TRepository : IRepository<T>
    {
        /// <summary>
        /// Reassignable through Init, so a derived service can replace the repository after
        /// construction.
        /// </summary>
        protected TRepository repository;

        /// <summary>
        /// GetPageData的排序
        /// </summary>
        protected Expression<Func<T, Dictionary<object, QueryOrderBy>>> OrderByExpression { get; set; }

        public ServiceBase(TRepository repository)
        {
            this.repository = repository;
        }

        protected void Init(TRepository repository)
        {
            this.repository = repository;
        }

        public virtual PageGridData<T> GetPageData(PageDataOptions options)
        {
            // All rows are included (x => true) and total is always counted; a null
            // OrderByExpression leaves the page unsorted.
            var rows = repository.QueryByPage(options.Page, options.Rows, out int total, x => true, OrderByExpression);
            return new PageGridData<T> { rows = rows, total = total };
        }

        public virtual WebResponseContent Add(SaveModel saveDataModel)
        {
            T entity = JObject.FromObject(saveDataModel.MainData).ToObject<T>();
            repository.Add(entity, true);
            return WebResponseContent.Instance.OK("新增成功", entity);
        }

        /// <summary>
        /// 按MainData中的主键找到数据,只更新MainData中给出的字段
        /// </summary>
        public virtual WebResponseContent Update(SaveModel saveModel)
        {
            PropertyInfo key = KeyProperty;
            // The copy is case-insensitive, so "user_id" matches User_Id; two keys that differ
            // only in case make it throw.
            var fields = new Dictionary<string, object>(saveModel.MainData, StringComparer.OrdinalIgnoreCase);
            if (!fields.TryGetValue(key.Name, out object keyValue))
            {
                return WebResponseContent.Instance.Error($"未传入主键{key.Name}");
            }
            T entity = repository.FindFirst(KeyEquals(keyValue));
            if (entity == null)
            {
                return WebResponseContent.Instance.Error($"未找到该数据,{key.Name}:{keyValue}");
            }
            // The key itself is never overwritten, and names that are not on the entity are
            // ignored.
            foreach (PropertyInfo property in typeof(T).GetProperties().Where(p => p != key && fields.ContainsKey(p.Name)))
            {
                object value = fields[property.Name];
                // For example, the string "5" becomes int? 5; a value that cannot be converted
                // throws.
                property.SetValue(entity, value == null ? null : JToken.FromObject(value).ToObject(property.PropertyType));
            }
            repository.Update(entity, true);
            return WebResponseContent.Instance.OK("修改成功", entity);
        }

        public virtual WebResponseContent Del(object[] keys, bool delList = true)
        {
            // Unknown keys are skipped and each delete is saved on its own; the reply is OK
            // regardless.
            foreach (object keyValue in keys)
            {
                T entity = repository.FindFirst(KeyEquals(keyValue));
                if (entity != null)
                {
                    repository.Delete(entity, true);
                }
            }
            return WebResponseContent.Instance.OK("删除成功");
        }

        /// <summary>
        /// A type without a [Key] property throws during static initialization, which surfaces as a
        /// TypeInitializationException; if there are several, only one is used.
        /// </summary>
        private static readonly PropertyInfo KeyProperty = typeof(T).GetProperties().First(p => p.IsDefined(typeof(KeyAttribute), false));

        private static Expression<Func<T, bool>> KeyEquals(object keyValue)
        {
            PropertyInfo key = KeyProperty;
            // The raw key is converted to the key's type first; for example, a Guid in string form
            // becomes a Guid.
            object value = JToken.FromObject(keyValue).ToObject(key.PropertyType);
            ParameterExpression x = Expression.Parameter(typeof(T), "x");
            // The value is held in a StrongBox field rather than a constant, so EF Core sends it
            // as a query parameter instead of inlining it.
            Expression parameter = Expression.Convert(Expression.Field(Expression.Constant(new StrongBox<object>(value)), "Value"), key.PropertyType);
            return Expression.Lambda<Func<T, bool>>(Expression.Equal(Expression.Property(x, key), parameter), x);
        }
    }
}
