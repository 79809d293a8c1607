/*
 * Seeds one host row with a null TenantId, three rows for tenant 1 and one for tenant 2, then
 * checks each path to process configuration. ProcessConfOfTenant rereads a tenant's rows on every
 * call and throws for a tenant without rows. IMgProcessConfService follows AbpSession.TenantId,
 * and MgDefaultConfService reads the host rows whatever the session tenant is. The singleton store
 * keeps only ready configurations, the newest per tenant, and the repository sees only the session
 * tenant's rows and saves only when a unit of work completes.
 */
using Abp.Domain.Uow;
using Mirero.SaasCore.ProcessConfs;
using Saas.InnerData.ProcessConfiguration;
using Saas.InnerData.ProcessConfiguration.Factory;
using Saas.InnerData.ProcessConfiguration.Services.Domain;
using Saas.InnerData.ProcessConfiguration.Services.Repositories;
using Saas.Runtime.Session.InnerData;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Saas.Tests
{
    public class ProcessConfigurationTests : SaasTestBase
    {
        public ProcessConfigurationTests()
        {
            Seed(
                new MgfConfigureEntity { Key = "Bill.Created", Value = "host" },
                new MgfConfigureEntity { TenantId = 1, Key = "Bill.Created", Value = "1-created" },
                new MgfConfigureEntity { TenantId = 1, Key = "BillGroup.Saved", Value = "1-saved" },
                new MgfConfigureEntity { TenantId = 1, Key = "Module.Entity", Value = "1-entity" },
                new MgfConfigureEntity { TenantId = 2, Key = "Bill.Audited", Value = "2-audited" });
        }

        /// <summary>
        /// Sorting keeps the comparisons independent of row order.
        /// </summary>
        private static string[] Keys(IMgProcessConf conf)
        {
            return conf.Configurations.Select(c => c.Key).OrderBy(k => k).ToArray();
        }

        [Fact]
        public void ProcessConfOfTenant_reads_that_tenants_rows_afresh()
        {
            var innerData = Resolve<IInnerDataSingle>();

            var conf = innerData.ProcessConfOfTenant(1);

            Assert.Equal(new[] { "Bill.Created", "BillGroup.Saved", "Module.Entity" }, Keys(conf));
            // Tenant 1 has its own value for a key the host also has, and that value wins.
            Assert.Equal("1-created", conf.MgConfs["Bill.Created"].Value);
            Assert.Equal("1-saved", conf.GetConf("BillGroup.Saved").Value);
            // A key held only by tenant 2 gives null, not an exception.
            Assert.Null(conf.GetConf("Bill.Audited"));
            // Both "Bill.Created" and "BillGroup.Saved" count, so the node match is on the text
            // prefix, not on a whole segment ending in a dot.
            Assert.Equal(2, conf.GetNodeConf("Bill").Count);

            Seed(new MgfConfigureEntity { TenantId = 1, Key = "Bill.Deleted", Value = "1-deleted" });
            // The row added after the first call appears, 3 rows becoming 4, so nothing is cached
            // between calls.
            Assert.Equal(4, innerData.ProcessConfOfTenant(1).Configurations.Count);
            Assert.Equal(new[] { "Bill.Audited" }, Keys(innerData.ProcessConfOfTenant(2)));
        }

        [Fact]
        public void ProcessConfOfTenant_throws_for_a_tenant_without_rows()
        {
            // Tenant 3 has no rows, so building its configuration fails with this plain Exception.
            var exception = Assert.Throws<Exception>(() => Resolve<IInnerDataSingle>().ProcessConfOfTenant(3));
            Assert.Equal("构建租户流程配置失败!", exception.Message);
        }

        [Fact]
        public void ProcessConf_is_that_of_the_session_tenant()
        {
            var processConfService = Resolve<IMgProcessConfService>();
            AbpSession.TenantId = 2;

            Assert.Equal(new[] { "Bill.Audited" }, Keys(processConfService.ProcessConf));

            AbpSession.TenantId = null;
            // With no session tenant, reading ProcessConf throws instead of falling back to the
            // host rows.
            var exception = Assert.Throws<Exception>(() => processConfService.ProcessConf);
            Assert.Equal("获取不到用户租户信息!", exception.Message);
        }

        [Fact]
        public async Task MgDefaultConfService_reads_the_host_rows()
        {
            AbpSession.TenantId = 1;
            var defaultConf = Resolve<MgDefaultConfService>();

            await defaultConf.ReloadAsync(Resolve<IMgConfRepository>());

            Assert.Equal(new[] { "Bill.Created" }, Keys(defaultConf));
            Assert.Equal("host", defaultConf.GetConf("Bill.Created").Value);
            // The host configuration reports tenant 0, not null.
            Assert.Equal(0, defaultConf.TenantId);
            Assert.True(defaultConf.IsReady);
        }

        [Fact]
        public async Task ConfigurationsSingleService_stores_ready_configurations_only()
        {
            var store = Resolve<IMgConfigurationsSingleService>();
            var manager = Resolve<IMgConfigurationManager>();
            var first = manager.ReloadCnfOfTenant(1);
            var second = manager.ReloadCnfOfTenant(1);
            // Tenant 3 has no rows, so this reload leaves the service not ready.
            var notReady = Resolve<IConfOfTenantFactoryService>().GetMgConfService(3);
            await notReady.ReloadAsync(store.MgConfRepository);

            Assert.Same(first, store.LoadTenantConf(first));
            Assert.Same(second, store.LoadTenantConf(second));
            Assert.Same(second, store.GetTenantConfServicce(1));
            // Concurrent reloads of the same object never let a reader see another object or none.
            Parallel.For(0, 100000, i =>
            {
                if (i % 2 == 0)
                    store.LoadTenantConf(second);
                else
                    Assert.Same(second, store.GetTenantConfServicce(1));
            });
            Assert.Null(store.LoadTenantConf(notReady));
            Assert.Null(store.GetTenantConfServicce(3));
            // Tenant 2 was never loaded, and the store does not read it on demand.
            Assert.Null(store.GetTenantConfServicce(2));
        }

        [Fact]
        public async Task MgConfRepository_reads_and_updates_by_key_under_the_tenant_filter()
        {
            AbpSession.TenantId = 1;
            var repository = Resolve<IMgConfRepository>();

            // The tenant filter hides the host row and tenant 2's row, leaving tenant 1's three
            // rows.
            Assert.Equal(3, (await repository.GetAllListAsync()).Count);
            Assert.Equal("1-created", (await repository.GetByKey("Bill.Created")).Value);
            Assert.Null(await repository.GetByKey("Bill.Audited"));
            // A blank key counts as missing, so whitespace throws ArgumentNullException just as an
            // empty string does.
            await Assert.ThrowsAsync<ArgumentNullException>(() => repository.GetByKey(" "));
            await Assert.ThrowsAsync<ArgumentNullException>(() => repository.UpdateValueByKey("", "x"));
            // Updating a key this tenant lacks returns null rather than adding a row.
            Assert.Null(await repository.UpdateValueByKey("Bill.Audited", "x"));

            using (Resolve<IUnitOfWorkManager>().Begin())
            {
                await repository.UpdateValueByKey("Bill.Created", "not saved");
            }
            Assert.Equal("1-created", (await repository.GetByKey("Bill.Created")).Value);

            // WithUnitOfWorkAsync completes its unit of work, so this update is saved.
            await WithUnitOfWorkAsync(() => repository.UpdateValueByKey("Bill.Created", "saved"));
            Assert.Equal("saved", (await repository.GetByKey("Bill.Created")).Value);
        }
    }
}
