/*
 * Declares the handheld pallet-grouping service contract, which adds one grouping operation to
 * IService.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;
using Newtonsoft.Json.Linq;
using DORDEBEX_Core.Utilities;

namespace RaldaDex.IServices
{
	public interface Ibill_pda_groupdiskService : IService<bill_pda_groupdisk>
	{
        /// <summary>
        /// Unlike the other services, it returns an MESback object instead of a WebResponseContent.
        /// </summary>
        MESback GroupStock(PDAGroupRequest saveModel);
    }
}
