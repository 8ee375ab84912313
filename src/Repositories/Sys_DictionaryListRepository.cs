/*
 * Repository for Sys_DictionaryList rows. RepositoryBase supplies the data access over the
 * VOLContext passed to the constructor, and Instance resolves ISys_DictionaryListRepository from
 * the Autofac container.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【Sys_DictionaryList】表数据仓储层接口实现  
	/// </summary> 
        public class Sys_DictionaryListRepository : RepositoryBase<Sys_DictionaryList>, ISys_DictionaryListRepository, IDependency
		{

			public Sys_DictionaryListRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// The container is consulted on every access, and no reference is cached here.
		    /// </summary>
		    public static ISys_DictionaryListRepository Instance
		    { get { return AutofacContainerModule.GetService<ISys_DictionaryListRepository>(); } }

		}
}
