/*
 * Repository for JROutBind records. It builds on RepositoryBase with the shared VOLContext and
 * adds only container lookup and Dapper access.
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
	/// JROutBind仓储实现
	/// </summary>
	public class JROutBindRepository : RepositoryBase<JROutBind>, IJROutBindRepository
	{
		public JROutBindRepository(VOLContext dbContext)
		: base(dbContext)
		{}
		public static IJROutBindRepository Instance
		{
		  get { return AutofacContainerModule.GetService<IJROutBindRepository>(); }
		}
		/// <summary>
		/// Implemented explicitly, so the Dapper context is visible only through the
		/// IRepository&lt;JROutBind&gt; interface and returns the base class's instance.
		/// </summary>
		ISqlDapper IRepository<JROutBind>.DapperContext
		{
		   get { return base.DapperContext; }
		}
	}
}
