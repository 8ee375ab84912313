/*
 * Service contract for dt_plcinfodetail that adds nothing to the generic IService members.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;

namespace RaldaDex.IServices
{
	public interface Idt_plcinfodetailService : IService<dt_plcinfodetail>
	{
    }
}
