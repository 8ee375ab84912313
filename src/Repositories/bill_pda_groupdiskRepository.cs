/*
 * Data access for bill_pda_groupdisk rows, resting on RepositoryBase with an injected VOLContext,
 * plus a static Instance for callers outside dependency injection.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【bill_pda_groupdisk】表数据仓储层接口实现  
	/// </summary> 
        public class bill_pda_groupdiskRepository : RepositoryBase<bill_pda_groupdisk>, Ibill_pda_groupdiskRepository, IDependency
		{

			public bill_pda_groupdiskRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// Looks the interface up in the Autofac container on each read; nothing is cached
		    /// here.
		    /// </summary>
		    public static Ibill_pda_groupdiskRepository Instance
		    { get { return AutofacContainerModule.GetService<Ibill_pda_groupdiskRepository>(); } }

		}
}
