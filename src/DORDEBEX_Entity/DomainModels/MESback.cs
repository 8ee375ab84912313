/*
 * A reply without Code deserializes to 0, which reads as success.
 */
namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// MES应答:Code 0成功,大于0失败
    /// </summary>
    public class MESback
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
