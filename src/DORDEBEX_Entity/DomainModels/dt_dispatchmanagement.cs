/*
 * Entity for one scheduled job: the assembly and class to run, its job name and group, a remark,
 * and timing through Cron, IntervalSecond, CycleRuntiems, TriggerType and optional begin and end
 * times.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 调度管理
    /// </summary>
    public class dt_dispatchmanagement
    {
        /// <summary>
        /// The Key attribute makes id the primary key in the data annotations model.
        /// </summary>
        [Key]
        public Guid id { get; set; }
        public string AssemblyName { get; set; }
        public DateTime? BeginTime { get; set; }
        public string ClassName { get; set; }
        public string Cron { get; set; }
        public int? CycleRuntiems { get; set; }
        public DateTime? EndTime { get; set; }
        public int? IntervalSecond { get; set; }
        public string JobGroup { get; set; }
        public string JobName { get; set; }
        public string Remark { get; set; }
        public int? TriggerType { get; set; }
    }
}
