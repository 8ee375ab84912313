/*
 * Repository for InterfaceInfo records, taking all of its query and save behaviour from
 * RepositoryBase over the VOLContext database context.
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
	/// InterfaceInfo仓储实现
	/// </summary>
	public class InterfaceInfoRepository : RepositoryBase<InterfaceInfo>, IInterfaceInfoRepository
	{
		public InterfaceInfoRepository(VOLContext dbContext)
		: base(dbContext)
		{}
		/// <summary>
		/// Asks the Autofac container for the registered interface on every read, so code without
		/// constructor injection can still reach the repository.
		/// </summary>
		public static IInterfaceInfoRepository Instance
		{
		  get { return AutofacContainerModule.GetService<IInterfaceInfoRepository>(); }
		}
		ISqlDapper IRepository<InterfaceInfo>.DapperContext
		{
		   get { return base.DapperContext; }
		}
	}
}
