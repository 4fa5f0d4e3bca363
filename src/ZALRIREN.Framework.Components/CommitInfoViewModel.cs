/*
 * Builds a one-line summary of a bond order for copying. It covers the counterparty name, trade
 * direction, security code and name, clean price, maturity and exercise yields, and total par
 * value, each formatted with its unit. Blank or placeholder parts are dropped and the rest are
 * joined by single spaces into CopyString.
 */
using ZALRIREN.Framework.BaseControls;
using System.Collections.Generic;
using System.Linq;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.FCClientInfrastructure.Utility;

namespace ZALRIREN.Framework.Components
{
    public class CommitInfoViewModel : CommitInfoViewModelBase<BondOrder>
    {
        public CommitInfoViewModel(BondOrder bondInfo, ZalrirenDialog dialog)
            : base(bondInfo, dialog)
        {
        }
        public override void SetCopyString()
        {
            // The counterparty name is used only when the selected rival is a CounterParty; any
            // other object or no selection gives null, which is dropped later.
            string ctpyName = (Order.SelectedTradeRival as CounterParty)?.ctpy_name ?? null;
            //交易方向
            string entrustDirection = BizDict.EntrustDirectionDict[Order.EntrustDirection.Value];
            string securityCode = Order.SecurityCode;
            string securityName = Order.SecurityName;
            string cleanPrice = Order.BondInfo.CleanPrice.ToYuanWithUnit();
            string maturityYield = Order.BondInfo.MaturityYield.ToPercentWithUnit();
            string exerciseYield = Order.BondInfo.ExerciseYield.ToPercentWithUnit();
            string parvalueTotal = Order.BondInfo.ParvalueTotal.ToTenThousandYuanWithUnit();

            List<string> copyContent = new List<string>();
            copyContent.Add(GetStringValue(ctpyName));
            copyContent.Add(GetStringValue(entrustDirection));
            copyContent.Add(GetStringValue(securityCode));
            copyContent.Add(GetStringValue(securityName));
            copyContent.Add(GetStringValue(cleanPrice));
            copyContent.Add(GetStringValue(maturityYield));
            copyContent.Add(GetStringValue(exerciseYield));
            copyContent.Add(GetStringValue(parvalueTotal));

            // Removes the blanks that GetStringValue turned into null, plus the "---" and "--"
            // placeholders; e.g. if only the code and name survive, the result is "code name".
            copyContent = copyContent.Where(p => p != null && p != "---" && p != "--").ToList();
            // When every part is dropped, CopyString keeps its previous value instead of becoming
            // an empty string.
            if (copyContent.Any())
            {
                CopyString = string.Join(" ", copyContent);
            }

        }

        /// <summary>
        /// Maps null, empty or whitespace-only text to null, so the filter in SetCopyString can
        /// remove all blanks with one null check.
        /// </summary>
        private string GetStringValue(string text)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                return text;
            }
            return null;
        }
    }
}
