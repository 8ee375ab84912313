/*
 * Runs one SQL command with an optional parameter object and returns a single value.
 */
namespace DORDEBEX_Core.Dapper
{
    public interface ISqlDapper
    {
        object ExecuteScalar(string cmd, object param = null);
    }
}
