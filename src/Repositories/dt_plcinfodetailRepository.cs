/*
 * Repository for dt_plcinfodetail rows. RepositoryBase supplies the data access over the injected
 * VOLContext, and Instance resolves Idt_plcinfodetailRepository from Autofac.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【dt_plcinfodetail】表数据仓储层接口实现  
	/// </summary> 
        public class dt_plcinfodetailRepository : RepositoryBase<dt_plcinfodetail>, Idt_plcinfodetailRepository, IDependency
		{

			public dt_plcinfodetailRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// The container is consulted on every access, and no reference is cached here.
		    /// </summary>
		    public static Idt_plcinfodetailRepository Instance
		    { get { return AutofacContainerModule.GetService<Idt_plcinfodetailRepository>(); } }

		}
}
