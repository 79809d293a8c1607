/*
 * Boots an ABP host over the SQLite file named by the first argument, fills the inner data cache
 * and prints each cached bill as tab-separated fields. It then prints the process configuration
 * rows of the tenant whose id is the second argument. ExampleModule.DatabaseFile is static because
 * the container creates the module, so Main must set it before Initialize runs PreInitialize.
 */
using Abp;
using Abp.Modules;
using EntityFrameworkCore;
using Saas.InnerData;
using Saas.Runtime.Session.InnerData;
using System;

namespace Example
{
    /// <summary>
    /// The host's startup module: the library over the SQLite file named on the command line.
    /// </summary>
    [DependsOn(typeof(SaasEntityFrameworkCoreModule))]
    public class ExampleModule : AbpModule
    {
        public static string DatabaseFile { get; set; }

        public override void PreInitialize()
        {
            // With no file set, this would read just "Data Source=", so Main assigns DatabaseFile
            // first.
            Configuration.DefaultNameOrConnectionString = "Data Source=" + DatabaseFile;
        }
    }

    public static class Program
    {
        /// <summary>
        /// Usage: Example DATABASE_FILE TENANT_ID
        /// </summary>
        public static void Main(string[] args)
        {
            ExampleModule.DatabaseFile = args[0];
            using (var bootstrapper = AbpBootstrapper.Create<ExampleModule>())
            {
                bootstrapper.Initialize();
                // The cache starts empty and fills only on lookup, so without this call the loop
                // below would print nothing.
                bootstrapper.IocManager.Resolve<SaasInnerDataModule>().InitialInnerData();

                var innerData = bootstrapper.IocManager.Resolve<IInnerDataSingle>();
                foreach (var bill in innerData.Type_billTableInfos.Values)
                    Console.WriteLine($"{bill.BillType}\t{bill.BillName}\t{bill.BillTitle}\t{bill.BillTableName}");

                try
                {
                    // The parse and args[1] sit inside the try, so a missing or bad id prints its
                    // message too, as does a tenant without rows, for which ProcessConfOfTenant
                    // throws.
                    foreach (var conf in innerData.ProcessConfOfTenant(int.Parse(args[1])).Configurations)
                        Console.WriteLine($"{conf.Key} = {conf.Value}");
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception.Message);
                }
            }
        }
    }
}
