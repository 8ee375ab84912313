/*
 * Service contract for equipment that adds nothing to the generic IService members.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;

namespace RaldaDex.IServices
{
	public interface IequipmentService : IService<equipment>
	{
    }
}
