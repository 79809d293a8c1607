/*
 * Builds a tenant's process configuration on demand. It gets a new tenant-bound object from the
 * factory, loads its rows through the registry's repository, and fails unless the result is ready.
 * The object is returned to the caller and is not added to the registry.
 */
using Abp.Dependency;
using Saas.InnerData.ProcessConfiguration.Factory;
using Saas.InnerData.ProcessConfiguration.Services.Repositories;
using Saas.InnerData.ProcessConfiguration.Services.Share;
using System;

namespace Saas.InnerData.ProcessConfiguration.Services.Domain
{
  public   class MgConfigurationManager: IMgConfigurationManager,ITransientDependency
    {
      
        protected readonly IMgConfigurationsSingleService _mgConfigurationsSingleService;
        protected readonly IConfOfTenantFactoryService _confOfTenantFactory;

        public MgConfigurationManager(
            IMgConfigurationsSingleService mgConfigurationsSingleService
            , IConfOfTenantFactoryService confOfTenantFactory
            )
        {
            _mgConfigurationsSingleService = mgConfigurationsSingleService;
            _confOfTenantFactory = confOfTenantFactory;
        }
        public IMgConfOfTenantService ReloadCnfOfTenant(int tenantId)
        {
            var result = _confOfTenantFactory.GetMgConfService(tenantId);
            // Blocking with GetAwaiter().GetResult() makes this method synchronous and rethrows
            // the reload's own exception rather than an AggregateException.
            result.ReloadAsync(_mgConfigurationsSingleService.MgConfRepository).GetAwaiter().GetResult();
            // Tenant id 0 and a tenant with no configuration rows both end up here and throw.
            if (result.IsReady==false)
            {
                throw new Exception("构建租户流程配置失败!");
            }
            return result;
        }
    }
}
