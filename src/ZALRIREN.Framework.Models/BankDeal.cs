using Alnonex.Framework.Utility;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 银行间成交记录（QueryBankDealCommon 的应答），补录订单由它生成
    /// </summary>
    public class BankDeal
    {
        /// <summary>
        /// Nullable, so an absent value stays null instead of reading as zero.
        /// </summary>
        public int? PortfolioId { get; set; }

        public string PortfolioName { get; set; }

        public string SecurityCode { get; set; }

        public string SecurityName { get; set; }

        public int? MarketNo { get; set; }

        public int? EntrustDirection { get; set; }

        public double? CleanPrice { get; set; }

        public decimal? ParvalueTotal { get; set; }

        public decimal? FirstSettleAmount { get; set; }

        public decimal? MaturityYield { get; set; }

        public decimal? ExerciseYield { get; set; }

        public int? TradeDate { get; set; }

        public int? SettleDateRule { get; set; }

        public string CtpyNo { get; set; }

        public string CtpyName { get; set; }

        public string RivalTraderCode { get; set; }

        public string RivalTraderName { get; set; }

        public int? InnerPortfolioId { get; set; }

        public string FactCtpyNo { get; set; }

        public int? FactInnerPortfolioId { get; set; }

        public int? ExecuteUserId { get; set; }

        public string ExecuteUserName { get; set; }

        /// <summary>
        /// Fills the order and a new BondInfo from the deal. BondInfo is attached before it is
        /// filled, so the order's own change handler sets price, quantity and dates from it.
        /// </summary>
        public void ConvertToBondOrder(BondOrder bondOrder)
        {
            bondOrder.CopyFromDifferentTypeObj(this);
            // A new BondInfo replaces the one the order held, so none of that instance's earlier
            // values carry over.
            bondOrder.BondInfo = new BondInfo();
            bondOrder.BondInfo.CopyFromDifferentTypeObj(this);
        }
    }
}
