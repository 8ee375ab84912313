/*
 * Service contract for dt_agvtask_hty that adds nothing to the generic IService members.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;

namespace RaldaDex.IServices
{
	public interface Idt_agvtask_htyService : IService<dt_agvtask_hty>
	{
    }
}
