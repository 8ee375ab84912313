/*
 * Declares the stock-location service contract, which adds a single stock deletion operation to
 * IService.
 */
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Entity.DomainModels;
using Newtonsoft.Json.Linq;
using DORDEBEX_Core.Utilities;

namespace RaldaDex.IServices
{
	public interface IVV_StockLocationService : IService<VV_StockLocation>
	{
        /// <summary>
        /// The whole deletion request arrives as one DeleteStockRequest object.
        /// </summary>
        WebResponseContent DelStock(DeleteStockRequest request);
    }
}
