/*
 * Repository for equipment records. It builds on RepositoryBase with VOLContext and adds only
 * container lookup and Dapper access.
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
	/// equipment仓储实现
	/// </summary>
	public class equipmentRepository : RepositoryBase<equipment>, IequipmentRepository
	{
		public equipmentRepository(VOLContext dbContext)
		: base(dbContext)
		{}
		/// <summary>
		/// Each read fetches IequipmentRepository from AutofacContainerModule. The instance's
		/// lifetime depends on how the container registered it.
		/// </summary>
		public static IequipmentRepository Instance
		{
		  get { return AutofacContainerModule.GetService<IequipmentRepository>(); }
		}
		ISqlDapper IRepository<equipment>.DapperContext
		{
		   get { return base.DapperContext; }
		}
	}
}
