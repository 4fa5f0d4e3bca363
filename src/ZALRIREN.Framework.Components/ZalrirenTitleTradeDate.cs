/*
 * Required trade-date picker whose calendar blocks every day outside the selected market's trading
 * calendar. The constructor and each MarketType change call LoadTradeDatesByMarketType. That
 * method fetches the current trade day and the trading and non-trading day lists for the market,
 * passed as its int value, from the components context's global data. When all three are present
 * it blacks out everything before the first trading day, each non-trading day, and everything
 * after the last trading day.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenTitleTradeDate : ZalrirenTitleDatePicker
    {
        public ZalrirenTitleTradeDate()
        {
            SetCurrentValue(TitlePartProperty, "交易日期");
            SetCurrentValue(RequiredFlag.IsRequiredProperty, true);
            // Runs once with the default interbank (CNBD) market; a later MarketType change reloads through
            // the property callback.
            LoadTradeDatesByMarketType(MarketType);
        }

        public MarketTypeEnum MarketType
        {
            get => (MarketTypeEnum)GetValue(MyPropertyProperty);
            set => SetValue(MyPropertyProperty, value);
        }

        /// <summary>
        /// Registered under the name "MarketType", which is the name bindings and XAML use; the CLR
        /// wrapper above reads and writes through this field.
        /// </summary>
        public static readonly DependencyProperty MyPropertyProperty = DependencyProperty.Register(
            "MarketType", typeof(MarketTypeEnum), typeof(ZalrirenTitleTradeDate), new PropertyMetadata(MarketTypeEnum.CNBD, OnMarkeyTypeChanged));

        /// <summary>
        /// Fires only when the value actually changes. Setting MarketType to the CNBD default again
        /// does not reload the dates.
        /// </summary>
        private static void OnMarkeyTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ZalrirenTitleTradeDate targetControl)
            {
                targetControl.LoadTradeDatesByMarketType((MarketTypeEnum)e.NewValue);
            }
        }

        /// <summary>
        /// BlackoutDates are cleared before the new market's dates are added, so switching market
        /// type replaces earlier blackouts.
        /// </summary>
        internal void LoadTradeDatesByMarketType(MarketTypeEnum marketType)
        {
            // With no components context the method returns without loading or logging, so the
            // existing BlackoutDates are kept.
            var context = ComponentsContextFactory.Inst.GetContext();
            if (context != null)
            {
                var tradeDay = context.DataCenterContext.GlobalData.GetCurrentTradeDay((int)marketType);

                var nonTradingDays = context.DataCenterContext.GlobalData.GetNonTradingDays((int)marketType);
                var tradingDays = context.DataCenterContext.GlobalData.GetTradingDays((int)marketType);
                // Blackouts are rebuilt only when all three lookups return data. Otherwise the
                // previous blackouts stay in place.
                if (tradeDay != null && tradingDays != null && nonTradingDays != null)
                {
                    // tradingDays must not be empty: Max and Min over these DateTime values throw
                    // on an empty sequence.
                    var maxTradeDate = tradingDays.Max(x => x.Date);
                    if (nonTradingDays != null)
                    {
                        var minTradeDate = tradingDays.Min(x => x.Date);
                        BlackoutDates.Clear();
                        // If the earliest trading day is D and the latest is L, this blocks
                        // MinValue through D-1 and the final add blocks L+1 through MaxValue. Only
                        // days from D to L that are not listed as non-trading stay selectable.
                        BlackoutDates.Add(new CalendarDateRange(DateTime.MinValue, minTradeDate.AddDays(-1)));
                        foreach (var item in nonTradingDays)
                        {
                            BlackoutDates.Add(new CalendarDateRange(item.Date));
                        }
                        BlackoutDates.Add(new CalendarDateRange(maxTradeDate.AddDays(1), DateTime.MaxValue));
                    }
                }

                // The error is logged whenever the day or either list is missing.
                if (tradeDay == null || tradingDays == null || tradeDay.Date == null || nonTradingDays == null)
                {
                    context.LoggerContext.Logger.Error($"初始化交易日期,设置交易日历范围失败，MarketType:{marketType}，tradeDay:{tradeDay?.CalendarDate} nonTradingDays count:{nonTradingDays?.Count} tradingDays count:{tradingDays?.Count}");
                }
            }
        }
    }
}
