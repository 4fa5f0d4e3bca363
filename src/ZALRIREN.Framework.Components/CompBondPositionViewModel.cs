/*
 * Holds a portfolio's bond positions for binding. QueryPositions clears the list, asks the market
 * data service through the busy wrapper, and replaces the collection with the answer, raising a
 * change notice each time.
 */
using System.Collections.ObjectModel;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 组合的现券持仓
    /// </summary>
    public class CompBondPositionViewModel : FCViewModelBase
    {
        private readonly IDataCenterContext _dataCenterContext;

        private ObservableCollection<BondPosition> _bondPositions = new ObservableCollection<BondPosition>();

        public CompBondPositionViewModel(IDataCenterContext dataCenterContext, ILoggerContext loggerContext) : base(loggerContext)
        {
            _dataCenterContext = dataCenterContext;
        }

        /// <summary>
        /// 持仓
        /// </summary>
        public ObservableCollection<BondPosition> BondPositions
        {
            get => _bondPositions;
            set
            {
                if (_bondPositions != value)
                {
                    _bondPositions = value;
                    OnPropertyChanged(nameof(BondPositions));
                }
            }
        }

        /// <summary>
        /// The bonds the portfolio holds, from the back end's position inventory. A failed query
        /// leaves the list empty.
        /// </summary>
        public void QueryPositions(int? portfolioId)
        {
            // Clearing first means a null portfolio or a failed query leaves an empty list, not
            // the previous portfolio's rows.
            BondPositions = new ObservableCollection<BondPosition>();
            if (portfolioId == null)
            {
                return;
            }
            // The callback replaces the whole collection instead of adding to it, so the setter's
            // notice makes bindings pick up the new list.
            this.BusyAndServiceExecute(_dataCenterContext, p => p.MarketDataService.QueryPositionInventoryForBond(portfolioId.Value), res =>
            {
                // An error code other than "0", a response of another type, or a null result is
                // logged at debug level and the cleared list stays.
                if (res?.error_code != "0" || !(res is ServerResponse<BondPosition> positions) || positions.result == null)
                {
                    LoggerContext.DefaultLogger.Debug("CompBondPositionViewModel QueryPositions " + res?.error_info);
                    return;
                }
                BondPositions = new ObservableCollection<BondPosition>(positions.result);
            });
        }
    }
}
