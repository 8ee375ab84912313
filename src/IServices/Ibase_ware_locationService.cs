/*
 * Service contract for base_ware_location that adds nothing to the generic IService members.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;

namespace RaldaDex.IServices
{
	public interface Ibase_ware_locationService : IService<base_ware_location>
	{
    }
}
