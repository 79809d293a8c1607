/*
 * Holds one tenant's configuration rows in memory and answers lookups by exact key or by key
 * prefix. A new instance is created per use, and it needs SetTenantId and then ReloadAsync before
 * any read. ReloadAsync queries the repository under this tenant and swaps in the new list while
 * holding the instance lock. The keyed views are rebuilt from that list on every access.
 */
using Abp.Dependency;
using Abp.Domain.Uow;
using Saas.InnerData.ProcessConfiguration.Services.Repositories;
using Saas.InnerData.ProcessConfiguration.Services.Share;
using Saas.Runtime.Session.InnerData;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Saas.InnerData.ProcessConfiguration.Services.Domain
{
    /// <summary>
    /// 某个租户的过程配置
    /// </summary>

    public class MgConfOfTenantService : IMgConfOfTenantService,IMgProcessConf, ITransientDependency
    {
        protected readonly IUnitOfWorkManager _unitOfWorkManager;
        /// <summary>
        /// Per-instance lock; it guards only this object's Configures.
        /// </summary>
        protected object _lockObj = new object();
        /// <summary>
        /// Set only while a reload assigns Configures, and used by GetConf to decide whether to
        /// wait on the lock.
        /// </summary>
        protected bool _inSync=false;


        /// <summary>
        /// Key,配置对象实例
        /// </summary>
        public IReadOnlyList<IMgConf> Configurations => Configures.ToList<IMgConf>();
        /// <summary>
        /// Key,配置对象实例
        /// </summary>
        public IReadOnlyDictionary<string, IMgConf> MgConfs => Configurations.ToDictionary(g => g.Key);
        /// <summary>
        /// Null until the first ReloadAsync, so IsReady, GetConf and the dictionary views throw if
        /// they are read earlier.
        /// </summary>
        public IReadOnlyList<IMgfConfiguration> Configures { get; protected set; }
        public IReadOnlyDictionary<string, IMgfConfiguration> MgConfigurations => Configures.ToDictionary(g => g.Key);
        public virtual int TenantId { get; protected set; }
        /// <summary>
        /// Ready means a nonzero tenant and at least one row, so tenant 0 is never ready here.
        /// </summary>
        public virtual bool IsReady { get => TenantId != 0 && Configures.Count>0; }

        public MgConfOfTenantService(IUnitOfWorkManager unitOfWorkManager)
        {
            _unitOfWorkManager = unitOfWorkManager;

        }
        public virtual void SetTenantId(int tenantId)
        {
            TenantId = tenantId;
        }
        [UnitOfWork]
        public virtual async Task ReloadAsync(IMgConfRepository configurationRepository)
        {
            // Switching the unit of work to this object's tenant makes the query run for that
            // tenant instead of the session's, and disposing the scope restores the previous
            // tenant.
            using (_unitOfWorkManager.Current.SetTenantId(TenantId))
            {
                var result = await configurationRepository.GetAllListAsync();
                lock (_lockObj)
                {
                    _inSync = true;
                    Configures = result;
                    _inSync = false;
                }
            }
        }
        public virtual IMgConf GetConf(string key)
        {
            // The empty lock block only waits for a reload that is in the middle of assigning to
            // finish; otherwise readers take no lock.
            if (_inSync)
                lock (_lockObj)
                { }
            // A key that is absent returns null, while duplicate keys among the rows make
            // ToDictionary throw.
            if (!MgConfigurations.ContainsKey(key))
                return null;
            return MgConfigurations[key];
        }
        public virtual IReadOnlyList<IMgConf> GetNodeConf(string node)
        {
            // This is a plain prefix match, so node "Group" matches "Group.Bill" and also any key
            // that merely starts with those letters.
            return Configures.Where(u => u.Key.StartsWith(node)).ToList();
        }
   
    }
}
