/*
 * Presents an external counterparty or an internal portfolio under one Code and Name.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 交易对手：外部机构（ExtCP）或内部组合（IntCP），二者只设其一
    /// </summary>
    public class TradeRival
    {
        public CounterParty ExtCP { get; set; }

        public Portfolio IntCP { get; set; }

        public string Code
        {
            // ExtCP wins when both are set; Code and Name are null when neither is set.
            get { return ExtCP != null ? ExtCP.ctpy_no : IntCP?.portfolio_code; }
        }

        public string Name
        {
            get { return ExtCP != null ? ExtCP.ctpy_name : IntCP?.portfolio_name; }
        }
    }
}
