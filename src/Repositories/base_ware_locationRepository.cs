/*
 * Data access for base_ware_location rows through the shared RepositoryBase; the container builds
 * it with a VOLContext, and Instance gives a static lookup for code without injection.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【base_ware_location】表数据仓储层接口实现  
	/// </summary> 
        public class base_ware_locationRepository : RepositoryBase<base_ware_location>, Ibase_ware_locationRepository, IDependency
		{

			public base_ware_locationRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// Each read goes back to the Autofac container, so what callers get depends on how the
		    /// interface is registered.
		    /// </summary>
		    public static Ibase_ware_locationRepository Instance
		    { get { return AutofacContainerModule.GetService<Ibase_ware_locationRepository>(); } }

		}
}
