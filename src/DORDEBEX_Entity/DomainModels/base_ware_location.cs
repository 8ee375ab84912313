/*
 * Location entity keyed by a Guid, with two codes, area, equipment type, name and a grid position
 * in logic_layer, logic_col and logic_row. location_state is text while status is an int, and the
 * non-nullable ints read 0 when unset.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 货位
    /// </summary>
    public class base_ware_location
    {
        [Key]
        public Guid id { get; set; }
        public string upper_code { get; set; }
        public string down_code { get; set; }
        public string area { get; set; }
        public string equipment_type { get; set; }
        public string name { get; set; }
        public int logic_layer { get; set; }
        public int logic_col { get; set; }
        public int logic_row { get; set; }
        public string location_state { get; set; }
        public int status { get; set; }
    }
}
