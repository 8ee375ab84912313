/*
 * Entity row keyed by a Guid that holds an interface name, task and device identifiers, a nullable
 * code, a message and a nullable update time; it has no behavior.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// MES接口最近一次应答
    /// </summary>
    public class InterfaceInfo
    {
        [Key]
        public Guid id { get; set; }
        public string InterfaceName { get; set; }
        public string TaskID { get; set; }
        public string DeviceID { get; set; }
        public int? Code { get; set; }
        public string Message { get; set; }
        public DateTime? updatetime { get; set; }
    }
}
