/*
 * SaasTestModule points the connection string at a new random file in the temp folder, so each
 * host gets its own database, whose schema SaasEntityFrameworkCoreModule creates. Seed writes rows
 * through a short-lived context, and Dispose removes the file after the host shuts down.
 */
using Abp.Configuration.Startup;
using Abp.Dependency;
using Abp.Modules;
using Abp.TestBase;
using EntityFrameworkCore;
using Microsoft.Data.Sqlite;
using System;
using System.IO;

namespace Saas.Tests
{
    [DependsOn(typeof(AbpTestBaseModule), typeof(SaasEntityFrameworkCoreModule))]
    public class SaasTestModule : AbpModule
    {
        public override void PreInitialize()
        {
            Configuration.DefaultNameOrConnectionString =
                "Data Source=" + Path.Combine(Path.GetTempPath(), "saas-test-" + Guid.NewGuid().ToString("N") + ".db");
        }
    }

    /// <summary>
    /// An ABP host over a temporary SQLite file of its own.
    /// </summary>
    public abstract class SaasTestBase : AbpIntegratedTestBase<SaasTestModule>
    {
        /// <summary>
        /// Rows are plain objects because AddRange finds each row's entity type at run time.
        /// SaveChanges runs at once, outside any unit of work, so the test sees the rows
        /// immediately.
        /// </summary>
        protected void Seed(params object[] rows)
        {
            using (var dbContext = LocalIocManager.ResolveAsDisposable<SaasDbContext>())
            {
                dbContext.Object.AddRange(rows);
                dbContext.Object.SaveChanges();
            }
        }

        public override void Dispose()
        {
            // Read before base.Dispose shuts the host down.
            var connectionString = Resolve<IAbpStartupConfiguration>().DefaultNameOrConnectionString;
            base.Dispose();
            // Pooled connections can keep the file open; clearing them lets File.Delete succeed.
            SqliteConnection.ClearAllPools();
            File.Delete(new SqliteConnectionStringBuilder(connectionString).DataSource);
        }
    }
}
