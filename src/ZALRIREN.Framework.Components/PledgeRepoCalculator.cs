using System;
using System.Globalization;
using System.Linq;
using Alnonex.Framework.Utility.Extensions;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 质押式回购订单计算：首次结算日由交易日和清算速度得出，到期结算日由首次结算日和回购天数
    /// 得出（遇非交易日顺延），实际占款天数为两者之差；回购利息和到期结算金额由回购金额、回购
    /// 利率和实际占款天数经 FormulaService 得出；质押券的券面总额、折算总额由质押券列表得出
    /// </summary>
    public class PledgeRepoCalculator : IBusinessCalculator<PledgeRepoOrder>
    {
        private readonly FormulaService _formulaService;

        public PledgeRepoCalculator(FormulaService formulaService)
        {
            _formulaService = formulaService;
        }

        public void Calculate(Order order, string changedProperty = null)
        {
            // Any other order type becomes null and is skipped by the check below.
            Calculate(order as PledgeRepoOrder, changedProperty);
        }

        /// <summary>
        /// Recalculates what follows from the changed property; with none, everything.
        /// </summary>
        public void Calculate(PledgeRepoOrder order, string changedProperty = null)
        {
            if (order?.OrderLoan == null)
            {
                return;
            }
            switch (changedProperty)
            {
                case null:
                    CalculatePledgedBonds(order);
                    CalculateDates(order);
                    break;
                case nameof(PledgeRepoInfo.TradeDate):
                case nameof(PledgeRepoInfo.SettleDateRule):
                case nameof(PledgeRepoInfo.RepoDays):
                    CalculateDates(order);
                    break;
                case nameof(PledgeRepoOrder.OrderAmount):
                case nameof(PledgeRepoInfo.RepoRate):
                    // Amount and rate changes leave the dates alone and go straight to the
                    // amounts.
                    break;
                case nameof(PledgeRepoOrder.OrderMortagageInfoList):
                    CalculatePledgedBonds(order);
                    // A bond list change touches neither dates nor amounts.
                    return;
                default:
                    // Any other property needs no recalculation.
                    return;
            }
            // In every path that reaches here, the dates are set first, because the interest uses
            // ActualHoldingDays.
            CalculateAmounts(order);
        }

        /// <summary>
        /// The first settle date in trading days of the order's market (the interbank market when
        /// it has none), the expire settle date the repo days on from it, or the next trading day,
        /// and the days between them.
        /// </summary>
        private void CalculateDates(PledgeRepoOrder order)
        {
            var loan = order.OrderLoan;
            var marketNo = order.MarketNo ?? MarketType.CNBD;
            // A missing settle rule is taken as 0 days after the trade date.
            loan.FirstSettleDate = _formulaService.CalTradingDay(loan.TradeDate, loan.SettleDateRule ?? 0, marketNo);
            if (loan.FirstSettleDate == null || loan.RepoDays == null)
            {
                loan.ExpireSettleDate = null;
                loan.ActualHoldingDays = null;
                return;
            }
            var firstSettleDate = ToDate(loan.FirstSettleDate.Value);
            loan.ExpireSettleDate = _formulaService.CalTradingDay(firstSettleDate.AddDays(loan.RepoDays.Value).ToStringIntTime(), 0, marketNo);
            // These are calendar days, so a roll adds to the days held: 7 repo days that land on a
            // Saturday and are moved to Monday give 9.
            loan.ActualHoldingDays = loan.ExpireSettleDate == null ? null : (int?)(ToDate(loan.ExpireSettleDate.Value) - firstSettleDate).Days;
        }

        /// <summary>
        /// The interest for the days held, and the repo amount with it paid back at expiry.
        /// </summary>
        private void CalculateAmounts(PledgeRepoOrder order)
        {
            var loan = order.OrderLoan;
            loan.RepoInterest = _formulaService.CalRepoInterest(order.OrderAmount, loan.RepoRate, loan.ActualHoldingDays);
            loan.ExpireSettleAmount = order.OrderAmount + loan.RepoInterest;
        }

        /// <summary>
        /// The face value and the value after haircut of all the pledged bonds.
        /// </summary>
        private static void CalculatePledgedBonds(PledgeRepoOrder order)
        {
            var bonds = order.OrderMortagageInfoList;
            // A null bond list sets both totals to null, not zero.
            order.OrderLoan.SQSDealAmount = bonds?.Sum(x => x.ParvalueTotal);
            order.OrderLoan.ZZDDealAmount = bonds?.Sum(x => x.DealBalance);
        }

        private static DateTime ToDate(int date)
        {
            // Dates are held as yyyyMMdd ints; any other form throws FormatException.
            return DateTime.ParseExact(date.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
