/*
 * Keyed by stock_id like bill_group_stock, and carries upper_code alongside BarCode.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 视图:库存及其货位
    /// </summary>
    public class VV_StockLocation
    {
        [Key]
        public Guid stock_id { get; set; }
        public string BarCode { get; set; }
        public string upper_code { get; set; }
    }
}
