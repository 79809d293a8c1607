/*
 * Gives the current session's tenant its process configuration. Each read of ProcessConf takes the
 * tenant id from AbpSession and asks the configuration manager to build and load that tenant's
 * configuration anew.
 */
using Abp.Dependency;
using Abp.Domain.Uow;
using Abp.Runtime.Session;
using Saas.InnerData.ProcessConfiguration.Services.Domain;
using Saas.Runtime.Session.InnerData;
using System;

namespace Saas.InnerData.ProcessConfiguration
{
    public class MgProcessConfService : IMgProcessConfService, ITransientDependency
    {
        protected IMgConfigurationManager _mgConfigurationManager;
        protected IMgConfigurationsSingleService _mgConfigurationsSingleService;

        /// <summary>
        /// A host session, which has a null tenant, throws here, while tenant 0 is passed on and
        /// then fails in the manager as not ready.
        /// </summary>
        protected int TenantId => AbpSession.TenantId == null
            ? throw new Exception("获取不到用户租户信息!")
            : AbpSession.TenantId.Value;

        public IAbpSession AbpSession { get; set; }


        /// <summary>
        /// 过程配置服务实例
        /// </summary>
        public IMgProcessConf ProcessConf => GetProcessConfService();


        /// <summary>
        /// 创建配置服务
        /// </summary>
        public MgProcessConfService(IMgConfigurationManager mgConfigurationManager)
        {
            // Reading TenantId throws until a real session is injected, because the null session
            // has no tenant.
            AbpSession = NullAbpSession.Instance;
            _mgConfigurationManager = mgConfigurationManager;
        }


        /// <summary>
        /// 获取租户相关的配置
        /// </summary>
        /// <returns></returns>
        protected virtual IMgConfOfTenantService GetProcessConfService()
        {
            // Nothing is kept between reads, so every access to ProcessConf queries the
            // configuration table again.
            return _mgConfigurationManager.ReloadCnfOfTenant(TenantId);
        }
    }
}
