/*
 * Plain record of a trader's number and name, with no change notification.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 对手方交易员
    /// </summary>
    public class CounterPartyTrader
    {
        public string ctpy_trader_no { get; set; }

        public string ctpy_trader_name { get; set; }
    }
}
