/*
 * Base class for query screens. Two lazily created RelayCommands route to virtual handlers that
 * subclasses override, and both are gated by the same overridable canQueryExecute. The query
 * conditions are public properties: most are lists that start empty, while quoteSide, SelectedBond
 * and OrderNo are single values.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.Models.CommonModel;

namespace ZALRIREN.Framework.FCClientInfrastructure.Wpf
{
    /// <summary>
    /// 查询视图模型基类：查询与重置命令，以及查询条件。An empty list puts no restriction on its
    /// field.
    /// </summary>
    public class FCQueryViewModel : FCViewModelBase
    {
        /// <summary>
        /// Created on the first read of QueryCommand and reused afterwards, so every binding gets
        /// the same command instance.
        /// </summary>
        private ICommand _queryCommand;
        /// <summary>
        /// Built lazily in the same way, and it shares the can-execute check with the query
        /// command.
        /// </summary>
        private ICommand _resetQueryInfoCommand;

        /// <summary>
        /// The logger context goes to the base class, where LoggerContext exposes it.
        /// </summary>
        public FCQueryViewModel(ILoggerContext loggerContext) : base(loggerContext)
        {
        }

        /// <summary>
        /// 查询
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand(OnQueryCommand, canQueryExecute));

        /// <summary>
        /// 重置查询条件
        /// </summary>
        public ICommand ResetQueryInfoCommand => _resetQueryInfoCommand ?? (_resetQueryInfoCommand = new RelayCommand(OnResetQueryInfoCommand, canQueryExecute));

        /// <summary>
        /// The base class answers false; subclasses override this to report their own state.
        /// </summary>
        protected virtual bool IsNormalEmptyQuery => false;

        /// <summary>
        /// Also false in the base class; it is overridden separately from IsNormalEmptyQuery.
        /// </summary>
        protected virtual bool IsAdvancedEmptyQuery => false;

        /// <summary>
        /// Both commands use this check, so disabling query also disables reset.
        /// </summary>
        protected virtual bool canQueryExecute()
        {
            // Always true here, so both commands stay enabled unless a subclass overrides this.
            return true;
        }

        /// <summary>
        /// Empty in the base class, so QueryCommand does nothing until a subclass overrides this.
        /// </summary>
        protected virtual void OnQueryCommand()
        {
        }

        /// <summary>
        /// Empty as well; a subclass decides which conditions the reset clears.
        /// </summary>
        protected virtual void OnResetQueryInfoCommand()
        {
        }

        #region 查询条件

        /// <summary>
        /// The setter accepts a whole new list, so a caller can replace the list instead of
        /// changing its items.
        /// </summary>
        public List<Portfolio_Id> PortfolioIdListForReq { get; set; } = new List<Portfolio_Id>();

        public List<User_Id> ExecuteUserListForReq { get; set; } = new List<User_Id>();

        public List<TradeRival> TradeRivalListForReq { get; set; } = new List<TradeRival>();

        /// <summary>
        /// This and the following KeyValuePair lists each hold int keys with string texts for one
        /// condition.
        /// </summary>
        public List<KeyValuePair<int, string>> MarketNoListForReq { get; set; } = new List<KeyValuePair<int, string>>();

        public List<KeyValuePair<int, string>> OrderStatusListForReq { get; set; } = new List<KeyValuePair<int, string>>();

        public List<KeyValuePair<int, string>> BusinTypeListForReq { get; set; } = new List<KeyValuePair<int, string>>();

        public List<KeyValuePair<int, string>> InbkQuoteMethodListForReq { get; set; } = new List<KeyValuePair<int, string>>();

        public List<KeyValuePair<int, string>> SettleDateRuleListForReq { get; set; } = new List<KeyValuePair<int, string>>();

        /// <summary>
        /// Same item type as the neighbouring lists, despite the name lacking "List".
        /// </summary>
        public List<KeyValuePair<int, string>> EntrustDirectionForReq { get; set; } = new List<KeyValuePair<int, string>>();

        public List<KeyValuePair<int, string>> ClearTypeListForReq { get; set; } = new List<KeyValuePair<int, string>>();

        /// <summary>
        /// Counterparty traders use their own model type rather than key-value pairs.
        /// </summary>
        public List<CounterPartyTrader> CounterPartyTraderListForReq { get; set; } = new List<CounterPartyTrader>();

        /// <summary>
        /// 报价方向; null puts no restriction.
        /// </summary>
        public int? quoteSide { get; set; }

        /// <summary>
        /// A single bond, not a list like the other conditions.
        /// </summary>
        public BondSummary SelectedBond { get; set; }

        /// <summary>
        /// A single order number held as text.
        /// </summary>
        public string OrderNo { get; set; }

        #endregion
    }
}
