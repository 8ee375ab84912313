/*
 * Repository for dt_plcinfohead rows. RepositoryBase supplies the data access over the injected
 * VOLContext, and Instance resolves Idt_plcinfoheadRepository from Autofac.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;

namespace RaldaDex.Repositories {
	/// <summary>
	/// 【dt_plcinfohead】表数据仓储层接口实现  
	/// </summary> 
        public class dt_plcinfoheadRepository : RepositoryBase<dt_plcinfohead>, Idt_plcinfoheadRepository, IDependency
		{

			public dt_plcinfoheadRepository(VOLContext dbContext)
                  : base(dbContext)
            {
            }

		    /// <summary>
		    /// The container is consulted on every access, and no reference is cached here.
		    /// </summary>
		    public static Idt_plcinfoheadRepository Instance
		    { get { return AutofacContainerModule.GetService<Idt_plcinfoheadRepository>(); } }

		}
}
