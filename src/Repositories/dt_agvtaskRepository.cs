/*
 * Repository for dt_agvtask rows, with data access from RepositoryBase over the injected
 * VOLContext and Instance resolving Idt_agvtaskRepository from Autofac.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【dt_agvtask】表数据仓储层接口实现  
	/// </summary> 
        public class dt_agvtaskRepository : RepositoryBase<dt_agvtask>, Idt_agvtaskRepository, IDependency
		{

			public dt_agvtaskRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// The container is consulted on every access, and no reference is cached here.
		    /// </summary>
		    public static Idt_agvtaskRepository Instance
		    { get { return AutofacContainerModule.GetService<Idt_agvtaskRepository>(); } }

		}
}
