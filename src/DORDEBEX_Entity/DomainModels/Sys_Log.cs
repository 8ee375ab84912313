/*
 * Log entity with only a Guid key, which VOLContext's scan maps as a table.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 系统日志
    /// </summary>
    public class Sys_Log
    {
        [Key]
        public Guid id { get; set; }
    }
}
