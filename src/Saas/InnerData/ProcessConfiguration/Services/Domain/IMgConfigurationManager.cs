/*
 * Contract for building and loading the configuration of one tenant id.
 */
using Saas.Runtime.Session.InnerData;

namespace Saas.InnerData.ProcessConfiguration.Services.Domain
{
    public interface IMgConfigurationManager
    {
        IMgConfOfTenantService ReloadCnfOfTenant(int tenantId);

    }
}
