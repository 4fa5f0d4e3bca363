/*
 * Builds sample QueryQuote lists: ProduceFakeData creates num pledged-repo quotes from fixed
 * literals, varying only the Id and confirm number by loop index, and attaches two pledged bonds
 * from this class's own ProducePledgeBondFakeData helpers. These helpers share their names with
 * those in QueryOrderFakeDataProducer but return different securities.
 */
using System;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    public class QueryQuoteFakeDataProducer
    {
        /// <summary>
        /// 产生报价模拟数据
        /// </summary>
        /// <returns></returns>
        public static List<QueryQuote> ProduceFakeData(int num)
        {
            // One value sets both FirstSettleAmount and OrderExecuteAmount, so the two always
            // match at 100,000,000.
            int FirstSettleAmount = 100000000;
            List<QueryQuote> QuoteList = new List<QueryQuote>();
            for (int i = 0; i < num; i++)
            {
                // QuoteId adds i to a long base number, while QuoteConfirmNo appends i's digits to
                // the same base as text, so the two diverge: i = 3 gives an Id ending 503 but a
                // confirm number ending 5003, one digit longer.
                QueryQuote qQuote = new QueryQuote()
                {
                    PortfolioName = "国债期货套保QYH",
                    SelfCtpyName = "示例投资控股集团有限公司",
                    QuoteId = 202207250920000500 + i,
                    QuoteConfirmNo = "202207250920000500" + i.ToString(),
                    CreateTime = 105800,
                    OrderExecuteStatus = 8,
                    QuoteSide = 2,
                    EntrustDirection = 3,
                    InbkQuoteMethod = 1,
                    RepoDays = 7,
                    RepoRate = Convert.ToDecimal(0.0264),
                    FirstSettleAmount = Convert.ToDecimal(FirstSettleAmount),//首次结算金额
                    SettleDateRule = 0,
                    FirstSettleType = 3,//首次结算方式
                    ExpireSettleType = 3,// 到期结算方式
                    ClearType = 1,
                    TradeCurrency = "CNY",
                    CtpyNo = "sys_951427",
                    CtpyName = "测试银行股份有限公司",
                    RivalTraderCode = "csyhdealer1",
                    RivalTraderName = "测试银行首席交易员1",
                    OwnerTraderCode = "2L",
                    OwnerTraderName = "测试实体编号名称2",
                    IsMatched = 0,
                    DealNo = "CR20220725000001",
                    BusinType = 2,
                    OrderExecuteAmount = Convert.ToDecimal(FirstSettleAmount),
                    OrderMortagageInfoList = new List<PledgeBond>()
                };
                // BusinType is set to 2 just above, so this check always passes and every quote
                // gets both bonds, each a new instance.
                if (qQuote.BusinType == 2)
                {
                    qQuote.OrderMortagageInfoList.Add(ProducePledgeBondFakeData1());
                    qQuote.OrderMortagageInfoList.Add(ProducePledgeBondFakeData2());
                }
                QuoteList.Add(qQuote);
            }
            return QuoteList;
        }
        /// <summary>
        /// 产生质押式回购报价关联券
        /// </summary>
        /// <returns></returns>
        static PledgeBond ProducePledgeBondFakeData1()
        {
            // Same figures as the order producer's first bond, only the security differs:
            // DealBalance 1,000,000 = par 1,000,000 × rate 1.
            PledgeBond ordermortagageinfo = new PledgeBond()
            {
                AccountingClass = 0,
                BeforePropertyChanged = null,
                ConversionRate = 1,
                DealBalance = 1000000,
                MortgageSide = 0,
                ParvalueTotal = 1000000,
                PortfolioId = 0,
                SQSDealAmount = null,
                Trustee = 0,
                ZZDDealAmount = null,
                MarketNo = 31,
                MarketShort = "IB",
                SecurityCode = "190204",
                SecurityName = "19国开04"
            };
            return ordermortagageinfo;
        }

        /// <summary>
        /// 产生质押式回购报价关联券
        /// </summary>
        /// <returns></returns>
        public static PledgeBond ProducePledgeBondFakeData2()
        {
            // Rate 0.98 gives DealBalance 1,000,000 × 0.98 = 980,000; this helper is public while
            // the first is private.
            PledgeBond ordermortagageinfo = new PledgeBond()
            {
                AccountingClass = 0,
                BeforePropertyChanged = null,
                ConversionRate = 0.98m,
                DealBalance = 980000,
                MortgageSide = 0,
                ParvalueTotal = 1000000,
                PortfolioId = 0,
                SQSDealAmount = null,
                Trustee = 0,
                ZZDDealAmount = null,
                MarketNo = 31,
                MarketShort = "IB",
                SecurityCode = "190205",
                SecurityName = "19国开05"
            };
            return ordermortagageinfo;
        }
    }
}
