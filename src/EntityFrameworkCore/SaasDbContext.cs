/*
 * Gives EF Core the bill metadata table and the process configuration table; its options are the
 * single instance that SaasEntityFrameworkCoreModule registers.
 */
using Abp.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Mirero.SaasCore.BillInformations;
using Mirero.SaasCore.ProcessConfs;

namespace EntityFrameworkCore
{
    /// <summary>
    /// The bill table and the process configuration rows.
    /// </summary>
    public class SaasDbContext : AbpDbContext
    {
        public virtual DbSet<MgfBillTableInfoEntity> MgfBillTableInfos { get; set; }
        public virtual DbSet<MgfConfigureEntity> MgfConfigures { get; set; }

        public SaasDbContext(DbContextOptions<SaasDbContext> options) : base(options)
        {
        }
    }
}
