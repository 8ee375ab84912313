/*
 * Service contract for bill_group_stock that adds nothing to the generic IService members.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;

namespace RaldaDex.IServices
{
	public interface Ibill_group_stockService : IService<bill_group_stock>
	{
    }
}
