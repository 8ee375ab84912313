/*
 * Reads VV_Dispatch rows and turns them into JobOptions for scheduling. One path keeps only
 * dispatches whose JobName matches a PLC info head name. The other maps every matched dispatch and
 * marks it as not connected to a PLC. Both paths go through the Find override, and each new job
 * starts with IsStart false and no JobParams.
 */
using DORDEBEX_Core.Dapper;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using System.Linq.Expressions;
using DORDEBEX_Common.CutomerModel;
using System.Collections.Generic;
using System.Linq;


namespace RaldaDex.Repositories
{
	/// <summary>
	/// VV_Dispatch仓储实现
	/// </summary>
	public class VV_DispatchRepository : RepositoryBase<VV_Dispatch>, IVV_DispatchRepository
	{
		public VV_DispatchRepository(VOLContext dbContext)
		: base(dbContext)
		{}
		public static IVV_DispatchRepository Instance
		{
		  get { return AutofacContainerModule.GetService<IVV_DispatchRepository>(); }
		}

        /// <summary>
        /// Overridden only to pass the predicate to the base Find. Both JobOptions builders below
        /// call this method, so a change here affects them too.
        /// </summary>
        public override List<VV_Dispatch> Find(Expression<System.Func<VV_Dispatch, bool>> predicate)
        {
            return base.Find(predicate);
        }
        /// <summary>
        /// Inner-joins the dispatches with PLC info heads by JobName equal to plcinfo_name. For
        /// example, dispatches A and B against heads A and A give two jobs for A and none for B.
        /// </summary>
        public List<JobOptions> FindToJobOptions(Expression<System.Func<VV_Dispatch, bool>> predicate)
        {
			var jobOptionList = new List<JobOptions>();
			var dispatchList = Find(predicate);
			// The predicate is always true, so every PLC info head is loaded, and the join then
			// runs in memory over the two lists.
			var plcInfoHeads = dt_plcinfoheadRepository.Instance.Find(m => true);

			var joined = dispatchList.Join(plcInfoHeads, x => x.JobName, y => y.plcinfo_name, (x, y) => new { x.AssemblyName, x.BeginTime, x.ClassName, x.Cron, x.CycleRuntiems, x.EndTime, x.IntervalSecond, x.JobGroup, x.JobName, x.Remark, x.TriggerType }).ToList();

			for (int i = 0; i < joined.Count; i++)
			{
				var job = new JobOptions()
				{
					AssemblyName = joined[i].AssemblyName,
					BeginTime = joined[i].BeginTime,
					ClassName = joined[i].ClassName,
					Cron = joined[i].Cron,
					CycleRunTimes = joined[i].CycleRuntiems.GetValueOrDefault(),
					EndTime = joined[i].EndTime,
					IntervalSecond = joined[i].IntervalSecond,
					IsStart = false,
					JobGroup = joined[i].JobGroup,
					JobName = joined[i].JobName,
					JobParams = null,
					Remark = joined[i].Remark,
					TriggerType = joined[i].TriggerType,
				};
				jobOptionList.Add(job);
			}
			return jobOptionList;
        }
        /// <summary>
        /// Unlike FindToJobOptions, this needs no PLC head match. Every dispatch the predicate
        /// returns becomes one job, in the order Find returns them.
        /// </summary>
        public List<JobOptions> FindJobOptions(Expression<System.Func<VV_Dispatch, bool>> predicate)
        {
			var jobOptionList = new List<JobOptions>();
			var dispatchList = Find(predicate);

            for (int i = 0; i < dispatchList.Count; i++)
			{
				var job = new JobOptions()
				{
					AssemblyName = dispatchList[i].AssemblyName,
					BeginTime = dispatchList[i].BeginTime,
					ClassName = dispatchList[i].ClassName,
					Cron = dispatchList[i].Cron,
					CycleRunTimes = dispatchList[i].CycleRuntiems.GetValueOrDefault(),
					EndTime = dispatchList[i].EndTime,
					IntervalSecond = dispatchList[i].IntervalSecond,
					IsStart = false,
					JobGroup = dispatchList[i].JobGroup,
					JobName = dispatchList[i].JobName,
					JobParams = null,
					Remark = dispatchList[i].Remark,
					TriggerType = dispatchList[i].TriggerType,
                    PLCConnectState = "未连接PLC"
                };
				jobOptionList.Add(job);
			}
			return jobOptionList;
        }
		ISqlDapper IRepository<VV_Dispatch>.DapperContext
		{
		   get { return base.DapperContext; }
		}
	}
}
