/*
 * Archives a finished automated-vehicle transport task by copying a dt_agvtask row into a new
 * dt_agvtask_hty record, then adding that record through the inherited repository base. The
 * repository is built over the EF Core VOLContext and can also be fetched from the Autofac
 * container through Instance. The explicit IRepository members at the end only forward to the
 * same-named members inherited from RepositoryBase, so callers holding the interface get the base
 * behaviour.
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
    /// dt_agvtask_history表的数据模型操作
    /// </summary>
    public class dt_agvtask_htyRepository : RepositoryBase<dt_agvtask_hty>, Idt_agvtask_htyRepository
    {
        /// <summary>
        /// Passes the EF Core context straight to RepositoryBase; this class keeps no state of its
        /// own.
        /// </summary>
        public dt_agvtask_htyRepository(VOLContext dbContext)
         : base(dbContext)
        { }
        /// <summary>
        /// Asks the Autofac container on every read instead of caching a copy, so the lifetime of
        /// what comes back follows the container registration.
        /// </summary>
        public static Idt_agvtask_htyRepository Instance
        {
            get { return AutofacContainerModule.GetService<Idt_agvtask_htyRepository>(); }
        }
        /// <summary>
        /// Builds the history row field by field from agvtask. operatetype is written into both
        /// agv_operatetype and agv_taskstate, and the completion fields are set here rather than
        /// copied from the task.
        /// </summary>
        public void AddTaskHistory(dt_agvtask agvtask,string operatetype)
        {
            // The completion date and the finished time each read DateTime.Now separately, so they
            // can differ by a few ticks. The completor is always the fixed text AGV, whichever
            // user created the task.
            dt_agvtask_hty dt_agvtask_hty = new dt_agvtask_hty() 
            {
                agv_materbarcode=agvtask.agv_materbarcode,
                agv_barcode=agvtask.agv_barcode,
                agv_completedate=DateTime.Now,
                agv_compeletor="AGV",
                agv_code=agvtask.agv_code,
                agv_createtime=agvtask.agv_createtime,
                agv_fromaddress=agvtask.agv_fromaddress,
                agv_finishedtime=DateTime.Now,
                agv_grade=agvtask.agv_grade,
                agv_id=agvtask.agv_id,
                agv_materielid=agvtask.agv_materielid,
                agv_operatetype=operatetype,
                agv_qty=agvtask.agv_qty,
                agv_realesstime=agvtask.agv_realesstime,
                agv_tasknum=agvtask.agv_tasknum,
                agv_taskstate=operatetype,
                agv_tasktype=agvtask.agv_tasktype,
                agv_toaddress=agvtask.agv_toaddress,
                agv_userid=agvtask.agv_userid,
                agv_worktype=agvtask.agv_worktype,
                hty_pkid=new Guid(),
            };
            // Only the new history row is added, with the flag passed as true; this method never
            // changes or removes the source dt_agvtask row.
            Add(dt_agvtask_hty, true);
        }
        #region
        /// <summary>
        /// Inside these explicit implementations, this.X binds to the public member inherited from
        /// RepositoryBase, not back to the explicit member, so none of them calls itself.
        /// </summary>
        DORDEBEX_Core.Dapper.ISqlDapper IRepository<dt_agvtask_hty>.DapperContext
        {
            get
            {
                return this.DapperContext;
            }
        }
        /// <summary>
        /// Both the predicate and the orderBy expression go to the base unchanged.
        /// </summary>
        IQueryable<dt_agvtask_hty> IRepository<dt_agvtask_hty>.FindAsIQueryable(System.Linq.Expressions.Expression<Func<dt_agvtask_hty, bool>> predicate, System.Linq.Expressions.Expression<Func<dt_agvtask_hty, Dictionary<object, DORDEBEX_Core.Enums.QueryOrderBy>>> orderBy)
        {
            return this.FindAsIQueryable(predicate, orderBy);
        }

        Microsoft.EntityFrameworkCore.Query.IIncludableQueryable<dt_agvtask_hty, TProperty> IRepository<dt_agvtask_hty>.Include<TProperty>(System.Linq.Expressions.Expression<Func<dt_agvtask_hty, TProperty>> incluedProperty)
        {
            return this.Include<TProperty>(incluedProperty);
        }

        /// <summary>
        /// rowcount is filled by the base call, and returnRowCount is passed through as given.
        /// </summary>
        List<dt_agvtask_hty> IRepository<dt_agvtask_hty>.QueryByPage(int pageIndex, int pagesize, out int rowcount, System.Linq.Expressions.Expression<Func<dt_agvtask_hty, bool>> predicate, System.Linq.Expressions.Expression<Func<dt_agvtask_hty, Dictionary<object, DORDEBEX_Core.Enums.QueryOrderBy>>> orderBy, bool returnRowCount)
        {
            return this.QueryByPage(pageIndex, pagesize, out rowcount, predicate, orderBy, returnRowCount);
        }

        /// <summary>
        /// saveChanges and the properties list are passed through unchanged, and the base result is
        /// returned as is.
        /// </summary>
        int IRepository<dt_agvtask_hty>.UpdateRange<TSource>(IEnumerable<TSource> entities, string[] properties, bool saveChanges)
        {
            return this.UpdateRange<TSource>(entities, properties, saveChanges);
        }
        #endregion
    }
}
