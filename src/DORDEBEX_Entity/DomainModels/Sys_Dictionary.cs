/*
 * Dictionary header keyed by an int Dic_ID, which Sys_DictionaryList rows also carry.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 字典
    /// </summary>
    public class Sys_Dictionary
    {
        [Key]
        public int Dic_ID { get; set; }
        public string DicNo { get; set; }
    }
}
