/*
 * Repository for Sys_Dictionary rows. RepositoryBase supplies the data access over the injected
 * VOLContext, and Instance resolves ISys_DictionaryRepository from the Autofac container.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【Sys_Dictionary】表数据仓储层接口实现  
	/// </summary> 
        public class Sys_DictionaryRepository : RepositoryBase<Sys_Dictionary>, ISys_DictionaryRepository, IDependency
		{

			public Sys_DictionaryRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// The container is consulted on every access, and no reference is cached here.
		    /// </summary>
		    public static ISys_DictionaryRepository Instance
		    { get { return AutofacContainerModule.GetService<ISys_DictionaryRepository>(); } }

		}
}
