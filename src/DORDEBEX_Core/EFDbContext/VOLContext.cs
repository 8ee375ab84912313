/*
 * EF Core context that reads its connection string from configuration and builds its model by
 * scanning for entity classes instead of declared DbSets.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using DORDEBEX_Common.Tools;
using Microsoft.EntityFrameworkCore;

namespace DORDEBEX_Core.EFDbContext
{
    public class VOLContext : DbContext
    {
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Targets MariaDB 10.11 through the MySQL provider; ConnectionStrings:Default can come
            // from appsettings.json or from an environment variable.
            optionsBuilder.UseMySql(ConfigUtil.GetConfiguration["ConnectionStrings:Default"], new MariaDbServerVersion(new Version(10, 11)));
        }

        /// <summary>
        /// 实体:DomainModels下带主键的类,表名同类名
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Only this context's own assembly is scanned, and the namespace must match exactly.
            var entityTypes = typeof(VOLContext).Assembly.GetTypes()
                .Where(t => t.Namespace == "DORDEBEX_Entity.DomainModels" && t.GetProperties().Any(p => p.IsDefined(typeof(KeyAttribute), false)));
            foreach (var type in entityTypes)
            {
                modelBuilder.Entity(type);
            }
        }
    }
}
