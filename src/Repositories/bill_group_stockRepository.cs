/*
 * Data access for bill_group_stock rows, built on RepositoryBase with an injected VOLContext and
 * reachable through a static container lookup.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【bill_group_stock】表数据仓储层接口实现  
	/// </summary> 
        public class bill_group_stockRepository : RepositoryBase<bill_group_stock>, Ibill_group_stockRepository, IDependency
		{

			public bill_group_stockRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// Resolved from the Autofac container on every read rather than stored, so the
		    /// registration decides the lifetime.
		    /// </summary>
		    public static Ibill_group_stockRepository Instance
		    { get { return AutofacContainerModule.GetService<Ibill_group_stockRepository>(); } }

		}
}
