/*
 * Repository for Sys_Log rows, with data access from RepositoryBase over the injected VOLContext
 * and Instance resolving ISys_LogRepository from Autofac.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【Sys_Log】表数据仓储层接口实现  
	/// </summary> 
        public class Sys_LogRepository : RepositoryBase<Sys_Log>, ISys_LogRepository, IDependency
		{

			public Sys_LogRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// The container is consulted on every access, and no reference is cached here.
		    /// </summary>
		    public static ISys_LogRepository Instance
		    { get { return AutofacContainerModule.GetService<ISys_LogRepository>(); } }

		}
}
