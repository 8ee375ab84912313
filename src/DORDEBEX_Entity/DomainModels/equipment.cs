/*
 * Entity with only a Guid primary key, marked by the Key attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 设备
    /// </summary>
    public class equipment
    {
        [Key]
        public Guid id { get; set; }
    }
}
