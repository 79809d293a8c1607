/*
 * A process-wide registry of loaded tenant configurations that also holds the configuration
 * repository. Tenants are kept in a list, and the list is turned into a dictionary by tenant id
 * whenever a lookup runs. LoadTenantConf keeps at most one entry per tenant by removing the old
 * object before adding the new one. Reads and writes share one static lock.
 */
using Abp.Dependency;
using Saas.InnerData.ProcessConfiguration.Services.Repositories;
using Saas.InnerData.ProcessConfiguration.Services.Share;
using System.Collections.Generic;
using System.Linq;

namespace Saas.InnerData.ProcessConfiguration.Services.Domain
{
    public class MgConfigurationsSingleService : IMgConfigurationsSingleService, ISingletonDependency
    {
        /// <summary>
        /// The lock is static, so every instance of this class shares it.
        /// </summary>
        private static object s_lockObj= new object();

        /// <summary>
        /// 流程构建器
        /// </summary>
        public IMgConfRepository MgConfRepository { get; protected set; }

        /// <summary>
        /// Key=租户标识ID Value=>租户下的流程配置信息
        /// </summary>
        public List<IMgConfOfTenantService> ConfiOfTenants { get; protected set; }

        /// <summary>
        /// 各个租户下的流程配置
        /// </summary>
        public IDictionary<int, IMgConfOfTenantService> Tenant_Configurations => ConfiOfTenants.ToDictionary(g => g.TenantId);

        public MgConfigurationsSingleService(IMgConfRepository mgConfRepository)
        {
            ConfiOfTenants = new List<IMgConfOfTenantService>();
            MgConfRepository = mgConfRepository;
        }
        /// <summary>
        /// 获取租户关联的数据配置
        /// </summary>
        /// <param name="tenantId">租户标识ID</param>
        /// <returns></returns>
        public virtual IMgConfOfTenantService GetTenantConfServicce(int tenantId)
        {
            // Reads under the writers' lock, so no Remove or Add runs while the list is read.
            lock (s_lockObj)
            {
                // The dictionary is rebuilt for the check and again for the index, and a tenant id
                // that is absent returns null.
                if (!Tenant_Configurations.ContainsKey(tenantId))
                    return null;
                return Tenant_Configurations[tenantId];
            }
        }
        /// <summary>
        /// 重新加载租户配置信息
        /// </summary>
        /// <param name="confiOfTenantsList"></param>
        public virtual void Reload(List<IMgConfOfTenantService> confiOfTenantsList)
        {
            // The caller's list becomes the store itself rather than a copy of it.
            lock (s_lockObj)
            {
                ConfiOfTenants = confiOfTenantsList;
            }
        }
        /// <summary>
        /// 加载租户的配置信息放入配置终端
        /// </summary>
        /// <param name="mgConfOfTenantService"></param>
        public virtual IMgConfOfTenantService LoadTenantConf(IMgConfOfTenantService mgConfOfTenantService)
        {
            // A configuration that is not ready is neither stored nor returned, so the caller gets
            // null.
            if (!mgConfOfTenantService.IsReady)
                return null;
            lock (s_lockObj)
            {
                // This call takes the same lock again, which works because lock is reentrant on
                // the thread that already holds it.
                var tempConf = GetTenantConfServicce(mgConfOfTenantService.TenantId);
                if (tempConf != null)
                {
                    // Removing before adding keeps one entry per tenant, so loading tenant 5 twice
                    // leaves only the later object.
                    ConfiOfTenants.Remove(tempConf);
                }
                ConfiOfTenants.Add(mgConfOfTenantService);
            }
            return mgConfOfTenantService;
        }
    }
}
