/*
 * Converts between an order's counterparty and the search box's TradeRival. Forward wraps an
 * external CounterParty or an internal Portfolio; back unwraps whichever side is set.
 */
using ZALRIREN.Framework.BaseControls.Converters;
using ZALRIREN.Framework.Models;
using System;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 交易对手：订单上的 CounterParty（外部）或 Portfolio（内部）与搜索框的 TradeRival 互转
    /// </summary>
    public class TradeRivalConverter : ValueCvt<TradeRivalConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is CounterParty counterParty)
            {
                return new TradeRival { ExtCP = counterParty };
            }
            if (value is Portfolio portfolio)
            {
                return new TradeRival { IntCP = portfolio };
            }
            // Any other value, null included, gives no rival, so the box shows nothing chosen.
            return null;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var tradeRival = value as TradeRival;
            // The cast lets ?? join the two types; the external side wins when both are set, and a
            // null rival gives null.
            return (object)tradeRival?.ExtCP ?? tradeRival?.IntCP;
        }
    }
}
