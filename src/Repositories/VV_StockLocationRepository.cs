/*
 * Repository for VV_StockLocation records on the shared VOLContext. It adds a container-resolved
 * static accessor and re-exposes the base Dapper context through the interface.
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
	/// VV_StockLocation仓储实现
	/// </summary>
	public class VV_StockLocationRepository : RepositoryBase<VV_StockLocation>, IVV_StockLocationRepository
	{
		public VV_StockLocationRepository(VOLContext dbContext)
		: base(dbContext)
		{}
		/// <summary>
		/// Each get makes a new GetService call for IVV_StockLocationRepository. Whatever lifetime
		/// the container registered decides which instance comes back.
		/// </summary>
		public static IVV_StockLocationRepository Instance
		{
		  get { return AutofacContainerModule.GetService<IVV_StockLocationRepository>(); }
		}
		ISqlDapper IRepository<VV_StockLocation>.DapperContext
		{
		   get { return base.DapperContext; }
		}
	}
}
