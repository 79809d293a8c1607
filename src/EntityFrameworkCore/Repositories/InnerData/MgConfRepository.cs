/*
 * Exposes the configuration table's rows through IMgConfRepository by wrapping the framework
 * repository of MgfConfigureEntity. Reads return the rows as IMgfConfiguration. UpdateValueByKey
 * only changes the tracked entity, so nothing is written until the caller's unit of work saves.
 * The tenant id comes from the injected session, and GetTenantId throws when the session has no
 * tenant.
 */
using Abp.Dependency;
using Abp.Domain.Repositories;
using Abp.Runtime.Session;
using Mirero.SaasCore.ProcessConfs;
using Saas.InnerData.ProcessConfiguration.Services.Repositories;
using Saas.InnerData.ProcessConfiguration.Services.Share;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EntityFrameworkCore.Repositories.InnerData
{

    public class MgConfRepository : IMgConfRepository,ITransientDependency
    {
        protected readonly IRepository<MgfConfigureEntity, int> _repository;
        public IAbpSession AbpSession { get; set; }
        protected int TenantId => GetTenantId();
        public MgConfRepository(IRepository<MgfConfigureEntity, int> repository
            )
        {
            // Starts with the null session, so reading TenantId throws until the container injects
            // a real session into the public AbpSession property.
            AbpSession = NullAbpSession.Instance;
            _repository = repository;
        }

        public async Task<List<IMgfConfiguration>> GetAllListAsync()
        {
            // ToList<IMgfConfiguration> upcasts each entity and gives a new list that the caller
            // may keep or change.
            return (await _repository.GetAllListAsync()).ToList<IMgfConfiguration>();
        }

        public async Task<IMgfConfiguration> GetByKey(string key)
        {
            // Null, empty and whitespace-only keys are rejected before any query runs, while a
            // valid key with no matching row yields null.
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException("Key不能为空");
            return await _repository.FirstOrDefaultAsync(u => u.Key == key);
        }

        /// <summary>
        /// Sets the Value of the row with this key and returns the tracked entity, or null when no
        /// row matches; nothing here saves it, so the change persists only when the surrounding
        /// unit of work completes.
        /// </summary>
        public async Task<IMgfConfiguration> UpdateValueByKey(string key, string content)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException("Key不能为空");
            var entity = await _repository.FirstOrDefaultAsync(u => u.Key == key);
            if (entity != null)
                entity.Value = content;
            return entity;
        }
        protected virtual int GetTenantId()
        {
            // A host session (null tenant) and tenant 0 both throw, so the id returned is never 0.
            if (AbpSession.TenantId != null && AbpSession.TenantId != 0)
                return AbpSession.TenantId.Value;
            throw new Exception("无法获取用户租户信息!");
        }
    }
}
