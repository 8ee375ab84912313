/*
 * Grouping row keyed by group_id, with device, material type, barcode and status strings. ishandle
 * is a non-nullable int that is 0 when unset, group_createtime may be null, and Remark1 to Remark3
 * are free text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 手持组盘
    /// </summary>
    public class bill_pda_groupdisk
    {
        [Key]
        public Guid group_id { get; set; }
        public string Devid { get; set; }
        public string MaterialType { get; set; }
        public string BarCode { get; set; }
        public string MaterialStatus { get; set; }
        public int ishandle { get; set; }
        public string group_creator { get; set; }
        public DateTime? group_createtime { get; set; }
        public string Remark1 { get; set; }
        public string Remark2 { get; set; }
        public string Remark3 { get; set; }
    }
}
