/*
 * ServiceBase.GetPageData passes Page and Rows straight to QueryByPage.
 */
namespace DORDEBEX_Entity.DomainModels
{
    /// <summary>
    /// Page从1开始,Rows为每页行数
    /// </summary>
    public class PageDataOptions
    {
        public int Page { get; set; }
        public int Rows { get; set; }
    }
}
