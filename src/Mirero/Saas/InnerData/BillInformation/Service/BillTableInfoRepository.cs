/*
 * Gives read-only, synchronous access to the bill table, with each row returned as IBillInfo.
 * Every lookup by name, title or type loads all matching rows and then takes the first one, so the
 * method returns null when nothing matches.
 */
using Abp.Dependency;
using Abp.Domain.Repositories;
using Mirero.SaasCore.BillInformations;
using Saas.InnerData;
using Saas.InnerData.BillInformation;
using Saas.InnerData.BillInformation.Service;
using System.Collections.Generic;
using System.Linq;


namespace Mirero.Saas.InnerData.BillInformation.Service
{
    public class BillTableInfoRepository : IBillTableInfoRepository,ITransientDependency
    {
        protected readonly IRepository<MgfBillTableInfoEntity, int> _repository;
        public BillTableInfoRepository(IRepository<MgfBillTableInfoEntity, int> repository)
        {
            _repository = repository;
        }
        public ICollection<IBillInfo> GetAll()
        {
            return _repository.GetAllList().ToList<IBillInfo>();
        }

        public IBillInfo GetByBillName(string billName)
        {
            // When several rows share a value, the row returned is whichever one the repository
            // yields first, because no ordering is applied.
            return _repository.GetAllList(u => u.BillName == billName).FirstOrDefault();
        }
        public IBillInfo GetByBillTitle(string billTitle)
        {
            return _repository.GetAllList(u => u.BillTitle == billTitle).FirstOrDefault();

        }
        public IBillInfo GetByBillType(string billType)
        {
            return _repository.GetAllList(u => u.BillType == billType).FirstOrDefault();

        }
    }
}
