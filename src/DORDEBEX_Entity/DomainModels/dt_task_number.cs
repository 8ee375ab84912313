/*
 * Entity with only a Guid primary key, marked by the Key attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 任务号
    /// </summary>
    public class dt_task_number
    {
        [Key]
        public Guid id { get; set; }
    }
}
