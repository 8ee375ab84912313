/*
 * Stock entity keyed by stock_id; location_id is a nullable Guid, so a stock row may have no
 * location.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 组盘库存
    /// </summary>
    public class bill_group_stock
    {
        [Key]
        public Guid stock_id { get; set; }
        public Guid? location_id { get; set; }
        public string BarCode { get; set; }
    }
}
