/*
 * Finds own-side traders for a search box. Each search asks the account service for page 1 of up
 * to 100 traders matching the typed text, and the base filter keeps those whose user name contains
 * it.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Search source for the own side's traders (本方交易员), who execute the orders, by name.
    /// </summary>
    public class ExecuteUserSourceProvider : MatchSourceProvider<SelfTrader>
    {
        public override ISearchItemFormatter Formatter => new TextFormatter<SelfTrader>(x => x.user_name);

        /// <summary>
        /// Two entries are the same trader when their user ids match, whatever their names.
        /// </summary>
        protected override bool AreEqual(SelfTrader item, SelfTrader comparedItem)
        {
            return item.user_id == comparedItem.user_id;
        }

        protected override IEnumerable<SelfTrader> Fetch(string text)
        {
            var response = DataCenter?.AccountService.QuerySelfTraderPage(new QuerySelfTraderPageReq() { query_filter = text, page_no = 1, page_size = 100 });
            // Null when there is no data center or the error code is not "0", which the base
            // filter reads as no items.
            return response?.error_code == "0" ? response.result?.rows : null;
        }

        protected override string[] Texts(SelfTrader item)
        {
            return new[] { item.user_name };
        }
    }
}
