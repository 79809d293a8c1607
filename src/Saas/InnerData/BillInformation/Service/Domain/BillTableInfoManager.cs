/*
 * Loads bill-table rows from the repository and pushes them into the singleton bill cache.
 * ReloadBillTableInfoSingle replaces the whole cached list. The other three methods each fetch one
 * row by type, name or title, merge it into the cache and return it.
 */
using Abp.Dependency;
using System.Linq;

namespace Saas.InnerData.BillInformation.Service.Domain
{
    public interface IBillTableInfoManager : ITransientDependency
    {
        void ReloadBillTableInfoSingle();
        IBillInfo ReloadBillInfoByType(string billType);
        IBillInfo ReloadBillInfoByName(string billName);
        IBillInfo ReloadBillInfoByTitle(string billTitle);
    }
    public class BillTableInfoManager : IBillTableInfoManager, ITransientDependency
    {
        protected readonly IBillTableInfoRepository _billTableInfoRepository;

        protected readonly IBillTableInformationManagement 
            _billTableInformationSingleService;

        /// <summary>
        /// The cache is taken as its concrete class, and this manager keeps only its write-side
        /// interface, IBillTableInformationManagement, for calling Reload.
        /// </summary>
        public BillTableInfoManager(
            BillTableInformationSingleService billTableInformationSingleService
            , IBillTableInfoRepository billTableInfoRepository
            )
        {
            _billTableInformationSingleService = billTableInformationSingleService;
            _billTableInfoRepository = billTableInfoRepository;
        }

        public void ReloadBillTableInfoSingle()
        {
            var result = _billTableInfoRepository.GetAll();
            // A null or empty table leaves the current cache as it is, so a failed or empty read
            // never clears it.
            if (result == null || result.Count <= 0)
                return;
            // The repository's collection itself becomes the cache's list, and later single-row
            // merges add to and remove from that collection.
            _billTableInformationSingleService.Reload(result);
        }

        public IBillInfo ReloadBillInfoByType(string billType)
        {
            var result = _billTableInfoRepository.GetByBillType(billType);
            // A missing row returns null without touching the cache, so a later lookup of the same
            // key asks the table again.
            if (result == null)
                return null;
            // The merge keys on BillType, so fetching by name or title also replaces any cached
            // entry that has the same type.
            _billTableInformationSingleService.Reload(result);
            return result;
        }

        public IBillInfo ReloadBillInfoByName(string billName)
        {
            var result = _billTableInfoRepository.GetByBillName(billName);
            if (result == null)
                return null;
            _billTableInformationSingleService.Reload(result);
            return result;
        }

        public IBillInfo ReloadBillInfoByTitle(string billTitle)
        {
            var result = _billTableInfoRepository.GetByBillTitle(billTitle);
            if (result == null)
                return null;
            _billTableInformationSingleService.Reload(result);
            return result;
        }
    }
}
