using Abp.AutoMapper;
using Abp.Dependency;
using Abp.Modules;
using Mirero.SaasCore;
using System.Reflection;

namespace Saas.InnerData
{
    [DependsOn(typeof(MireroSaasCoreModule))]
    public class SaasInnerDataModule:AbpModule
    {
        /// <summary>
        /// Registers this assembly's conventional dependencies and its AutoMapper profiles.
        /// </summary>
        public override void Initialize()
        {
            var thisAssembly = Assembly.GetExecutingAssembly();
            IocManager.RegisterAssemblyByConvention(thisAssembly);

            Configuration.Modules.AbpAutoMapper().Configurators.Add(cfg =>
            {
                cfg.AddMaps(thisAssembly);

            });
        }
        public void InitialInnerData()
        {


        }
    }
}
