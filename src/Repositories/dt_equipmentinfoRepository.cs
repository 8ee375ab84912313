/*
 * Repository for dt_equipmentinfo records over VOLContext. It exposes a static container lookup
 * and passes through the base Dapper context for the interface.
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
	/// dt_equipmentinfo仓储实现
	/// </summary>
	public class dt_equipmentinfoRepository : RepositoryBase<dt_equipmentinfo>, Idt_equipmentinfoRepository
	{
		public dt_equipmentinfoRepository(VOLContext dbContext)
		: base(dbContext)
		{}
		/// <summary>
		/// Resolves Idt_equipmentinfoRepository from the container each time it is read. No result
		/// is cached inside this class.
		/// </summary>
		public static Idt_equipmentinfoRepository Instance
		{
		  get { return AutofacContainerModule.GetService<Idt_equipmentinfoRepository>(); }
		}
		ISqlDapper IRepository<dt_equipmentinfo>.DapperContext
		{
		   get { return base.DapperContext; }
		}
	}
}
