/*
 * Entity with only a Guid key, which VOLContext's scan maps as a table.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 出库绑定
    /// </summary>
    public class JROutBind
    {
        [Key]
        public Guid id { get; set; }
    }
}
