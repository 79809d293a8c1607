/*
 * Seeds two bill rows, then checks how bills are found through IBillInformation and through the
 * IInnerDataSingle cache. IBillInformation trims its input and gives null for an unknown type. The
 * cache fills only on lookup, files each bill by type and name, and keeps one entry per type under
 * concurrent reloads. InitialInnerData fills it from the table and keeps what it has when the
 * table is emptied.
 */
using Abp.Dependency;
using EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Mirero.SaasCore.BillInformations;
using Saas.InnerData;
using Saas.InnerData.BillInformation;
using Saas.InnerData.BillInformation.Service.Domain;
using Saas.Runtime.Session.InnerData;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Saas.Tests
{
    public class BillLookupTests : SaasTestBase
    {
        public BillLookupTests()
        {
            // xUnit builds a new instance, and so a new host and database file, for each test, so
            // every test starts with exactly these rows.
            Seed(
                new MgfBillTableInfoEntity { Module = "SCM", BillType = "M_SCM_SO", BillName = "MSCM", BillTitle = "销售订单", BillTableName = "T_SO" },
                new MgfBillTableInfoEntity { Module = "SCM", BillType = "M_SCM_PO", BillName = "MSCMPO", BillTitle = "采购订单", BillTableName = "T_PO" });
        }

        [Fact]
        public void BillInformation_trims_and_reads_the_table_then_the_cache()
        {
            var billInformation = Resolve<IBillInformation>();

            // Surrounding spaces are trimmed, so " M_SCM_SO " finds the row of type M_SCM_SO.
            Assert.Equal("T_SO", billInformation.GetByBillType(" M_SCM_SO ").BillTableName);
            Assert.Equal("T_PO", billInformation.GetByBillName("MSCMPO ").BillTableName);
            Assert.Equal("M_SCM_PO", billInformation.GetByBillTitle("采购订单").BillType);
            Assert.Null(billInformation.GetByBillType("M_NONE"));
            // A null name fails with NullReferenceException, not ArgumentNullException.
            Assert.Throws<NullReferenceException>(() => billInformation.GetByBillName(null));
        }

        [Fact]
        public void InnerDataSingle_caches_what_it_reads_from_the_table()
        {
            var innerData = Resolve<IInnerDataSingle>();
            Assert.Empty(innerData.Type_billTableInfos);

            var bill = innerData.GetBillInfoByBillType("M_SCM_SO");

            Assert.Equal("MSCM", bill.BillName);
            // The cache keeps the very object it returned, keyed by type.
            Assert.Same(bill, innerData.Type_billTableInfos["M_SCM_SO"]);
            Assert.Same(bill, innerData.GetBillInfoByBillName("MSCM"));
            // Unlike IBillInformation, the cache does not trim, so " MSCM" misses.
            Assert.Null(innerData.GetBillInfoByBillName(" MSCM"));
            // A single lookup by type also added exactly one entry to the by-name dictionary.
            Assert.Single(innerData.Name_billTableInfos);

            var cache = Resolve<BillTableInformationSingleService>();
            // Even iterations reload the same type while odd ones read, so the reload must replace
            // the entry in place and never leave zero or two entries visible.
            Parallel.For(0, 100000, i =>
            {
                if (i % 2 == 0)
                    cache.Reload(new MgfBillTableInfoEntity { BillType = "M_SCM_SO", BillName = "MSCM" });
                else
                    Assert.Single(innerData.Type_billTableInfos);
            });
        }

        [Fact]
        public void InitialInnerData_caches_every_bill_and_keeps_them_when_the_table_is_empty()
        {
            var module = Resolve<SaasInnerDataModule>();
            var innerData = Resolve<IInnerDataSingle>();

            module.InitialInnerData();
            // Keys are sorted because dictionary order is not guaranteed.
            Assert.Equal(new[] { "M_SCM_PO", "M_SCM_SO" }, innerData.Type_billTableInfos.Keys.OrderBy(k => k));

            using (var dbContext = LocalIocManager.ResolveAsDisposable<SaasDbContext>())
            {
                // ExecuteDelete runs the DELETE in the database directly, without loading or
                // tracking rows.
                dbContext.Object.MgfBillTableInfos.ExecuteDelete();
            }
            module.InitialInnerData();
            // Reloading from an empty table keeps both cached bills rather than clearing them.
            Assert.Equal(2, innerData.Type_billTableInfos.Count);
        }
    }
}
