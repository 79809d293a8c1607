/*
 * Contract for finding a single bill-table entry by its type, name or title.
 */
namespace Saas.InnerData.BillInformation
{
    public interface IBillInformation
    {
        IBillInfo GetByBillType(string billType);
        IBillInfo GetByBillName(string billName);
        IBillInfo GetByBillTitle(string billTitle);
    }
}
