/*
 * Service contract for base_routing_table that adds nothing to the generic IService members.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;

namespace RaldaDex.IServices
{
	public interface Ibase_routing_tableService : IService<base_routing_table>
	{
    }
}
