/*
 * Entity with only a Guid primary key, marked by the Key attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public class dt_equipmentinfo
    {
        [Key]
        public Guid id { get; set; }
    }
}
