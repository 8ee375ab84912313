/*
 * Entity with only a Guid primary key, marked by the Key attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// PLC信息明细
    /// </summary>
    public class dt_plcinfodetail
    {
        [Key]
        public Guid id { get; set; }
    }
}
