// Stand-in for ABP's EF Core integration (Abp.EntityFrameworkCore), which is not served here:
// registers the unit of work, the generic repository and, by convention, each AbpDbContext.
using Abp.Dependency;
using Abp.Domain.Repositories;
using Abp.Domain.Uow;
using Abp.EntityFrameworkCore.Repositories;
using Abp.EntityFrameworkCore.Uow;
using Abp.Modules;
using Castle.MicroKernel.Registration;

namespace Abp.EntityFrameworkCore
{
    public class AbpEntityFrameworkCoreModule : AbpModule
    {
        public override void PreInitialize()
        {
            IocManager.AddConventionalRegistrar(new DbContextConventionalRegistrar());
        }

        public override void Initialize()
        {
            IocManager.Register<IUnitOfWork, EfCoreUnitOfWork>(DependencyLifeStyle.Transient);
            IocManager.IocContainer.Register(
                Component.For(typeof(IRepository<,>)).ImplementedBy(typeof(EfCoreRepositoryBase<,>)).LifestyleTransient());
        }

        private class DbContextConventionalRegistrar : IConventionalDependencyRegistrar
        {
            public void RegisterAssembly(IConventionalRegistrationContext context)
            {
                context.IocManager.IocContainer.Register(
                    Classes.FromAssembly(context.Assembly).IncludeNonPublicTypes().BasedOn<AbpDbContext>()
                        .WithServiceSelf().WithServiceBase().LifestyleTransient());
            }
        }
    }
}
