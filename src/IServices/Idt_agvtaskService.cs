/*
 * Service contract for dt_agvtask that adds nothing to the generic IService members.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;

namespace RaldaDex.IServices
{
	public interface Idt_agvtaskService : IService<dt_agvtask>
	{
    }
}
