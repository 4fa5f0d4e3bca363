using Xunit;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Models
{
    public class FakeDataTests
    {
        [Fact]
        public void FakeCombOrders_FollowBusinessTypeAndDirection()
        {
            var buy = QueryOrderFakeDataProducer.ProduceFakeCombOrderData(1, 1, 1)[0];
            var repo = QueryOrderFakeDataProducer.ProduceFakeCombOrderData(2, 3, 1)[0];

            Assert.Equal(("F_IBOND202208151110", 100.3009, 10030090m), (buy.OrderNo, buy.OrderPrice.Value, buy.OrderAmount.Value));
            Assert.Equal(("F_PLEDGEREP202208151230", 3.08, 2), (repo.OrderNo, repo.OrderPrice.Value, repo.OrderMortagageInfoList.Count));
        }

        [Fact]
        public void FakeQuotes_NumberedByIndex_KeyedByQuoteId()
        {
            var quote = QueryQuoteFakeDataProducer.ProduceFakeData(11)[10];

            Assert.Equal(202207250920000510, quote.QuoteId);
            Assert.Equal("20220725092000050010", quote.QuoteConfirmNo);
            Assert.Equal("202207250920000510", quote.Key);
            Assert.Equal(2, quote.OrderMortagageInfoList.Count);
        }
    }
}
