/*
 * Finds one bill entry by name, type or title using a read-through cache. Each method trims its
 * argument, asks the singleton bill cache, and on a miss has the manager read the table and store
 * the row in that cache. As a result, only the first request for a given entry goes to the
 * database.
 */
using Abp.Dependency;
using Saas.InnerData.BillInformation.Service.Domain;
using System;

namespace Saas.InnerData.BillInformation
{
    public class BillInformation : IBillInformation, ITransientDependency
    {
        /// <summary>
        /// 单据配置数据管理器
        /// </summary>
        protected readonly IBillTableInfoManager _billTableInfoManager;
        protected readonly IBillTableInformationSingleService _tableInformationSingleService;

        public BillInformation(
            IBillTableInfoManager billTableInfoManager
            , IBillTableInformationSingleService tableInformationSingleService

            )
        {
            _billTableInfoManager = billTableInfoManager;

            _tableInformationSingleService = tableInformationSingleService;
        }

        public IBillInfo GetByBillName(string billName)
        {
            // Trimming makes " X " and "X" hit the same entry, and a null argument throws at this
            // call.
            billName = billName.Trim();

            var result = _tableInformationSingleService.GetInfoByBillName(billName);
            if (result == null)
            {
                // On a miss the row is fetched and merged into the cache, replacing any cached
                // entry with the same BillType, and the result is still null if the table has no
                // such row.
                result = _billTableInfoManager.ReloadBillInfoByName(billName);
            }
            return result;
        }

        public IBillInfo GetByBillType(string billType)
        {
            billType = billType.Trim();
            var result = _tableInformationSingleService.GetInfoByBillType(billType);
            if (result == null)
            {
                result = _billTableInfoManager.ReloadBillInfoByType(billType);
            }
            return result;
        }

        public IBillInfo GetByBillTitle(string billTitle)
        {
            billTitle = billTitle.Trim();
            var result = _tableInformationSingleService.GetInfoByBillTitle(billTitle);
            if (result == null)
            {
                result = _billTableInfoManager.ReloadBillInfoByTitle(billTitle);
            }
            return result;
        }
    }

}
