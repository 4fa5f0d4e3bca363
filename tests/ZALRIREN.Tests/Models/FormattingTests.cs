/*
 * Checks the number formatting extension methods under the invariant culture, so separators do not
 * depend on the machine running the tests. Amounts in ten-thousands are divided by 10000, percents
 * multiply by 100 and bps by 10000, each with a fixed number of decimals and an optional unit
 * suffix. Values that are not double or decimal, or are null, come out as "--".
 */
using System;
using System.Globalization;
using Xunit;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Models
{
    public class FormattingTests
    {
        /// <summary>
        /// Swaps CurrentCulture for the invariant one while the check runs, and restores the saved
        /// culture in finally, even when an assertion throws.
        /// </summary>
        private static void Invariant(Action check)
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                check();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AmountsAndRates_FormatWithTheirUnits()
        {
            Invariant(() =>
            {
                // 1234567 / 10000 = 123.4567, shown with two decimals as 123.46.
                Assert.Equal("123.46", 1234567.0.ToTenThousandYuan());
                Assert.Equal("5.00万元", 50000m.ToTenThousandYuanWithUnit());
                Assert.Equal("5.00W", 50000.0.ToTenThousandYuanWithUnitW());
                // 0.0025 × 10000 = 25 bps, shown with four decimals.
                Assert.Equal("25.0000bps", 0.0025m.ToBpsWithUnit());
                Assert.Equal("3.5000", 0.035.ToPercent());
                Assert.Equal("3.5000 %", 0.035.ToPercentWithUnit());
                Assert.Equal("3.50 %", 0.035m.ToPercentWithUnitByPrecisiontwo());
                // Yuan amounts keep the full value with group separators and four decimals.
                Assert.Equal("1,234.5000", 1234.5.ToYuan());
                Assert.Equal("1,234.5000元", 1234.5m.ToYuanWithUnit());
            });
        }

        [Fact]
        public void OnlyDoubleAndDecimal_AreFormatted()
        {
            Invariant(() =>
            {
                // An int is not formatted at all, even though its value is a number.
                Assert.Equal("--", 1234567.ToTenThousandYuan());
                Assert.Equal("--", ((decimal?)null).ToYuan());
                Assert.Equal("--", "0.03".ToPercentWithUnit());
                // A nullable decimal with a value is formatted: 123456.7 / 10000 rounds to 12.35.
                Assert.Equal("12.35", ((decimal?)123456.7m).ToTenThousandYuan());
            });
        }
    }
}
