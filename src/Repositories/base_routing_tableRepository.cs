/*
 * Data access for base_routing_table rows through the shared RepositoryBase; the container builds
 * it with a VOLContext, and Instance offers a static lookup.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【base_routing_table】表数据仓储层接口实现  
	/// </summary> 
        public class base_routing_tableRepository : RepositoryBase<base_routing_table>, Ibase_routing_tableRepository, IDependency
		{

			public base_routing_tableRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// Asks the Autofac container again on every read instead of caching the result, so the
		    /// lifetime comes from the registration.
		    /// </summary>
		    public static Ibase_routing_tableRepository Instance
		    { get { return AutofacContainerModule.GetService<Ibase_routing_tableRepository>(); } }

		}
}
