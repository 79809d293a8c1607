using Abp.Dependency;
using Abp.EntityFrameworkCore;
using Abp.Modules;
using Castle.MicroKernel.Registration;
using Microsoft.EntityFrameworkCore;
using Saas.InnerData;

namespace EntityFrameworkCore
{
    /// <summary>
    /// Keeps the library's rows in the SQLite database named by DefaultNameOrConnectionString.
    /// </summary>
    [DependsOn(typeof(AbpEntityFrameworkCoreModule), typeof(SaasInnerDataModule))]
    public class SaasEntityFrameworkCoreModule : AbpModule
    {
        public override void Initialize()
        {
            var options = new DbContextOptionsBuilder<SaasDbContext>()
                .UseSqlite(Configuration.DefaultNameOrConnectionString).Options;
            // Registered as one fixed instance, so every SaasDbContext resolved later shares these
            // options.
            IocManager.IocContainer.Register(Component.For<DbContextOptions<SaasDbContext>>().Instance(options));
        }

        public override void PostInitialize()
        {
            using (var dbContext = IocManager.ResolveAsDisposable<SaasDbContext>())
            {
                // EnsureCreated builds the tables from the model when the database has none and
                // leaves an existing schema as it is.
                dbContext.Object.Database.EnsureCreated();
            }
        }
    }
}
