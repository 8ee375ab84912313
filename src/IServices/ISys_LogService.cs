/*
 * Service contract for Sys_Log that adds nothing to the generic IService members.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;

namespace RaldaDex.IServices
{
	public interface ISys_LogService : IService<Sys_Log>
	{
    }
}
