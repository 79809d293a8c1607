/*
 * A singleton entry point that brings together cached bill lookups and the loading of per-tenant
 * process configuration. Bill queries go to the singleton bill cache first and fall back to the
 * manager, which reads the table and fills the cache. Tenant configuration is not cached here:
 * each request goes through the configuration manager, which builds a new tenant object and loads
 * its rows from the database.
 */
using Abp.Dependency;
using Saas.InnerData.BillInformation.Service.Domain;
using Saas.InnerData.ProcessConfiguration.Services.Domain;
using Saas.Runtime.Session.InnerData;
using System.Collections.Generic;

namespace Saas.InnerData
{

    public class InnerDataSingle : IInnerDataSingle, ISingletonDependency
    {
        protected readonly IBillTableInfoManager _billTableInfoManager;
        protected readonly IBillTableInformationSingleService _tableInformationSingleService;
        protected IMgConfigurationManager _mgConfigurationManager;
        protected IMgConfigurationsSingleService _mgConfigurationsSingleService;
        /// <summary>
        /// Both dictionaries are rebuilt from the cache's current list on each read, so callers get
        /// a snapshot rather than a live view.
        /// </summary>
        public IReadOnlyDictionary<string, IBillInfo> Type_billTableInfos => _tableInformationSingleService.Type_billTableInfos;

        public IReadOnlyDictionary<string, IBillInfo> Name_billTableInfos => _tableInformationSingleService.Name_billTableInfos;

        public InnerDataSingle(
            IBillTableInformationSingleService tableInformationSingleService
            , IBillTableInfoManager billTableInfoManager
            , IMgConfigurationManager mgConfigurationManager
            ,IMgConfigurationsSingleService mgConfigurationsSingleService
            )
        {
            _tableInformationSingleService = tableInformationSingleService;
            _billTableInfoManager = billTableInfoManager;
            _mgConfigurationManager = mgConfigurationManager;
            _mgConfigurationsSingleService = mgConfigurationsSingleService;
        }
        public IBillInfo GetBillInfoByBillType(string billType)
        {
            // Arguments are used exactly as given, without the trimming that BillInformation
            // applies, so a padded value misses the cache.
            var result = _tableInformationSingleService.GetInfoByBillType(billType);
            if (result == null)
            {
                // A miss merges the fetched row into the cache, so the next call with the same key
                // is answered from memory; the result is null if the table has no such row.
                result = _billTableInfoManager.ReloadBillInfoByType(billType);
            }
            return result;
        }

        public IBillInfo GetBillInfoByBillName(string billName)
        {
            var result = _tableInformationSingleService.GetInfoByBillName(billName);
            if (result == null)
            {
                result = _billTableInfoManager.ReloadBillInfoByName(billName);
            }
            return result;
        }

        public IMgProcessConf ProcessConfOfTenant(int tenantId)
        {
            // Each call makes and loads a new configuration object, and throws when the tenant is
            // 0 or has no configuration rows.
            return _mgConfigurationManager.ReloadCnfOfTenant(tenantId);
        }
    }
}
