/*
 * Request payload classes for Newtonsoft.Json; none has a [Key], so VOLContext does not map them
 * as entities. Only StockMaterMoverequest carries a serialization attribute, and there is no
 * validation anywhere.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DORDEBEX_Entity.DomainModels
{
    public class EquipONorUPrequest
    {
        public string Devid { get; set; }
        public string BatchNo { get; set; }
    }

    public class BindMaterrequest
    {
        public string DevidGet { get; set; }
        public string DevidPut { get; set; }
        public string MaterialType { get; set; }
        public string BarCode { get; set; }
        public string MaterialStatus { get; set; }
    }

    /// <summary>
    /// Inherits all five BindMaterrequest fields and adds CallSn, so a serialized object carries
    /// all six.
    /// </summary>
    public class StockChangerequest : BindMaterrequest
    {
        public string CallSn { get; set; }
    }

    public class AgvStatusrequest
    {
        public string AgvCode { get; set; }
        public string RunningTime { get; set; }
        public string RealtimeSpeed { get; set; }
        public string HandState { get; set; }
        public string AbnormalState { get; set; }
    }

    public class PreStoreClass
    {
        /// <summary>
        /// A non-nullable int, so a missing value deserializes as 0.
        /// </summary>
        public int InType { get; set; }
    }

    public class StockMaterBindsrequest
    {
        public string Devid { get; set; }
        public string MaterialType { get; set; }
        public string BarCode { get; set; }
        public string MaterialStatus { get; set; }
        public int InType { get; set; }
    }

    public class NeedStoskrequest
    {
        public string TaskID { get; set; }
        /// <summary>
        /// A list, unlike the single Devid string in the other requests; it is null when absent.
        /// </summary>
        public List<string> Devid { get; set; }
        public int OutType { get; set; }
        public string MaterialType { get; set; }
        public string ProcessName { get; set; }
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// sum只在设置时发送
    /// </summary>
    public class StockMaterMoverequest
    {
        public string Devid { get; set; }
        public string MaterialType { get; set; }
        public int OutType { get; set; }
        /// <summary>
        /// Only null is skipped, so a sum of 0 is still sent.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? sum { get; set; }
    }

    public class BakingClass
    {
        public string MaterialType { get; set; }
        public string BarCode { get; set; }
    }

    public class BakingFeedingClass
    {
        public string Devid { get; set; }
        /// <summary>
        /// Holds several materials for one device, each a MaterialType and BarCode pair.
        /// </summary>
        public List<BakingClass> Materials { get; set; }
    }

    public class DeleteStockRequest
    {
        /// <summary>
        /// A string that is not a valid Guid makes deserialization of this request fail.
        /// </summary>
        public System.Guid stock_id { get; set; }
    }

    /// <summary>
    /// 手持组盘:CacheNumber货架,WorkNumber物料类型
    /// </summary>
    public class PDAGroupRequest
    {
        public string CacheNumber { get; set; }
        public string WorkNumber { get; set; }
        public string BarCode { get; set; }
        public string Type { get; set; }
        public string UM { get; set; }
        public string MM { get; set; }
    }
}
