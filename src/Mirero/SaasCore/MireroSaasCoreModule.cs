/*
 * Enables ABP multi-tenancy during PreInitialize and makes the AutoMapper module start first.
 */
using Abp.AutoMapper;
using Abp.Modules;

namespace Mirero.SaasCore
{
    [DependsOn(typeof(AbpAutoMapperModule))]
    public class MireroSaasCoreModule : AbpModule
    {
        public override void PreInitialize()
        {
            Configuration.MultiTenancy.IsEnabled = true;
        }
    }
}
