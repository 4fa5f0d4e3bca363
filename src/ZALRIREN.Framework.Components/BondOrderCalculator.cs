using System;
using Alnonex.Framework.Communication;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 现券订单计算：结算日由交易日和清算速度得出；净价、全价、到期收益率、行权收益率由交易员
    /// 最后录入的一个经 FormulaService 定价得出其余三个；应计利息和结算金额由净价和券面总额得出
    /// </summary>
    public class BondOrderCalculator : IBusinessCalculator<BondOrder>
    {
        private readonly FormulaService _formulaService;

        /// <summary>
        /// The price or yield the trader entered last; the other three are priced from it.
        /// </summary>
        private CalculateElements? _inputElement;

        public BondOrderCalculator(FormulaService formulaService)
        {
            _formulaService = formulaService;
        }

        /// <summary>
        /// An order of another type arrives as null and is ignored by the overload below.
        /// </summary>
        public void Calculate(Order order, string changedProperty = null)
        {
            Calculate(order as BondOrder, changedProperty);
        }

        /// <summary>
        /// Recalculates what depends on the changed property; with none, everything, priced from
        /// the element entered last or else the first one filled.
        /// </summary>
        public void Calculate(BondOrder order, string changedProperty = null)
        {
            // Without bond info nothing is computed, and the input element keeps its earlier
            // value.
            if (order?.BondInfo == null)
            {
                return;
            }
            // A price or yield edit only records which element leads and then reprices. A change
            // of code, date or rule, or a full pass with null, first re-derives the settle date. A
            // face value change redoes only the amounts. Any other property changes nothing.
            switch (changedProperty)
            {
                case nameof(BondInfo.CleanPrice):
                    _inputElement = CalculateElements.净价;
                    break;
                case nameof(BondInfo.DirtyPrice):
                    _inputElement = CalculateElements.全价;
                    break;
                case nameof(BondInfo.MaturityYield):
                    _inputElement = CalculateElements.到期收益率;
                    break;
                case nameof(BondInfo.ExerciseYield):
                    _inputElement = CalculateElements.行权收益率;
                    break;
                case null:
                case nameof(BondOrder.SecurityCode):
                case nameof(BondInfo.TradeDate):
                case nameof(BondInfo.SettleDateRule):
                    // This must run before CalculatePrice, which needs the settle date and returns
                    // without one.
                    order.BondInfo.FirstSettleDate = GetSettleDate(order);
                    break;
                case nameof(BondInfo.ParvalueTotal):
                    // Face value is not sent for pricing, so only the amounts are redone.
                    CalculateAmounts(order);
                    return;
                default:
                    return;
            }
            // Prices come first because the amounts read the clean price that pricing may set.
            CalculatePrice(order);
            CalculateAmounts(order);
        }

        /// <summary>
        /// The trading day on or after the trade date, moved on by the settle date rule (T+0 or
        /// T+1) in trading days of the order's market; null while either is unknown.
        /// </summary>
        private int? GetSettleDate(BondOrder order)
        {
            if (order.MarketNo == null)
            {
                return null;
            }
            // A null settle date rule counts as 0, that is, T+0.
            return _formulaService.CalTradingDay(order.BondInfo.TradeDate, order.BondInfo.SettleDateRule ?? 0, order.MarketNo.Value);
        }

        /// <summary>
        /// Sends the input element to the pricing service and takes the other three from its
        /// answer (prices rounded to 4 places, yields, kept as fractions, to 6). A failed answer
        /// leaves them as they were.
        /// </summary>
        private void CalculatePrice(BondOrder order)
        {
            var info = order.BondInfo;
            if (string.IsNullOrEmpty(order.SecurityCode) || info.FirstSettleDate == null)
            {
                return;
            }
            // The input element is only ever set, never cleared, so it stays in force across code
            // and date changes. If its value is now empty, the check below ends the call. With
            // nothing entered yet, the first filled of clean price, dirty price, maturity yield
            // and exercise yield leads.
            var element = _inputElement
                ?? (info.CleanPrice != null ? CalculateElements.净价
                : info.DirtyPrice != null ? CalculateElements.全价
                : info.MaturityYield != null ? CalculateElements.到期收益率
                : info.ExerciseYield != null ? (CalculateElements?)CalculateElements.行权收益率 : null);
            var bondPrice = new BondPrice();
            switch (element)
            {
                case CalculateElements.净价:
                    bondPrice.clean_price = info.CleanPrice;
                    break;
                case CalculateElements.全价:
                    bondPrice.dirty_price = info.DirtyPrice;
                    break;
                case CalculateElements.到期收益率:
                    bondPrice.maturity_yield = info.MaturityYield;
                    break;
                case CalculateElements.行权收益率:
                    bondPrice.exercise_yield = info.ExerciseYield;
                    break;
            }
            // With nothing to price from, no request is sent and the other three keep their
            // values.
            if (bondPrice.clean_price == null && bondPrice.dirty_price == null && bondPrice.maturity_yield == null && bondPrice.exercise_yield == null)
            {
                return;
            }

            // The calling thread waits on .Result until the answer arrives.
            var rsp = _formulaService.CalBondPriceAsync(new BondPriceQuery
            {
                security_key = new SecurityKey { security_code = order.SecurityCode, market_no = order.MarketNo },
                bond_price = bondPrice,
                settle_date = info.FirstSettleDate.Value
            }).Result as HttpServiceRsp<ServerResponseSingleData<BondPrice>>;
            // Only error code "0" counts as success. Any other code, a response of another type or
            // an empty result leaves the figures untouched.
            var result = rsp?.ErrorCode == "0" ? rsp.Data?.result : null;
            if (result == null)
            {
                return;
            }
            // The element that was sent is never overwritten, so the trader's entry keeps its
            // exact digits. For example, a returned clean price of 99.123456 is stored as 99.1235.
            if (element != CalculateElements.净价 && result.clean_price != null)
                info.CleanPrice = Math.Round(result.clean_price.Value, 4);
            if (element != CalculateElements.全价 && result.dirty_price != null)
                info.DirtyPrice = Math.Round(result.dirty_price.Value, 4);
            // Yields keep 6 places, so a returned 0.0312345678 is stored as 0.031235.
            if (element != CalculateElements.到期收益率 && result.maturity_yield != null)
                info.MaturityYield = Math.Round(result.maturity_yield.Value, 6);
            if (element != CalculateElements.行权收益率 && result.exercise_yield != null)
                info.ExerciseYield = Math.Round(result.exercise_yield.Value, 6);
        }

        /// <summary>
        /// Accrued interest on the face value at the settle date, and the settle amount: the clean
        /// trade amount plus that interest, which is also the order amount. Null while an input
        /// is missing.
        /// </summary>
        private void CalculateAmounts(BondOrder order)
        {
            var info = order.BondInfo;
            decimal? accruedInterest = null;
            // Without a code or a settle date, no interest is requested and it stays null. The
            // amounts below are still recomputed.
            if (!string.IsNullOrEmpty(order.SecurityCode) && info.FirstSettleDate != null)
            {
                var rsp = _formulaService.CalBondAccruedInterestAsync(new BondAccruedInterestQuery
                {
                    securityKey = new SecurityKey { security_code = order.SecurityCode, market_no = order.MarketNo },
                    settle_date = info.FirstSettleDate.Value
                }).Result;
                // Any error code other than "0" leaves the accrued interest null.
                if (rsp.ErrorCode == "0" && rsp.Data?.result != null)
                {
                    accruedInterest = rsp.Data.result.accrued_interest;
                }
            }
            info.FirstSettleInterest = _formulaService.CalAccruedInterestTotalAmount(accruedInterest, info.ParvalueTotal);
            var tradeAmount = _formulaService.CalTradeAmount(info.CleanPrice, info.ParvalueTotal);
            info.FirstSettleAmount = _formulaService.CalSettleAmount(tradeAmount, accruedInterest, info.ParvalueTotal);
            order.OrderAmount = info.FirstSettleAmount;
        }
    }
}
