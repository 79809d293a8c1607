/*
 * Checks that ConvertToBillName joins the first two underscore-separated parts and throws
 * IndexOutOfRangeException for a name without underscores.
 */
using Saas.InnerData.Help;
using System;
using Xunit;

namespace Saas.Tests
{
    public class BillInfoHelpTests
    {
        [Fact]
        public void ConvertToBillName_joins_the_first_two_parts()
        {
            Assert.Equal("MSCM", BillInfoHelp.ConvertToBillName("M_SCM_SO"));
            Assert.Throws<IndexOutOfRangeException>(() => BillInfoHelp.ConvertToBillName("MSCM"));
        }
    }
}
