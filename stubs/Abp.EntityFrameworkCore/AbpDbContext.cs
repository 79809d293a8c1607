// Stand-in for ABP's EF Core integration (Abp.EntityFrameworkCore), which is not served here:
// a DbContext base that applies the MayHaveTenant data filter of the current unit of work.
using Abp.Domain.Entities;
using Abp.Domain.Uow;
using Microsoft.EntityFrameworkCore;
using System.Reflection;

namespace Abp.EntityFrameworkCore
{
    public abstract class AbpDbContext : DbContext
    {
        public ICurrentUnitOfWorkProvider CurrentUnitOfWorkProvider { get; set; }

        protected virtual bool IsMayHaveTenantFilterEnabled =>
            CurrentUnitOfWorkProvider?.Current?.IsFilterEnabled(AbpDataFilters.MayHaveTenant) == true;

        protected virtual int? CurrentTenantId => CurrentUnitOfWorkProvider?.Current?.GetTenantId();

        protected AbpDbContext(DbContextOptions options) : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            var applyFilter = typeof(AbpDbContext).GetMethod(nameof(ApplyMayHaveTenantFilter), BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var entityType in modelBuilder.Model.GetEntityTypes())
            {
                if (typeof(IMayHaveTenant).IsAssignableFrom(entityType.ClrType))
                    applyFilter.MakeGenericMethod(entityType.ClrType).Invoke(this, new object[] { modelBuilder });
            }
        }

        private void ApplyMayHaveTenantFilter<TEntity>(ModelBuilder modelBuilder) where TEntity : class, IMayHaveTenant
        {
            // While the filter is on, a query sees the rows of the unit of work's tenant (null: the host's).
            modelBuilder.Entity<TEntity>().HasQueryFilter(e => !IsMayHaveTenantFilterEnabled || e.TenantId == CurrentTenantId);
        }
    }
}
