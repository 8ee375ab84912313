/*
 * Mutable holder for one scheduled job's settings. It has no logic, so nothing here checks one
 * field against another; Cron and IntervalSecond may both be set. CycleRunTimes is a plain int, so
 * an omitted value reads as 0.
 */
using System;

namespace DORDEBEX_Common.CutomerModel
{
    /// <summary>
    /// 调度任务配置
    /// </summary>
    public class JobOptions
    {
        public string AssemblyName { get; set; }
        public DateTime? BeginTime { get; set; }
        public string ClassName { get; set; }
        public string Cron { get; set; }
        public int CycleRunTimes { get; set; }
        public DateTime? EndTime { get; set; }
        public int? IntervalSecond { get; set; }
        public bool IsStart { get; set; }
        public string JobGroup { get; set; }
        public string JobName { get; set; }
        public string JobParams { get; set; }
        public string Remark { get; set; }
        public int? TriggerType { get; set; }
        public string PLCConnectState { get; set; }
    }
}
