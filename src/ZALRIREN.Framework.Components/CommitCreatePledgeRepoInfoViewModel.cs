/*
 * Builds CopyString for a pledge repo order from its counterparty name, entrust direction label,
 * security code and security name, joined by single spaces. Blank parts and the placeholders "---"
 * and "--" are dropped, and when nothing is left CopyString is not assigned.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    public class CommitCreatePledgeRepoInfoViewModel : CommitInfoViewModelBase<PledgeRepoOrder>
    {
        public CommitCreatePledgeRepoInfoViewModel(PledgeRepoOrder order,ZalrirenDialog dialog) : base(order, dialog)
        {
        }

        public override void SetCopyString()
        {
            // A name is taken only when the selected rival is a CounterParty; any other selection,
            // such as a Portfolio, gives null here.
            string tradeRival = (Order.SelectedTradeRival as CounterParty)?.ctpy_name;
            // Order.EntrustDirection must hold a value that is a key of
            // BizDict.EntrustDirectionDict, or this lookup throws.
            string direction = BizDict.EntrustDirectionDict[Order.EntrustDirection.Value];
            string securityCode = Order.SecurityCode;
            string securityName = Order.SecurityName;
            List<string> strList = new List<string>();
            strList.Add(GetStringValue(tradeRival));
            strList.Add(GetStringValue(direction));
            strList.Add(GetStringValue(securityCode));
            strList.Add(GetStringValue(securityName));
            // For example, a null counterparty and a direction of "--" leave only code and name,
            // giving "code name".
            strList = strList.Where(p => p != null && p != "---" && p != "--").ToList();
            if (strList.Any())
            {
                CopyString = string.Join(" ", strList);
            }

        }

        private string GetStringValue(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? null : text;
        }
    }
}
