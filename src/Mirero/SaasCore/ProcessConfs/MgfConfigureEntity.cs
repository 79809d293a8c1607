using Abp.Domain.Entities;
using Saas.InnerData.ProcessConfiguration.Services.Share;

namespace Mirero.SaasCore.ProcessConfs
{
    /// <summary>
    /// Process configuration row of a tenant, or of the host when TenantId is null.
    /// </summary>
    public class MgfConfigureEntity : Entity, IMgfConfiguration, IMayHaveTenant
    {
        public virtual int? TenantId { get; set; }
        public virtual string Key { get; set; }
        public virtual string Value { get; set; }
    }
}
