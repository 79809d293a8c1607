/*
 * Contract for getting a configuration object bound to one tenant id.
 */
using Saas.InnerData.ProcessConfiguration.Services.Domain;

namespace Saas.InnerData.ProcessConfiguration.Factory
{
    public interface IConfOfTenantFactoryService
    {
        IMgConfOfTenantService GetMgConfService(int tenantId);
    }
}
