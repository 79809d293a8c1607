/*
 * Boots the test host and checks that multi-tenancy is on, AutoMapper is the object mapper and the
 * schema exists with both tables empty. It also checks that the main services resolve.
 */
using Abp.AutoMapper;
using Abp.Configuration.Startup;
using Abp.Dependency;
using Abp.ObjectMapping;
using EntityFrameworkCore;
using Saas.InnerData.BillInformation;
using Saas.InnerData.ProcessConfiguration.Services.Domain;
using Saas.InnerData.ProcessConfiguration.Services.Repositories;
using Saas.Runtime.Session.InnerData;
using Xunit;

namespace Saas.Tests
{
    public class StartTests : SaasTestBase
    {
        [Fact]
        public void The_host_boots_with_multi_tenancy_automapper_the_schema_and_the_services()
        {
            Assert.True(Resolve<IMultiTenancyConfig>().IsEnabled);
            Assert.IsType<AutoMapperObjectMapper>(Resolve<IObjectMapper>());
            using (var dbContext = LocalIocManager.ResolveAsDisposable<SaasDbContext>())
            {
                // Enumerating runs a query, so a missing table would fail here.
                Assert.Empty(dbContext.Object.MgfBillTableInfos);
                Assert.Empty(dbContext.Object.MgfConfigures);
            }
            // Only resolving is checked; a missing registration or dependency throws.
            Resolve<IBillInformation>();
            Resolve<IInnerDataSingle>();
            Resolve<IMgConfigurationsSingleService>();
            Resolve<IMgConfRepository>();
        }
    }
}
