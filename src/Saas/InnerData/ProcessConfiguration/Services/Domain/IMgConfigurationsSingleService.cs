/*
 * Contracts for process configuration: a registry that supplies the configuration repository and
 * stores loaded tenant configurations, and the per-tenant configuration object with its rows, key
 * lookup, readiness flag and reload method.
 */
using Saas.Runtime.Session.InnerData;
using Saas.InnerData.ProcessConfiguration.Services.Repositories;
using Saas.InnerData.ProcessConfiguration.Services.Share;
using System.Collections.Generic;
using Abp.Domain.Uow;
using System.Threading.Tasks;

namespace Saas.InnerData.ProcessConfiguration.Services.Domain
{
    public interface IMgConfigurationsSingleService
    {
        /// <summary>
        /// 流程构建器
        /// </summary>
        IMgConfRepository MgConfRepository { get; }
        /// <summary>
        /// The shown implementation stores only ready configurations, replacing any earlier one for
        /// the same tenant, and returns null when the argument is not ready.
        /// </summary>
        IMgConfOfTenantService LoadTenantConf(IMgConfOfTenantService mgConfOfTenantService);
        IMgConfOfTenantService GetTenantConfServicce(int tenantId);
    }
    /// <summary>
    /// 租户配置流程
    /// </summary>
    public interface IMgConfOfTenantService:IMgProcessConf
    {
        IReadOnlyList<IMgfConfiguration> Configures { get; }
        IReadOnlyDictionary<string, IMgfConfiguration> MgConfigurations { get; }
        bool IsReady { get;}
        int TenantId { get; }
        Task ReloadAsync(IMgConfRepository configurationRepository);
    }
}
