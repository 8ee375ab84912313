/*
 * Entity with a Guid primary key and a single plcinfo_name text column.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// PLC信息
    /// </summary>
    public class dt_plcinfohead
    {
        [Key]
        public Guid id { get; set; }
        public string plcinfo_name { get; set; }
    }
}
