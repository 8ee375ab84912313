/*
 * FindAsIQueryable sorts descending only for Desc; any other value sorts ascending.
 */
namespace DORDEBEX_Core.Enums
{
    public enum QueryOrderBy
    {
        Desc = 1,
        Asc = 2
    }
}
