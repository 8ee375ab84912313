/*
 * Entity for one track log row: a name, content, type, code, description, message, operator and an
 * optional creation time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// 跟踪日志
    /// </summary>
    public class dt_trackloginfo
    {
        /// <summary>
        /// The Key attribute makes tracklog_id the primary key, since this class has no id
        /// property.
        /// </summary>
        [Key]
        public Guid tracklog_id { get; set; }
        public string tracklog_name { get; set; }
        public string tracklog_content { get; set; }
        public DateTime? tracklog_createtime { get; set; }
        public string tracklog_type { get; set; }
        public string tracklog_code { get; set; }
        public string tracklog_des { get; set; }
        public string tracklog_message { get; set; }
        public string tracklog_operator { get; set; }
    }
}
