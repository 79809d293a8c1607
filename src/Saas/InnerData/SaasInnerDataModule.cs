/*
 * A framework module that registers this assembly's services by convention and adds its AutoMapper
 * profiles. It also offers a one-shot warm-up of the bill cache.
 */
using Abp.AutoMapper;
using Abp.Dependency;
using Abp.Modules;
using Mirero.SaasCore;
using Saas.InnerData.BillInformation.Service.Domain;
using System.Reflection;

namespace Saas.InnerData
{
    [DependsOn(typeof(MireroSaasCoreModule))]
    public class SaasInnerDataModule:AbpModule
    {
        public override void Initialize()
        {
            var thisAssembly = Assembly.GetExecutingAssembly();
            // Convention registration reads the ITransientDependency and ISingletonDependency
            // markers on the classes here, and these set their lifetimes.
            IocManager.RegisterAssemblyByConvention(thisAssembly);

            Configuration.Modules.AbpAutoMapper().Configurators.Add(cfg =>
            {
                cfg.AddMaps(thisAssembly);

            });
        }
        /// <summary>
        /// Loads every row of the bill table into the bill cache.
        /// </summary>
        public void InitialInnerData()
        {
            // The warm-up must run after Initialize has registered the manager, and disposing the
            // handle releases only the transient manager while the singleton cache it filled stays
            // loaded.
            using (var billTableInfoManager = IocManager.ResolveAsDisposable<IBillTableInfoManager>())
            {
                billTableInfoManager.Object.ReloadBillTableInfoSingle();
            }
        }
    }
}
