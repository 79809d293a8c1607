// Stand-in for ABP's EF Core integration (Abp.EntityFrameworkCore), which is not served here:
// a unit of work that opens the DbContext on first use, saves it on Complete and disposes it after.
using Abp.Dependency;
using Abp.Domain.Uow;
using System.Threading.Tasks;

namespace Abp.EntityFrameworkCore.Uow
{
    public class EfCoreUnitOfWork : UnitOfWorkBase
    {
        private readonly IIocResolver _iocResolver;
        private AbpDbContext _dbContext;

        public EfCoreUnitOfWork(
            IIocResolver iocResolver,
            IConnectionStringResolver connectionStringResolver,
            IUnitOfWorkDefaultOptions defaultOptions,
            IUnitOfWorkFilterExecuter filterExecuter)
            : base(connectionStringResolver, defaultOptions, filterExecuter)
        {
            _iocResolver = iocResolver;
        }

        public virtual AbpDbContext GetOrCreateDbContext()
        {
            return _dbContext ??= _iocResolver.Resolve<AbpDbContext>();
        }

        public override void SaveChanges()
        {
            _dbContext?.SaveChanges();
        }

        public override async Task SaveChangesAsync()
        {
            if (_dbContext != null)
                await _dbContext.SaveChangesAsync();
        }

        protected override void CompleteUow()
        {
            SaveChanges();
        }

        protected override Task CompleteUowAsync()
        {
            return SaveChangesAsync();
        }

        protected override void DisposeUow()
        {
            if (_dbContext == null)
                return;
            _iocResolver.Release(_dbContext);
            _dbContext = null;
        }
    }
}
