/*
 * A placeholder process-configuration service whose ProcessConf is null, both through the
 * interface and through its public property of the tenant-service type.
 */
using Abp.Domain.Uow;
using Abp.Runtime.Session;
using Saas.InnerData.ProcessConfiguration.Services.Domain;
using Saas.Runtime.Session.InnerData;

namespace Saas.InnerData.ProcessConfiguration
{
    public sealed class NullMgProcessConfService : IMgProcessConfService
    {
        public static NullMgProcessConfService Instance { get; } = new NullMgProcessConfService();
        IMgProcessConf IMgProcessConfService.ProcessConf => null;
        public IMgConfOfTenantService ProcessConf => null;
    }
}
