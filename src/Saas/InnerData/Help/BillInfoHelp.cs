/*
 * Joins the first two underscore-separated parts of a bill type, so "M_SCM_SO" gives "MSCM"; an
 * input with fewer parts throws.
 */
using System;

namespace Saas.InnerData.Help
{
    public static class BillInfoHelp
    {
        public static string ConvertToBillName(string billType)
        {
            var value = billType.Split("_");
            return value[0] + value[1];
        }
    }
}
