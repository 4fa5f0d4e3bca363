/*
 * Builds in-memory sample QueryOrder lists. ProduceFakeData and ProduceFakeCombOrderData each loop
 * num times, filling one order per pass mostly from fixed literals and varying only the business
 * type, entrust direction, loop index and current date; the combined-quote variant then sets
 * price, quantity, amount and yields per business type and direction in a switch. Business type 2
 * orders get two pledged bonds built fresh by the ProducePledgeBondFakeData helpers. Nothing is
 * kept between calls; each call returns new objects.
 */
using System;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// Holds no state; all four methods are static and may be called in any order.
    /// </summary>
    public class QueryOrderFakeDataProducer
    {
        /// <summary>
        /// 产生订单模拟数据
        /// </summary>
        /// <returns></returns>
        public static List<QueryOrder> ProduceFakeData(int BusinType, int EntrustDirection, int num)
        {
            // One amount feeds FirstSettleAmount, OrderAmount and ParvalueTotal alike, so the
            // three match at 1,980,000; it also equals the summed DealBalance of the two pledged
            // bonds (1,000,000 + 980,000).
            int FirstSettleAmount = 1980000;
            // Filled in loop order, so entry i holds the order whose number ends in i.
            List<QueryOrder> OrderList = new List<QueryOrder>();
            // A num of zero or below skips the loop and returns an empty list, not null.
            for (int i = 0; i < num; i++)
            {
                // BusinessDate and TradeDate come from the local clock formatted yyyyMMdd and
                // parsed as an eight-digit int, while the other dates are fixed literals.
                // Convert.ToDecimal on a double keeps up to 15 significant digits, so 0.02 arrives
                // as exactly 0.02m. OrderNo appends BusinType, EntrustDirection and i to a fixed
                // prefix: type 2, direction 3, i 0 gives the prefix followed by 230; within one
                // call only i changes, so each number differs.
                QueryOrder qOrder = new QueryOrder
                {
                    OrderStatus = 10,
                    ExpireSettleAmount = Convert.ToDecimal(198010849.00),
                    ExpireSettleDate = 20220812,
                    MortgageType = null,
                    SQSDealAmount = 0,
                    ZZDDealAmount = 0,
                    AccountingClass = 1,
                    actualHoldingDays = 1,
                    BeginDate = 20220810,
                    BusinType = BusinType,// 1债券现券，2质押式回购，3.国债期货，4.利率互换
                    BusinessDate = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd")),
                    CancelDate = null,
                    CancelReason = null,
                    CancelTime = null,
                    CleanPrice = null,
                    ClearType = 1,
                    CompanyId = null,
                    CreateDate = 20220810,
                    CreateTime = 152809,
                    CtpyName = "示例银行股份有限公司测试分行",
                    CtpyNo = "sys_1013101",
                    DirectUserId = null,
                    DirectUserName = null,
                    DirtyPrice = null,
                    EndDate = null,
                    EndSettleAmount = Convert.ToDecimal(198010849.00),
                    EndSettleDate = 20220812,
                    EntrustDirection = EntrustDirection,/* 三个订单 1：买入 2：卖出 3：正回购  4：逆回购*/
                    ExecuteUserId = 1,
                    ExecuteUserName = "管理员",
                    ExerciseYield = null,
                    ExpireSettleType = 3,
                    FactCtpyName = null,
                    FactCtpyNo = null,
                    FactInnerPortfolioId = null,
                    FactInnerPortfolioName = null,
                    //首次结算金额调整为FirstSettleAmount
                    FirstSettleAmount = Convert.ToDecimal(FirstSettleAmount),
                    FirstSettleDate = 20220811,
                    FirstSettleInterest = null,
                    FirstSettleType = 3,
                    InbkQuoteMethod = 1,
                    InnerPortfolioId = null,
                    InnerPortfolioName = null,
                    IntermediaryInst = null,
                    //债券一级市场--银行间 31  国债期货--中金所21    银行间回购--银行间31  银行间现券市场--银行间 31
                    MarketNo = 31,
                    MarketShort = null,
                    MaturityYield = null,
                    ModifyReason = null,
                    OrderAmount = Convert.ToDecimal(FirstSettleAmount),
                    OrderDisplayStatus = null,
                    OrderId = null,
                    OrderModifyId = 0,
                    OrderNo = "F_PLEDGEREP202208151" + BusinType.ToString() + EntrustDirection.ToString() + i.ToString(),
                    OrderPrice = null,
                    OrderQuantity = null,
                    OrderRate = Convert.ToDecimal(0.02),
                    ParvalueTotal = Convert.ToDecimal(FirstSettleAmount),
                    PortfolioCode = "10086",
                    PortfolioId = 202,
                    PortfolioName = "银行间现券交易组合",
                    ProcessInstanceId = null,
                    QuoteSide = 1,
                    Remark = null,
                    RepoDays = 1,
                    RivalTraderCode = "000001",
                    RivalTraderName = "王五",
                    SecurityCode = "010221.IB...",
                    SecurityName = "01国开21...",
                    SerialNo = 0,
                    SettleCurrency = "CNY",
                    SettleDateRule = 1,
                    TradeCurrency = "CNY",
                    TradeDate = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd")),
                    TradePlatformId = 8,
                    UpdownBp = null,
                    WfInstanceId = null,
                    OrderMortagageInfoList = new List<PledgeBond>()
                };
                // Only business type 2 gets the two pledged bonds; every other type keeps the
                // empty list from the initializer, so OrderMortagageInfoList is never null here.
                if (qOrder.BusinType == 2)
                {
                    // Each helper call creates a new PledgeBond, so orders never share bond
                    // instances and editing one order's bonds leaves the others alone.
                    qOrder.OrderMortagageInfoList.Add(ProducePledgeBondFakeData1());
                    qOrder.OrderMortagageInfoList.Add(ProducePledgeBondFakeData2());
                }
                // Added after the bond check, so type 2 orders enter the list already holding both
                // bonds.
                OrderList.Add(qOrder);
            }
            return OrderList;
        }
        /// <summary>
        /// 产生组合报价相关订单模拟数据
        /// </summary>
        /// <param name="BusinType"></param>
        /// <param name="EntrustDirection"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static List<QueryOrder> ProduceFakeCombOrderData(int BusinType, int EntrustDirection, int num)
        {
            // Same FirstSettleAmount as ProduceFakeData; OrderQuantity and ParvalueTotal are used
            // only by the switch below, which overwrites the initializer's null quantity and
            // 1,980,000 par total for types 1 and 2.
            int FirstSettleAmount = 1980000;
            int OrderQuantity = 1000;
            int ParvalueTotal = 10000000;
            List<QueryOrder> OrderList = new List<QueryOrder>();
            // As in ProduceFakeData, num of zero or below yields an empty list.
            for (int i = 0; i < num; i++)
            {
                // Differs from ProduceFakeData's template: another counterparty and portfolio,
                // FirstSettleType null, and no BusinessDate, ExpireSettleType or OrderNo set here;
                // OrderNo is still always assigned, because every switch branch including default
                // sets it.
                QueryOrder qOrder = new QueryOrder
                {
                    OrderStatus = 10,
                    ExpireSettleAmount = Convert.ToDecimal(198010849.00),
                    ExpireSettleDate = 20220812,
                    MortgageType = null,
                    SQSDealAmount = 0,
                    ZZDDealAmount = 0,
                    AccountingClass = 1,
                    actualHoldingDays = 1,
                    BeginDate = 20220810,
                    BusinType = BusinType,// 1债券现券，2质押式回购，3.国债期货，4.利率互换
                    CancelDate = null,
                    CancelReason = null,
                    CancelTime = null,
                    CleanPrice = null,
                    ClearType = 1,
                    CompanyId = null,
                    CreateDate = 20220810,
                    CreateTime = 152809,
                    CtpyName = "现券买卖测试交易对手_cs(勿删勿修改)",
                    CtpyNo = "sys_69170",
                    DirectUserId = null,
                    DirectUserName = null,
                    DirtyPrice = null,
                    EndDate = null,
                    EndSettleAmount = Convert.ToDecimal(198010849.00),
                    EndSettleDate = 20220812,
                    EntrustDirection = EntrustDirection,/* 三个订单 1：买入 2：卖出 3：正回购  4：逆回购*/
                    ExecuteUserId = 1,
                    ExecuteUserName = "管理员",
                    ExerciseYield = null,
                    FactCtpyName = null,
                    FactCtpyNo = null,
                    FactInnerPortfolioId = null,
                    FactInnerPortfolioName = null,
                    //首次结算金额调整为FirstSettleAmount
                    FirstSettleAmount = Convert.ToDecimal(FirstSettleAmount),
                    FirstSettleDate = 20220811,
                    FirstSettleInterest = null,
                    FirstSettleType = null,
                    InbkQuoteMethod = 1,
                    InnerPortfolioId = null,
                    InnerPortfolioName = null,
                    IntermediaryInst = null,
                    //债券一级市场--银行间 31  国债期货--中金所21    银行间回购--银行间31  银行间现券市场--银行间 31
                    MarketNo = 31,
                    MarketShort = null,
                    MaturityYield = null,
                    ModifyReason = null,
                    OrderAmount = Convert.ToDecimal(FirstSettleAmount),
                    OrderDisplayStatus = null,
                    OrderId = null,
                    OrderModifyId = 0,
                    OrderPrice = null,
                    OrderQuantity = null,
                    OrderRate = Convert.ToDecimal(0.02),
                    ParvalueTotal = Convert.ToDecimal(FirstSettleAmount),
                    PortfolioCode = "303",
                    PortfolioId = 303,
                    PortfolioName = "32e",
                    ProcessInstanceId = null,
                    QuoteSide = 1,
                    Remark = null,
                    RepoDays = 1,
                    RivalTraderCode = "1001",
                    RivalTraderName = "张三",
                    SecurityCode = "010221.IB...",
                    SecurityName = "01国开21...",
                    SerialNo = 0,
                    SettleCurrency = "CNY",
                    SettleDateRule = 1,
                    TradeCurrency = "CNY",
                    TradeDate = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd")),
                    TradePlatformId = 8,
                    UpdownBp = null,
                    WfInstanceId = null,
                    OrderMortagageInfoList = new List<PledgeBond>()
                };

                // Business type picks the order number layout and the trade figures; pledged bonds
                // are added inside case 2 only.
                switch (qOrder.BusinType)
                {
                    case 1:
                        qOrder.OrderNo = "F_IBOND202208151" + BusinType.ToString() + EntrustDirection.ToString() + i.ToString();
                        // Direction 1 takes the first branch; any other direction, not only 2,
                        // takes the else branch. Each amount matches par total times price over
                        // 100: 10,000,000 × 100.3009 / 100 = 10,030,090, and with 100.3430 the
                        // else branch gives 10,034,300.
                        if (qOrder.EntrustDirection == 1)
                        {
                            qOrder.OrderPrice = 100.3009;
                            qOrder.OrderQuantity = OrderQuantity;
                            qOrder.OrderAmount = Convert.ToDecimal(10030090.00);
                            qOrder.MaturityYield = Convert.ToDecimal(0.02995);
                            qOrder.ExerciseYield = Convert.ToDecimal(0.02994);
                            qOrder.ParvalueTotal = Convert.ToDecimal(ParvalueTotal);
                        }
                        else
                        {
                            qOrder.OrderPrice = 100.3430;
                            qOrder.OrderQuantity = OrderQuantity;
                            qOrder.OrderAmount = Convert.ToDecimal(10034300.00);
                            qOrder.MaturityYield = Convert.ToDecimal(0.0299);
                            qOrder.ExerciseYield = Convert.ToDecimal(0.02989);
                            qOrder.ParvalueTotal = Convert.ToDecimal(ParvalueTotal);
                        }
                        break;
                    case 2:
                        qOrder.OrderNo = "F_PLEDGEREP202208151" + BusinType.ToString() + EntrustDirection.ToString() + i.ToString();
                        // Direction 3 takes the first branch and any other direction the second;
                        // both leave OrderAmount and ParvalueTotal at 10,000,000 and both yields
                        // null, differing only in OrderPrice.
                        if (qOrder.EntrustDirection == 3)
                        {
                            qOrder.OrderPrice = 3.08;
                            qOrder.OrderQuantity = OrderQuantity;
                            qOrder.OrderAmount = Convert.ToDecimal(10000000.00);
                            qOrder.MaturityYield = null;
                            qOrder.ExerciseYield = null;
                            qOrder.ParvalueTotal = Convert.ToDecimal(ParvalueTotal);
                        }
                        else
                        {
                            qOrder.OrderPrice = 3.28;
                            qOrder.OrderQuantity = OrderQuantity;
                            qOrder.OrderAmount = Convert.ToDecimal(ParvalueTotal);
                            qOrder.MaturityYield = null;
                            qOrder.ExerciseYield = null;
                            qOrder.ParvalueTotal = Convert.ToDecimal(ParvalueTotal);
                        }
                        // Bonds are added for every direction of type 2, after the branch has set
                        // the figures.
                        qOrder.OrderMortagageInfoList.Add(ProducePledgeBondFakeData1());
                        qOrder.OrderMortagageInfoList.Add(ProducePledgeBondFakeData2());
                        break;
                    default:
                        // Types other than 1 and 2 use a separate OrderNo layout with the index
                        // right after F_, and keep the initializer's null price and quantity,
                        // 1,980,000 amount and par total, and an empty bond list.
                        qOrder.OrderNo = "F_" + i.ToString() + "PLEDGEREPO20220810152809";
                        break;
                }
                OrderList.Add(qOrder);
            }
            return OrderList;
        }

        /// <summary>
        /// 产生质押式回购订单关联质押券数据
        /// </summary>
        /// <returns></returns>
        static PledgeBond ProducePledgeBondFakeData1()
        {
            // Private to this class (no access modifier), unlike ProducePledgeBondFakeData2, which
            // is public. DealBalance equals ParvalueTotal times ConversionRate: 1,000,000 × 1 =
            // 1,000,000.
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
                SecurityCode = "012280222.IB",
                SecurityName = "22陕煤化SCP001"
            };
            return ordermortagageinfo;
        }

        /// <summary>
        /// 产生质押式回购订单关联质押券数据
        /// </summary>
        /// <returns></returns>
        public static PledgeBond ProducePledgeBondFakeData2()
        {
            // Same rule with a lower rate: 1,000,000 × 0.98 = 980,000, so this bond counts for
            // less than its par value.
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
                SecurityCode = "012103505.IB",
                SecurityName = "21金科地产SCP003"
            };
            return ordermortagageinfo;
        }
    }
}
