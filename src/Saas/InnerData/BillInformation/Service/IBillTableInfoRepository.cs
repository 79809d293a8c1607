/*
 * Read contract for bill-table rows: either every row, or one row matching a type, name or title.
 */
using System.Collections.Generic;

namespace Saas.InnerData.BillInformation.Service
{
    public interface IBillTableInfoRepository
    {
        ICollection<IBillInfo> GetAll();
        IBillInfo GetByBillType(string billType);
        IBillInfo GetByBillName(string billName);

        IBillInfo GetByBillTitle(string billTitle);
    }
}
