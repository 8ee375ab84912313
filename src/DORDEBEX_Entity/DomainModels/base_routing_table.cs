/*
 * Route entity keyed by a Guid, with start and end codes, an area and a creator as strings;
 * route_createtime is nullable, so rows may lack it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 路由
    /// </summary>
    public class base_routing_table
    {
        [Key]
        public Guid route_id { get; set; }
        public string route_began { get; set; }
        public string route_end { get; set; }
        public string route_area { get; set; }
        public string route_creator { get; set; }
        public DateTime? route_createtime { get; set; }
    }
}
