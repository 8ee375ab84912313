/*
 * One dictionary entry. Dic_ID holds a Sys_Dictionary key value with no navigation property, and
 * OrderNo is nullable, so entries may lack an order.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 字典明细
    /// </summary>
    public class Sys_DictionaryList
    {
        [Key]
        public int DicList_ID { get; set; }
        public int? Dic_ID { get; set; }
        public string DicValue { get; set; }
        public string DicName { get; set; }
        public int? OrderNo { get; set; }
    }
}
