using Dapper;
using DORDEBEX_Core.EFDbContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace DORDEBEX_Core.Dapper
{
    /// <summary>
    /// Dapper over the connection (and open transaction) of the EF context
    /// </summary>
    public class SqlDapper : ISqlDapper
    {
        private readonly VOLContext _context;

        public SqlDapper(VOLContext context)
        {
            _context = context;
        }

        public object ExecuteScalar(string cmd, object param = null)
        {
            return _context.Database.GetDbConnection().ExecuteScalar(cmd, param, _context.Database.CurrentTransaction?.GetDbTransaction());
        }
    }
}
