/*
 * Hands out configuration objects bound to one tenant. Each call resolves a new transient
 * MgConfOfTenantService from the container and sets its tenant id before returning it.
 */
using Abp.Dependency;
using Saas.InnerData.ProcessConfiguration.Services.Domain;

namespace Saas.InnerData.ProcessConfiguration.Factory
{ 
    public class ConfOfTenantFactoryService : IConfOfTenantFactoryService, ISingletonDependency
    {
        protected readonly IIocManager _iocManager;

        public ConfOfTenantFactoryService(IIocManager iocManager)
        {
            _iocManager = iocManager;
        }
        public virtual IMgConfOfTenantService GetMgConfService(int tenantId)
        {
            // Resolving on every call, rather than injecting once, gives each caller its own
            // instance because the class is transient.
            MgConfOfTenantService mgConfOfTenantService = _iocManager.Resolve<MgConfOfTenantService>();
            mgConfOfTenantService.SetTenantId(tenantId);
            return mgConfOfTenantService;
        }
    }
}
