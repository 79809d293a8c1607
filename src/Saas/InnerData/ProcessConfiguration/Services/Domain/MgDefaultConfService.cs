/*
 * A tenant-independent variant of the tenant configuration. Its id is fixed at 0, SetTenantId is
 * ignored, readiness needs only loaded rows, and reload queries host-level data by setting the
 * tenant to null.
 */
using Abp.Domain.Uow;

namespace Saas.InnerData.ProcessConfiguration.Services.Domain
{
    public class MgDefaultConfService : MgConfOfTenantService
    {
        public override int TenantId { get => 0; }
        /// <summary>
        /// The tenant check is dropped because the id is always 0 here.
        /// </summary>
        public override bool IsReady { get => Configures.Count>0; }

        public MgDefaultConfService(IUnitOfWorkManager unitOfWorkManager) : base(unitOfWorkManager)
        {
        }

        public override void SetTenantId(int tenantId)
        {
            return;
        }
        public override async System.Threading.Tasks.Task ReloadAsync(Repositories.IMgConfRepository configurationRepository)
        {
            // A null tenant switches the unit of work to the host for this query.
            using (_unitOfWorkManager.Current.SetTenantId(null))
            {
                var result = await configurationRepository.GetAllListAsync();
                lock (_lockObj)
                {
                    _inSync = true;
                    Configures = result;
                    _inSync = false;
                }
            }

        }
    }
}
