using Abp.Dependency;
using System.Collections.Generic;
using System.Linq;

namespace Saas.InnerData.BillInformation.Service.Domain
{
    public interface IBillTableInformationSingleService
    {
        IBillInfo GetInfoByBillName(string billName);
        IBillInfo GetInfoByBillType(string billType);
        IBillInfo GetInfoByBillTitle(string billTitle);
        IReadOnlyDictionary<string, IBillInfo> Type_billTableInfos { get; }
        IReadOnlyDictionary<string, IBillInfo> Name_billTableInfos { get; }

    }
    public interface IBillTableInformationManagement
    {
        void Reload(ICollection<IBillInfo> billTableInfos);
        void Reload(IBillInfo billTableInfo);
    }
    /// <summary>
    /// Singleton cache of bill metadata, indexed by type, name or title on demand.
    /// </summary>
    public class BillTableInformationSingleService : IBillTableInformationSingleService, IBillTableInformationManagement, ISingletonDependency
    {
        /// <summary>
        /// Starts empty; entries arrive only through Reload.
        /// </summary>
        protected ICollection<IBillInfo> _billTableInfos;
        private static object s_lockObj = new object();


        /// <summary>
        /// Each property rebuilds its dictionary on read, under the writers' lock; a duplicate or
        /// null key among cached items makes it throw.
        /// </summary>
        public IReadOnlyDictionary<string, IBillInfo> Type_billTableInfos { get { lock (s_lockObj) return _billTableInfos.ToDictionary(p => p.BillType); } }
        public IReadOnlyDictionary<string, IBillInfo> Name_billTableInfos { get { lock (s_lockObj) return _billTableInfos.ToDictionary(p => p.BillName); } }
        public IReadOnlyDictionary<string, IBillInfo> Title_billTableInfos { get { lock (s_lockObj) return _billTableInfos.ToDictionary(p => p.BillTitle); } }
        public BillTableInformationSingleService()
        {
            _billTableInfos = new List<IBillInfo>();
        }

        public IBillInfo GetInfoByBillName(string billName)
        {
            // The check and the index are read under one lock, so no reload runs between them.
            lock (s_lockObj)
            {
                if (!Name_billTableInfos.ContainsKey(billName))
                    return null;
                return Name_billTableInfos[billName];
            }
        }

        public IBillInfo GetInfoByBillType(string billType)
        {
            lock (s_lockObj)
            {
                if (!Type_billTableInfos.ContainsKey(billType))
                    return null;
                return Type_billTableInfos[billType];
            }
        }
        public IBillInfo GetInfoByBillTitle(string billTitle)
        {
            lock (s_lockObj)
            {
                if (!Title_billTableInfos.ContainsKey(billTitle))
                    return null;
                return Title_billTableInfos[billTitle];
            }
        }


        /// <summary>
        /// 重新加载单据表信息
        /// </summary>
        /// <param name="billTableInfos"></param>
        public void Reload(ICollection<IBillInfo> billTableInfos)
        {
            lock (s_lockObj)
            {
                // Replaces the whole collection; the caller's collection is stored as is.
                _billTableInfos = billTableInfos;
            }
        }

        public void Reload(IBillInfo billTableInfo)
        {
            lock (s_lockObj)
            {
                // Looked up inside the lock, so two reloads of one type cannot both add; on a miss
                // Remove is given null and does nothing, so the new item is simply added.
                var billInfoConfiguration = GetInfoByBillType(billTableInfo.BillType);
                // Replacement is keyed by BillType, so an entry with the same name but a different
                // type is not removed.
                _billTableInfos.Remove(billInfoConfiguration);
                _billTableInfos.Add(billTableInfo);
            }
        }
    }
}
