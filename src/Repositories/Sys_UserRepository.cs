/*
 * Repository for Sys_User rows, with data access from RepositoryBase over the injected VOLContext
 * and Instance resolving ISys_UserRepository from Autofac.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【Sys_User】表数据仓储层接口实现  
	/// </summary> 
        public class Sys_UserRepository : RepositoryBase<Sys_User>, ISys_UserRepository, IDependency
		{

			public Sys_UserRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// The container is consulted on every access, and no reference is cached here.
		    /// </summary>
		    public static ISys_UserRepository Instance
		    { get { return AutofacContainerModule.GetService<ISys_UserRepository>(); } }

		}
}
