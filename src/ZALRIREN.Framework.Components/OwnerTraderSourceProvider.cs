/*
 * Offers the current user's local-currency traders. Every search reads the whole trader set from
 * the account service without sending the typed text, then the base filter keeps the codes
 * containing it.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Search source for the current user's local currency traders (本币交易员), by code.
    /// </summary>
    public class OwnerTraderSourceProvider : MatchSourceProvider<OwnerTrader>
    {
        public override ISearchItemFormatter Formatter => new TextFormatter<OwnerTrader>(x => x.OwnerTraderCode);

        protected override bool AreEqual(OwnerTrader item, OwnerTrader comparedItem)
        {
            // Traders are the same when their codes match.
            return item.OwnerTraderCode == comparedItem.OwnerTraderCode;
        }

        protected override IEnumerable<OwnerTrader> Fetch(string text)
        {
            var response = DataCenter?.AccountService.QueryCurrentBankTraderset();
            // Null on an error code other than "0" or with no data center, so the base shows
            // nothing.
            return response?.error_code == "0" ? response.result : null;
        }

        protected override string[] Texts(OwnerTrader item)
        {
            return new[] { item.OwnerTraderCode };
        }
    }
}
