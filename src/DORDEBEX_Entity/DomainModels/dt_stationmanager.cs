/*
 * Entity with only a Guid primary key, marked by the Key attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 站台管理
    /// </summary>
    public class dt_stationmanager
    {
        [Key]
        public Guid id { get; set; }
    }
}
