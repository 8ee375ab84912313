/*
 * Repository for dt_dispatchmanagement records. It relies completely on RepositoryBase with
 * VOLContext and only adds interface-level access.
 */
using DORDEBEX_Core.Dapper;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;


namespace RaldaDex.Repositories
{
	/// <summary>
	/// dt_dispatchmanagement仓储实现
	/// </summary>
	public class dt_dispatchmanagementRepository : RepositoryBase<dt_dispatchmanagement>, Idt_dispatchmanagementRepository
	{
		public dt_dispatchmanagementRepository(VOLContext dbContext)
		: base(dbContext)
		{}
		/// <summary>
		/// Gives static access to the repository through AutofacContainerModule. It resolves the
		/// interface type, not this concrete class.
		/// </summary>
		public static Idt_dispatchmanagementRepository Instance
		{
		  get { return AutofacContainerModule.GetService<Idt_dispatchmanagementRepository>(); }
		}
		/// <summary>
		/// The interface member returns base.DapperContext unchanged, so the Dapper context and the
		/// base repository stay the same object.
		/// </summary>
		ISqlDapper IRepository<dt_dispatchmanagement>.DapperContext
		{
		   get { return base.DapperContext; }
		}
	}
}
