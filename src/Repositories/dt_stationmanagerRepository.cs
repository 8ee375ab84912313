/*
 * Repository for dt_stationmanager records over VOLContext, built on RepositoryBase. It adds a
 * container-backed static accessor and interface access to the Dapper context.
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
	/// dt_stationmanager仓储实现
	/// </summary>
	public class dt_stationmanagerRepository : RepositoryBase<dt_stationmanager>, Idt_stationmanagerRepository
	{
		public dt_stationmanagerRepository(VOLContext dbContext)
		: base(dbContext)
		{}
		public static Idt_stationmanagerRepository Instance
		{
		  get { return AutofacContainerModule.GetService<Idt_stationmanagerRepository>(); }
		}
		/// <summary>
		/// Explicit implementation so that callers holding Idt_stationmanagerRepository get the
		/// same Dapper context as the base repository.
		/// </summary>
		ISqlDapper IRepository<dt_stationmanager>.DapperContext
		{
		   get { return base.DapperContext; }
		}
	}
}
