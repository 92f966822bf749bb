/*
 * Configures Entity Framework 6 so that the "System.Data.SQLite" provider name resolves to
 * SQLite's ADO.NET factory and its EF provider services.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace DravaNia
{
    /**
     * Registruje poskytovatele SQLite, ktery zde zastupuje SQL Server.
     */
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            // The provider services come from the EF6 SQLite factory, not from the plain ADO.NET
            // one.
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
        }
    }
}
