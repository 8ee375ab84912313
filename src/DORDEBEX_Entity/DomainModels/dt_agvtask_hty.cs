/*
 * History entity that repeats every dt_agvtask field, keeping agv_id as a plain non-nullable Guid.
 * It adds agv_completedate, agv_compeletor, agv_finishedtime, agv_operatetype and agv_taskstate.
 * Its own key is hty_pkid, and nothing here makes agv_id unique, so one agv_id can appear in
 * several history rows.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// AGV任务历史
    /// </summary>
    public class dt_agvtask_hty
    {
        [Key]
        public Guid hty_pkid { get; set; }
        public Guid agv_id { get; set; }
        public string agv_materbarcode { get; set; }
        public string agv_barcode { get; set; }
        public string agv_code { get; set; }
        public DateTime? agv_createtime { get; set; }
        public string agv_fromaddress { get; set; }
        public int? agv_grade { get; set; }
        public string agv_materielid { get; set; }
        public int? agv_qty { get; set; }
        public DateTime? agv_realesstime { get; set; }
        public string agv_tasknum { get; set; }
        public string agv_tasktype { get; set; }
        public string agv_toaddress { get; set; }
        public string agv_userid { get; set; }
        public string agv_worktype { get; set; }
        public DateTime? agv_completedate { get; set; }
        public string agv_compeletor { get; set; }
        public DateTime? agv_finishedtime { get; set; }
        public string agv_operatetype { get; set; }
        public string agv_taskstate { get; set; }
    }
}
