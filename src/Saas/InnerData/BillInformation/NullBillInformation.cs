/*
 * A do-nothing IBillInformation whose three lookups return null for every argument, with Instance
 * as one shared object for places that need a lookup without data.
 */
namespace Saas.InnerData.BillInformation
{
    public sealed class NullBillInformation : IBillInformation
    {
        public static NullBillInformation Instance { get; } = new NullBillInformation();

        public IBillInfo GetByBillName(string billName)
        {
            return null;
        }
        public IBillInfo GetByBillTitle(string billTitle)
        {
            return null;
        }

        public IBillInfo GetByBillType(string billType)
        {
            return null;
        }
    }
}
