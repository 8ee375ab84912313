/*
 * Deletes a stock record after outbound handling, inside a database transaction, and refuses when
 * an AGV task still references the stock's barcode. DelStock finds the stock by id and resolves
 * its location. It then looks for a matching task and deletes only if none exists. Any exception
 * becomes an error response rather than propagating.
 */
using System;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using RaldaDex.Repositories;

namespace RaldaDex.Services
{
    /// <summary>
    /// 库存数据接口实现类
    /// </summary>
    public class VV_StockLocationService : ServiceBase<VV_StockLocation, IVV_StockLocationRepository>, IVV_StockLocationService, IDependency
    {
        /// <summary>
        /// 出库管理接口
        /// </summary>
        public WebResponseContent DelStock(DeleteStockRequest request)
        {   
            //出库完成后删除库存
            WebResponseContent content = new WebResponseContent();
            try
            {
                // Whatever the lambda returns is assigned to content. An exception escaping the
                // lambda is caught below and reported as a deletion failure.
                content = bill_group_stockRepository.Instance.DbContextBeginTransaction(() =>
                {
                    var stock = bill_group_stockRepository.Instance.FindFirst(x => x.stock_id == request.stock_id);
                    if (stock == null)
                    {
                        return WebResponseContent.Instance.Error(string.Format("未找到该数据,stock_id:{0}",request.stock_id));
                    }
                    var location = base_ware_locationRepository.Instance.FindFirst(f => f.id == stock.location_id);
                    dt_agvtask task;
                    // With no location found, the task search matches on barcode alone, so any
                    // task carrying that barcode blocks the deletion.
                    if(location ==null)
                    {
                        task = dt_agvtaskRepository.Instance.FindFirst(f => f.agv_materbarcode == stock.BarCode);
                    }
                    else
                    {
                        // With a location, a task blocks deletion only if it has the same barcode
                        // and its from or to address equals the location's upper or lower code.
                        // For example, a task moving this barcode out of the upper code blocks
                        // deletion.
                        task = dt_agvtaskRepository.Instance.FindFirst(f => f.agv_materbarcode == stock.BarCode && (f.agv_fromaddress == location.upper_code || f.agv_fromaddress == location.down_code || f.agv_toaddress == location.upper_code || f.agv_toaddress == location.down_code));
                    }
                    if (task != null)
                    {
                        return WebResponseContent.Instance.Error("该条码已经有任务,任务号是:" + task.agv_tasknum);
                    }
                    try
                    {                        
                        bill_group_stockRepository.Instance.Delete(stock, true);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                    content.Code = "0";
                    return WebResponseContent.Instance.OK("删除成功");
                });

            }
            catch (Exception ex)
            {
                // Only the exception message text is kept in the response; the exception type and
                // stack trace are not included.
                content = WebResponseContent.Instance.Error("库存删除失败,错误消息:" + ex.Message);
            }
            return content;
        }

        public static IVV_StockLocationService Instance
        {
            get { return AutofacContainerModule.GetService<IVV_StockLocationService>(); } 
        }

        public VV_StockLocationService(IVV_StockLocationRepository repository)
        : base(repository)
        {
            Init(repository);
        }
    }
}
